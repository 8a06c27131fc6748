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
		/// Releases events, callback data and the interface list before closing the session.
		/// Returns success at once if no session is open.
		/// </summary>
		public unsafe _WLAN_RET Uninit()
		{
			_WLAN_INTERFACE_INFO_LIST* interfaceList;
			_ENET_CALLBACK_COMPOSITE_INFO* callbackInfo;
			void* eventHandle;
			// A null session handle marks the object as never initialised or already shut down, so
			// calling this twice is harmless.
			if (this.m_hClientHandle == (void*)null)
			{
				return _WLAN_RET.WLAN_RET__SUCCESS;
			}

			eventHandle = this.m_hAcmScanStopEvt;
			if (eventHandle != null)
			{
				Module1.CloseHandle((void*)eventHandle);
			}
			eventHandle = this.m_hAcmConnectionCompleteEvt;
			if (eventHandle != null)
			{
				Module1.CloseHandle((void*)eventHandle);
			}
			callbackInfo = this.m_pCallbackCompositeInfo;
			if (callbackInfo != null)
			{
				Module1.delete((void*)callbackInfo);
			}
			interfaceList = this.m_pInterfaceList;
			if (interfaceList != null)
			{
				Module1.WlanFreeMemory((void*)interfaceList);
				this.m_pInterfaceList = null;
			}
			// If closing the session fails, the handle is kept, so a later call retries the close.
			// The earlier steps run again on that retry.
			if (Module1.WlanCloseHandle((void*)this.m_hClientHandle, (void*)0) != 0u)
			{
				return _WLAN_RET.WLAN_RET__ERROR;
			}
			this.m_hClientHandle = (void*)null;
			return _WLAN_RET.WLAN_RET__SUCCESS;
		}

		/// <summary>
		/// Returns -1 when no interface list is held, so callers can tell "no list" apart from
		/// "zero adapters".
		/// </summary>
		public unsafe int GetInterfaceCount()
		{
			int result = -1;
			_WLAN_INTERFACE_INFO_LIST* interfaceList = m_pInterfaceList;
			if (interfaceList != (void*)null)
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
			if (dwCapability != (void*)null)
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
			if (dwConnectionAttributes != (void*)null)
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
