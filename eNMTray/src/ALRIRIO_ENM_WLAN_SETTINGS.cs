/*
 * Declares an 868-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 868), UnsafeValueType]
internal struct ALRIRIO_ENM_WLAN_SETTINGS
{
	private int unused;
}
