/*
 * Declares a 39-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 39), UnsafeValueType]
internal struct OpaqueBlock39
{
	private long unused;
}
