/*
 * Declares a 4-byte sequential value type with one private int.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HDC__
{
    private int unused;
}
