/*
 * Declares a 64-byte sequential value type with a nested 32-byte EHParameters type; neither
 * exposes its fields.
 */
using Microsoft.VisualC;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct EHExceptionRecord
{
	private long unused;

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[CLSCompliant(false)]
	public struct EHParameters
	{
		private long unused;
	}
}
