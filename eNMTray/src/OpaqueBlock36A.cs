/*
 * Declares a 36-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36), UnsafeValueType]
internal struct OpaqueBlock36A
{
	private long unused;
}
