using System;

namespace Wlan
{
	public partial class WlanMgr : IDisposable
	{
		/// <summary>
		/// Native Wifi client session handle. Null means no session is open, and Uninit then does
		/// nothing.
		/// </summary>
		private unsafe void* m_hClientHandle;

		/// <summary>
		/// Interface list owned by this object. It must be released with WlanFreeMemory, not
		/// delete, and is nulled after release so it is never freed twice.
		/// </summary>
		private unsafe _WLAN_INTERFACE_INFO_LIST* m_pInterfaceList;

		private int m_iCurrentInterfaceIndex;

		/// <summary>
		/// Event handles are released in Uninit only while a client session is still open.
		/// </summary>
		private unsafe void* m_hAcmScanStopEvt;

		private unsafe void* m_hAcmConnectionCompleteEvt;

		private unsafe _ENET_CALLBACK_COMPOSITE_INFO* m_pCallbackCompositeInfo;
		public WlanMgr()
		{
		}
		private void Reserved()
		{
		}
		/// <summary>
		/// Opens the Native Wifi client session and reads the interface list, whose first interface
		/// becomes the current one. Uninit releases both.
		/// </summary>
		public unsafe _WLAN_RET Init()
		{
			uint negotiatedVersion = 0u;
			void* clientHandle = null;
			_WLAN_INTERFACE_INFO_LIST* interfaceList = null;
			// Client version 2 is the Native Wifi API of Windows Vista and later.
			if (Module1.WlanOpenHandle(2u, null, &negotiatedVersion, &clientHandle) != 0u)
			{
				return _WLAN_RET.WLAN_RET__ERROR;
			}
			this.m_hClientHandle = clientHandle;
			if (Module1.WlanEnumInterfaces(clientHandle, null, &interfaceList) != 0u)
			{
				return _WLAN_RET.WLAN_RET__ERROR;
			}
			this.m_pInterfaceList = interfaceList;
			this.m_iCurrentInterfaceIndex = 0;
			return _WLAN_RET.WLAN_RET__SUCCESS;
		}

		/// <summary>
		/// GUID of the current interface, or null when no session is open or the list has no such
		/// interface.
		/// </summary>
		private unsafe _GUID* GetCurrentInterfaceGuid()
		{
			_WLAN_INTERFACE_INFO_LIST* interfaceList = this.m_pInterfaceList;
			if (this.m_hClientHandle == null || interfaceList == null || this.m_iCurrentInterfaceIndex >= *(int*)interfaceList)
			{
				return null;
			}
			// The WLAN_INTERFACE_INFO entries follow the 8-byte header; each starts with the
			// interface GUID.
			return (_GUID*)((byte*)interfaceList + 8 + this.m_iCurrentInterfaceIndex * sizeof(_WLAN_INTERFACE_INFO));
		}

		/// <summary>
		/// Lists the networks in range of the current interface. *dwpScanList receives one block, the
		/// _ALRIRIO_SCAN_LIST header followed by its entries, to be released with eNMFreeScanList.
		/// </summary>
		public unsafe _WLAN_RET eNMGetScanList(void** dwpScanList)
		{
			_WLAN_AVAILABLE_NETWORK_LIST* networkList = null;
			_GUID* interfaceGuid = this.GetCurrentInterfaceGuid();
			if (interfaceGuid == null)
			{
				return _WLAN_RET.WLAN_RET__ERROR;
			}
			if (Module1.WlanGetAvailableNetworkList(this.m_hClientHandle, interfaceGuid, 0u, null, &networkList) != 0u)
			{
				return _WLAN_RET.WLAN_RET__ERROR;
			}
			uint count = *(uint*)networkList;
			int size = sizeof(_ALRIRIO_SCAN_LIST) + (int)count * sizeof(_ENET_SCAN_ENTRY);
			byte* block = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
			for (int i = 0; i < size; i++)
			{
				block[i] = 0;
			}
			_ALRIRIO_SCAN_LIST* scanList = (_ALRIRIO_SCAN_LIST*)block;
			scanList->dwNumberOfItems = count;
			scanList->dwIndex = *(uint*)((byte*)networkList + 4);
			scanList->pScanEntry = (_ENET_SCAN_ENTRY*)(block + sizeof(_ALRIRIO_SCAN_LIST));
			for (uint i = 0u; i < count; i++)
			{
				// WLAN_AVAILABLE_NETWORK entries of 628 bytes follow the 8-byte header: DOT11_SSID
				// (length, then the SSID bytes) at 512, signal quality at 604, security enabled at
				// 608, flags at 620.
				byte* network = (byte*)networkList + 8 + i * 628u;
				_ENET_SCAN_ENTRY* entry = &scanList->pScanEntry[i];
				string ssid = System.Text.Encoding.UTF8.GetString(network + 516, *(int*)(network + 512));
				for (int c = 0; c < ssid.Length; c++)
				{
					entry->szSSID[c] = ssid[c];
				}
				entry->uSignalQuality = *(uint*)(network + 604);
				// Windows maps quality 0 to -100 dBm and 100 to -50 dBm, linearly.
				entry->lRssi = (int)(entry->uSignalQuality / 2u) - 100;
				entry->bSecurity = *(int*)(network + 608);
				// WLAN_AVAILABLE_NETWORK_CONNECTED = 1
				entry->bConnected = *(int*)(network + 620) & 1;
			}
			Module1.WlanFreeMemory(networkList);
			*dwpScanList = block;
			return _WLAN_RET.WLAN_RET__SUCCESS;
		}

		/// <summary>
		/// Connects the current interface with the stored profile of that name.
		/// </summary>
		public unsafe _WLAN_RET Connect(string profile)
		{
			_WLAN_CONNECTION_PARAMETERS parameters;
			byte* p = (byte*)&parameters;
			_GUID* interfaceGuid = this.GetCurrentInterfaceGuid();
			if (interfaceGuid == null)
			{
				return _WLAN_RET.WLAN_RET__ERROR;
			}
			for (int i = 0; i < sizeof(_WLAN_CONNECTION_PARAMETERS); i++)
			{
				p[i] = 0;
			}
			fixed (char* profileName = profile)
			{
				// WLAN_CONNECTION_PARAMETERS: wlanConnectionMode at 0 (wlan_connection_mode_profile =
				// 0), strProfile at 8, dot11BssType at 32 (dot11_BSS_type_infrastructure = 1).
				*(int*)p = 0;
				*(char**)(p + 8) = profileName;
				*(int*)(p + 32) = 1;
				if (Module1.WlanConnect(this.m_hClientHandle, interfaceGuid, &parameters, null) != 0u)
				{
					return _WLAN_RET.WLAN_RET__ERROR;
				}
			}
			return _WLAN_RET.WLAN_RET__SUCCESS;
		}

		/// <summary>
		/// Opens Windows' view of the available wireless networks, the way Windows itself starts it.
		/// </summary>
		public void LaunchVAN()
		{
			System.Diagnostics.Process.Start("rundll32.exe", "van.dll,RunVAN");
		}
		/// <summary>
		/// Releases events, callback data and the interface list before closing the session.
		/// Returns success at once if no session is open.
		/// </summary>
		public unsafe _WLAN_RET Uninit()
		{
			// A null session handle marks the object as never initialised or already shut down, so
			// calling this twice is harmless.
			if (this.m_hClientHandle == null)
			{
				return _WLAN_RET.WLAN_RET__SUCCESS;
			}

			if (this.m_hAcmScanStopEvt != null)
			{
				Module1.CloseHandle(this.m_hAcmScanStopEvt);
				this.m_hAcmScanStopEvt = null;
			}
			if (this.m_hAcmConnectionCompleteEvt != null)
			{
				Module1.CloseHandle(this.m_hAcmConnectionCompleteEvt);
				this.m_hAcmConnectionCompleteEvt = null;
			}
			if (this.m_pCallbackCompositeInfo != null)
			{
				Module1.delete(this.m_pCallbackCompositeInfo);
				this.m_pCallbackCompositeInfo = null;
			}
			if (this.m_pInterfaceList != null)
			{
				Module1.WlanFreeMemory(this.m_pInterfaceList);
				this.m_pInterfaceList = null;
			}
			// If closing the session fails, the handle is kept, so a later call retries the close.
			// What the earlier steps released is nulled, so that retry does not release it again.
			if (Module1.WlanCloseHandle(this.m_hClientHandle, null) != 0u)
			{
				return _WLAN_RET.WLAN_RET__ERROR;
			}
			this.m_hClientHandle = null;
			return _WLAN_RET.WLAN_RET__SUCCESS;
		}

		/// <summary>
		/// Returns -1 when no interface list is held, so callers can tell "no list" apart from
		/// "zero adapters".
		/// </summary>
		public unsafe int GetInterfaceCount()
		{
			int result = -1;
			if (this.m_pInterfaceList != null)
			{
				// The first 4 bytes of a WLAN_INTERFACE_INFO_LIST hold the item count
				// (dwNumberOfItems).
				result = *(int*)this.m_pInterfaceList;
			}
			return result;
		}

		/// <summary>
		/// Takes the address of a pointer-sized slot. It deletes what the slot points to and zeroes
		/// the slot, so a second call finds 0 and does nothing.
		/// </summary>
		public unsafe void FreeInterfaceCapability(void* dwCapability)
		{
			if (dwCapability != null)
			{
				ulong capability = (ulong)(*(long*)dwCapability);
				if (capability != 0ul)
				{
					Module1.delete(capability);
					*(long*)dwCapability = 0L;
				}
			}
		}

		/// <summary>
		/// Same contract as FreeInterfaceCapability: the slot is zeroed after delete, so repeated
		/// calls are harmless.
		/// </summary>
		public unsafe void FreeConnectionAttributes(void* dwConnectionAttributes)
		{
			if (dwConnectionAttributes != null)
			{
				ulong attributes = (ulong)(*(long*)dwConnectionAttributes);
				if (attributes != 0ul)
				{
					Module1.delete(attributes);
					*(long*)dwConnectionAttributes = 0L;
				}
			}
		}

		/// <summary>
		/// Reads the argument as a null-terminated UTF-16 string and passes it to Connect as the
		/// profile.
		/// </summary>
		public unsafe _WLAN_RET eNMApplyMurocProfile(void* dwpALRIRIOStructure)
		{
			string profile = new string((char *)dwpALRIRIOStructure);

			return (Connect(profile));
		}

		/// <summary>
		/// bSSOEnabled is not read, so this overload behaves exactly like the single-argument one.
		/// </summary>
		public unsafe _WLAN_RET eNMApplyMurocProfile(void* dwpALRIRIOStructure, int bSSOEnabled)
		{
			string profile = new string((char*)dwpALRIRIOStructure);
			return Connect(profile);
		}

		/// <summary>
		/// The list must come from the matching native new, since it is released with delete.
		/// </summary>
		public unsafe void eNMFreeScanList(void* dwpScanList)
		{
			Module1.delete(dwpScanList);
		}

		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			this.Uninit();
		}
		/// <summary>
		/// Standard dispose pattern: finalisation is suppressed after the managed dispose call.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
