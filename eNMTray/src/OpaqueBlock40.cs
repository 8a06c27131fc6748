/*
 * Declares a 40-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40), UnsafeValueType]
internal struct OpaqueBlock40
{
	private long unused;
}
