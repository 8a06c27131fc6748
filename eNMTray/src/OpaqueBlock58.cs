/*
 * Declares a 58-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 58), UnsafeValueType]
internal struct OpaqueBlock58
{
	private long unused;
}
