/*
 * Declares a 36-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct OpaqueBlock36B
{
	private int unused;
}
