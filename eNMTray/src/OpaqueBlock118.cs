/*
 * Declares a 118-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 118), UnsafeValueType]
internal struct OpaqueBlock118
{
	private long unused;
}
