/*
 * Declares a 47-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 47), UnsafeValueType]
internal struct OpaqueBlock47
{
	private long unused;
}
