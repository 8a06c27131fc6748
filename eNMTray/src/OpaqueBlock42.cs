/*
 * Declares a 42-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 42), UnsafeValueType]
internal struct OpaqueBlock42
{
	private long unused;
}
