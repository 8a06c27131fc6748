/*
 * Declares an 8-byte sequential value type with one private long.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IPersistStream
{
	private long unused;
}
