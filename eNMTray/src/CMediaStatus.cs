/*
 * Declares a 296-byte sequential value type; its contents are not exposed as fields.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 296), UnsafeValueType]
public struct CMediaStatus
{
    private long unused;
}
