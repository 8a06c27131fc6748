/*
 * Declares a 31-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 31), UnsafeValueType]
internal struct OpaqueBlock31
{
	private long unused;
}
