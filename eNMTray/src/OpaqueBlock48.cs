/*
 * Declares a 48-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48), UnsafeValueType]
internal struct OpaqueBlock48
{
	private long unused;
}
