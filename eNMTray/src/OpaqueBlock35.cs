/*
 * Declares a 35-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 35), UnsafeValueType]
internal struct OpaqueBlock35
{
	private long unused;
}
