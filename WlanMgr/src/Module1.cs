/*
 * Declares entry points into kernel32 and wlanapi, plus two delete overloads that hand blocks to
 * Marshal.FreeHGlobal. A client handle from WlanOpenHandle is passed to every other wlanapi call.
 * Lists that wlanapi returns are released with WlanFreeMemory, and blocks from AllocHGlobal are
 * released with delete.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native functions WlanMgr calls: the Windows API (kernel32.dll, wlanapi.dll) and the program's own
/// delete, which frees blocks allocated with Marshal.AllocHGlobal.
/// </summary>
internal static class Module1
{
	[DllImport("kernel32.dll")]
	public unsafe static extern int CloseHandle(void* hObject);

	/// <summary>
	/// A nonzero return is a Win32 error code, and the handle is then not used.
	/// </summary>
	[DllImport("wlanapi.dll")]
	public unsafe static extern uint WlanOpenHandle(uint dwClientVersion, void* pReserved, uint* pdwNegotiatedVersion, void** phClientHandle);

	[DllImport("wlanapi.dll")]
	public unsafe static extern uint WlanCloseHandle(void* hClientHandle, void* pReserved);

	[DllImport("wlanapi.dll")]
	public unsafe static extern uint WlanEnumInterfaces(void* hClientHandle, void* pReserved, _WLAN_INTERFACE_INFO_LIST** ppInterfaceList);

	[DllImport("wlanapi.dll")]
	public unsafe static extern uint WlanGetAvailableNetworkList(void* hClientHandle, _GUID* pInterfaceGuid, uint dwFlags, void* pReserved, _WLAN_AVAILABLE_NETWORK_LIST** ppAvailableNetworkList);

	[DllImport("wlanapi.dll")]
	public unsafe static extern uint WlanConnect(void* hClientHandle, _GUID* pInterfaceGuid, _WLAN_CONNECTION_PARAMETERS* pConnectionParameters, void* pReserved);

	/// <summary>
	/// Buffers from WlanEnumInterfaces and WlanGetAvailableNetworkList are released here, not with
	/// delete.
	/// </summary>
	[DllImport("wlanapi.dll")]
	public unsafe static extern void WlanFreeMemory(void* pMemory);

	public unsafe static void delete(void* p)
	{
		Marshal.FreeHGlobal((IntPtr)p);
	}

	/// <summary>
	/// Takes a pointer stored as an integer, as FreeInterfaceCapability reads it from a slot; the
	/// cast through long keeps all 64 bits.
	/// </summary>
	public static void delete(ulong p)
	{
		Marshal.FreeHGlobal((IntPtr)(long)p);
	}
}
