/*
 * Declares a 32268-byte sequential value type whose fields stay hidden behind one private member.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32268), UnsafeValueType]
public struct ALRIRIO_ENM_PROFILE
{
	private int unused;
}
