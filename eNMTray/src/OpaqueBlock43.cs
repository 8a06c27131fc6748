/*
 * Declares a 43-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 43), UnsafeValueType]
internal struct OpaqueBlock43
{
	private long unused;
}
