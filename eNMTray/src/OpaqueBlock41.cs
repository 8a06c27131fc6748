/*
 * Declares a 41-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 41), UnsafeValueType]
internal struct OpaqueBlock41
{
	private long unused;
}
