/*
 * Declares a 20-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct OpaqueBlock20A
{
	private int unused;
}
