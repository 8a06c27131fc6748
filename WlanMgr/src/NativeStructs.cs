/*
 * Defines fixed-size blittable structs that let unsafe code size, copy and step through native
 * Windows and Native Wifi memory. Most hold one private reserved field and nothing else, so they
 * are opaque. StructLayout Size alone fixes what sizeof and pointer arithmetic see, and the
 * field's type sets 4- or 8-byte alignment. Only _ALRIRIO_SCAN_LIST and _ENET_SCAN_ENTRY expose
 * fields: WlanMgr.eNMGetScanList allocates one block holding a list header and then its entries,
 * and fills them from the native network list. WlanMgr also walks interface and network lists with
 * strides that match sizes declared here, so changing a Size moves those offsets.
 */
using System;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct HDC__
{
	/// <summary>
	/// The field is never read. Its int type gives 4-byte alignment, and Size, not the field, is
	/// what sizeof returns.
	/// </summary>
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct HINSTANCE__
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct HWND__
{
	private int m_reserved;
}

/// <summary>
/// Size 236 is far larger than the single int. The rest is padding that sizeof still counts, so any
/// copy or pointer step moves all 236 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 236)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _ALRIRIO_ASSOCIATION_INFO
{
	private int m_reserved;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 92)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _ALRIRIO_ENM_WLAN_AP_SETTINGS
{
	private int m_reserved;
}

/// <summary>
/// Header of the block that eNMGetScanList returns: this struct, then dwNumberOfItems entries
/// starting sizeof(_ALRIRIO_SCAN_LIST) bytes in. Size pads the header past its three fields, so
/// readers should follow pScanEntry rather than assume where entries begin. Header and entries are
/// a single allocation, and pScanEntry points inside it.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 132)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
public unsafe struct _ALRIRIO_SCAN_LIST
{
	/// <summary>
	/// Entry count copied from the first word of the native network list. A count of 0 gives a
	/// header-only block, with pScanEntry pointing just past the header at nothing readable.
	/// </summary>
	public uint dwNumberOfItems;
	/// <summary>
	/// Copied unchanged from the second 32-bit word of the native network list header.
	/// </summary>
	public uint dwIndex;
	/// <summary>
	/// Entry i is pScanEntry[i] for i below dwNumberOfItems. This pointer lives inside the header's
	/// own block and must not be freed separately.
	/// </summary>
	public _ENET_SCAN_ENTRY* pScanEntry;
}
/// <summary>
/// Eight bytes with 4-byte alignment; no members are readable through this declaration.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ALRIRIO_SIGNAL_PARAMETERS
{
	private int m_reserved;
}
/// <summary>
/// 36 bytes match the native DOT11_SSID: a 4-byte length, then up to 32 SSID bytes. eNMGetScanList
/// reads that same layout at offsets 512 and 516 of each network entry.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _DOT11_SSID
{
	private int m_reserved;

}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ENET_AUTH_CIPHER_PAIR
{
	private int m_reserved;
}
/// <summary>
/// The long field makes this struct 8-byte aligned, so its Size of 16 must stay a multiple of 8.
/// Every long-based struct here follows that rule.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ENET_AUTH_CIPHER_PAIR_LIST
{
	private long m_reserved;
}
/// <summary>
/// Opaque 792-byte record; only its size is usable here.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 792)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ENET_AVAILABLE_NETWORK
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ENET_AVAILABLE_NETWORK_LIST
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 168)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _ENET_BSS_ENTRY
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _ENET_BSS_LIST
{
	private long m_reserved;
}
/// <summary>
/// WlanMgr holds one of these through m_pCallbackCompositeInfo. Uninit releases it with
/// Module1.delete and nulls the field, so a second Uninit skips it.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _ENET_CALLBACK_COMPOSITE_INFO
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 668)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _ENET_CONNECTION_ATTRIBUTES
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 640)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ENET_CONNECTION_NOTIFICATION_DATA
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 276)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _ENET_INTERFACE_CAPABILITY
{
	private int m_reserved;
}
/// <summary>
/// Same 532 bytes as _WLAN_INTERFACE_INFO, so a pointer step over either type moves the same
/// distance.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 532)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ENET_INTERFACE_INFO
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _ENET_INTERFACE_INFO_LIST
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 516)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _ENET_PROFILE_INFO
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ENET_PROFILE_INFO_LIST
{
	private long m_reserved;
}
/// <summary>
/// One scan result. The seven fields take 92 bytes: 66 for szSSID, 6 for mac, then five 4-byte
/// values at offsets 72 through 88. Size pads the record to 136, and pScanEntry[i] steps by that,
/// so code outside C# must also use 136 as the stride.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 136)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.UnsafeValueType]
public unsafe struct _ENET_SCAN_ENTRY
{
	/// <summary>
	/// 33 UTF-16 units. An SSID of at most 32 bytes decodes to at most 32 chars, and eNMGetScanList
	/// zero-fills the block first, so the unit after the last char reads as a terminating zero.
	/// </summary>
	public fixed char szSSID[33];
	/// <summary>
	/// Six bytes, the length of an IEEE 802 MAC address.
	/// </summary>
	public fixed byte mac[6];
	/// <summary>
	/// Native signal quality, from 0 to 100.
	/// </summary>
	public uint uSignalQuality;
	/// <summary>
	/// Derived as uSignalQuality / 2 - 100 with integer division. Quality 80 gives -60, 100 gives
	/// -50 and 0 gives -100. Odd values round down, so 75 gives 37 - 100 = -63.
	/// </summary>
	public int lRssi;
	/// <summary>
	/// Raw 32-bit copy of the native security-enabled flag; any nonzero value means security is on.
	/// </summary>
	public int bSecurity;
	public uint dwBand;
	/// <summary>
	/// Only the lowest bit of the native flags word is kept, so this is 0 or 1. It is 1 when the
	/// network is the one the interface is connected to.
	/// </summary>
	public int bConnected;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ENET_SCAN_LIST
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 104)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _ENET_SSID
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 80)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _ENET_WLAN_AP_SETTINGS
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
	private long m_reserved;
}
/// <summary>
/// 16 bytes, the size of a Windows GUID. GetCurrentInterfaceGuid returns a pointer to the one at
/// the start of each interface entry, and WlanConnect and WlanGetAvailableNetworkList take that
/// pointer.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _GUID
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _L2_NOTIFICATION_DATA
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _SECURITY_ATTRIBUTES
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _TP_CALLBACK_ENVIRON
{
	private long m_reserved;

	/// <summary>
	/// A nested type declaration, not a field, so it adds nothing to the outer struct's 64 bytes.
	/// Explicit layout with no fields means only its 4-byte Size defines it.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 4)]
	[Microsoft.VisualC.DebugInfoInPDB]
	[System.Runtime.CompilerServices.NativeCppClass]
	[Microsoft.VisualC.MiscellaneousBits(66)]
	internal struct UnionPart
	{
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
		[Microsoft.VisualC.DebugInfoInPDB]
		[Microsoft.VisualC.MiscellaneousBits(65)]
		[System.Runtime.CompilerServices.NativeCppClass]
		internal struct StructPart
		{
			private int m_reserved;
		}
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _WLAN_AUTH_CIPHER_PAIR_LIST
{
	private int m_reserved;
}
/// <summary>
/// 636 is the 8-byte header plus one 628-byte network entry. Real lists hold as many entries as
/// their first word counts, so eNMGetScanList steps by 628 from offset 8 instead of indexing this
/// type.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 636)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _WLAN_AVAILABLE_NETWORK_LIST
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 360)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _WLAN_BSS_ENTRY
{
	private long m_reserved;
}
/// <summary>
/// 368 is an 8-byte header plus one 360-byte _WLAN_BSS_ENTRY, the same header-plus-one-entry
/// pattern as the other list types.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 368)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _WLAN_BSS_LIST
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 604)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _WLAN_CONNECTION_ATTRIBUTES
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 572)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _WLAN_CONNECTION_NOTIFICATION_DATA
{
	private int m_reserved;
}
/// <summary>
/// Connect zero-fills all 40 bytes, then writes the mode at offset 0, a profile-name pointer at 8
/// and the BSS type at 32. The 8-byte alignment from the long field keeps the pointer slot aligned
/// in the stack copy.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _WLAN_CONNECTION_PARAMETERS
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 276)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _WLAN_INTERFACE_CAPABILITY
{
	private int m_reserved;
}
/// <summary>
/// GetCurrentInterfaceGuid steps through interface entries by sizeof of this struct, starting at
/// offset 8, so 532 must equal the native entry size. For example, interface index 2 starts at 8 +
/// 2 * 532 = 1072 bytes into the list.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 532)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _WLAN_INTERFACE_INFO
{
	private int m_reserved;
}
/// <summary>
/// 540 is the 8-byte header plus one 532-byte entry. WlanMgr reads the interface count from the
/// first int and refuses any index at or past it, so this type's one-entry size never limits the
/// count.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 540)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _WLAN_INTERFACE_INFO_LIST
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _WLAN_PHY_RADIO_STATE
{
	private int m_reserved;
}
/// <summary>
/// 524 is an 8-byte header plus one 516-byte entry, the same size as _ENET_PROFILE_INFO.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 524)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _WLAN_PROFILE_INFO_LIST
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 772)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _WLAN_RADIO_STATE
{
	private int m_reserved;
}
/// <summary>
/// Eight bytes with 4-byte alignment; opaque.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _WLAN_RAW_DATA
{
	private int m_reserved;
}
/// <summary>
/// C runtime record declared by size only; nothing here reads its members.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct _iobuf
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct _ldiv_t
{
	private int m_reserved;
}
/// <summary>
/// Opaque 8-byte, 8-aligned record.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct UnnamedNative
{
	private long m_reserved;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct localeinfo_struct
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct tagACTCTXW
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct tagMSG
{
	private long m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct tagPROPVARIANT
{
	private long m_reserved;

	/// <summary>
	/// Union helper sized to the full 24 bytes of tagPROPVARIANT. Being nested, it is a type rather
	/// than a member, so the outer size does not grow.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 24)]
	[Microsoft.VisualC.DebugInfoInPDB]
	[Microsoft.VisualC.MiscellaneousBits(66)]
	[System.Runtime.CompilerServices.NativeCppClass]
	internal struct UnionPart
	{
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
		[System.Runtime.CompilerServices.NativeCppClass]
		[Microsoft.VisualC.MiscellaneousBits(65)]
		[Microsoft.VisualC.DebugInfoInPDB]
		internal struct StructPart
		{
			private long m_reserved;
		}
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct tagRECT
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct tagTEXTMETRICA
{
	private int m_reserved;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 60)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct tagTEXTMETRICW
{
	private int m_reserved;
}
/// <summary>
/// Three nested levels of helper types: a 24-byte union, a 24-byte struct within it, and a 16-byte
/// inner union. None is a field, so sizeof(tagVARIANT) stays 24.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct tagVARIANT
{
	private long m_reserved;

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 24)]
	[Microsoft.VisualC.DebugInfoInPDB]
	[Microsoft.VisualC.MiscellaneousBits(66)]
	[System.Runtime.CompilerServices.NativeCppClass]
	internal struct UnionPart
	{
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
		[System.Runtime.CompilerServices.NativeCppClass]
		[Microsoft.VisualC.MiscellaneousBits(65)]
		[Microsoft.VisualC.DebugInfoInPDB]
		internal struct StructPart
		{
			private long m_reserved;

			/// <summary>
			/// The inner 16-byte union and its struct only describe size; no code here reads
			/// through them.
			/// </summary>
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 16)]
			[Microsoft.VisualC.DebugInfoInPDB]
			[Microsoft.VisualC.MiscellaneousBits(66)]
			[System.Runtime.CompilerServices.NativeCppClass]
			internal struct InnerUnion
			{
				[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
				[Microsoft.VisualC.DebugInfoInPDB]
				[System.Runtime.CompilerServices.NativeCppClass]
				[Microsoft.VisualC.MiscellaneousBits(65)]
				internal struct InnerStruct
				{
					private long m_reserved;
				}
			}
		}
	}
}
/// <summary>
/// 36 bytes, the size of the C runtime tm record's nine int fields, with 4-byte alignment from the
/// int.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct tm
{
	private int m_reserved;
}
