/*
 * Declares three opaque value types with sequential layout and a fixed byte size, each with a
 * single private long as its only field.
 */
namespace CrtImplementationDetails
{
	/// <summary>
	/// Size = 24 makes ActivationContext 24 bytes even though its one field fills only 8; the other
	/// 16 bytes have no field.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[Microsoft.VisualC.DebugInfoInPDB]
	[Microsoft.VisualC.MiscellaneousBits(64)]
	internal struct ActivationContext
	{
		private long m_reserved;
	}
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[Microsoft.VisualC.MiscellaneousBits(64)]
	[Microsoft.VisualC.DebugInfoInPDB]
	[System.Runtime.CompilerServices.NativeCppClass]
	internal struct UnnamedHelper
	{
		private long m_reserved;
	}
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[Microsoft.VisualC.MiscellaneousBits(64)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[Microsoft.VisualC.DebugInfoInPDB]
	internal struct LanguageSupport
	{
		private long m_reserved;
	}
}
