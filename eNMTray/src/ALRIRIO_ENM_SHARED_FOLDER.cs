/*
 * Declares a 640-byte sequential value type; its contents are not exposed as fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 640), UnsafeValueType]
internal struct ALRIRIO_ENM_SHARED_FOLDER
{
	private short unused;
}
