/*
 * Declares two opaque value types sized to match native C++ classes, 16 and 32268 bytes, so
 * managed code can hold or point at those blocks while exposing only one private field each.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using eNet;

namespace eNet
{
    [StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, MiscellaneousBits(0x40), NativeCppClass]
    internal struct CCrc32Dynamic
    {
        private long m_reserved;
    }
}

namespace eNet
{
    [StructLayout(LayoutKind.Sequential, Size = 32268), DebugInfoInPDB, MiscellaneousBits(0x41), NativeCppClass, UnsafeValueType]
    internal struct ALRIRIO_ENM_PROFILE
    {
        private int m_reserved;
    }
}
