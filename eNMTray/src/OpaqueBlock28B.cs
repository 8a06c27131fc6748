/*
 * Declares a 28-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct OpaqueBlock28B
{
	private int unused;
}
