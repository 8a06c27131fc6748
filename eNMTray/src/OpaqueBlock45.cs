/*
 * Declares a 45-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 45), UnsafeValueType]
internal struct OpaqueBlock45
{
	private long unused;
}
