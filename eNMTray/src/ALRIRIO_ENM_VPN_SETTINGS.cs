/*
 * Declares a 644-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 644), UnsafeValueType]
public struct ALRIRIO_ENM_VPN_SETTINGS
{
	private short unused;
}
