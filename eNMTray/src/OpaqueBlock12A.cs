/*
 * Declares a 12-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct OpaqueBlock12A
{
	private int unused;
}
