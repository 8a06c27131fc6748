/*
 * Declares a 38-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 38), UnsafeValueType]
internal struct OpaqueBlock38
{
	private long unused;
}
