/*
 * Declares a 37-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 37), UnsafeValueType]
internal struct OpaqueBlock37
{
	private long unused;
}
