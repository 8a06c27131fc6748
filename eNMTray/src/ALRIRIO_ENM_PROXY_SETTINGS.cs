/*
 * Declares a 520-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 520), UnsafeValueType]
internal struct ALRIRIO_ENM_PROXY_SETTINGS
{
	private int unused;
}
