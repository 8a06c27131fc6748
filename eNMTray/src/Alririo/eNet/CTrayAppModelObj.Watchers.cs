namespace Alririo.eNet
{
	using PfMgr;
	using System.Net.NetworkInformation;
	using System.Threading;
	using System.Windows.Forms;
	using global::enm_pvl_alririo;
	using Wlan;

	public partial class CTrayAppModelObj
	{
		/// <summary>
		/// Period of the WLAN scan thread and of the internet watching thread, in milliseconds.
		/// </summary>
		public static int _WlanScanElapse = 2000;

		public static int _InternetWatchingElapse = 2000;

		/// <summary>
		/// WaitForMultipleObjects' result when the period passed with no event signalled.
		/// </summary>
		public const uint WAIT_TIMEOUT = 258;

		/// <summary>
		/// The WLAN scan thread (started by CheckAndStartWlanScanProcThread with the model as its
		/// argument): on every period it refreshes the scan list the menu reads, tells the form the
		/// signal of the network in use when it changes (and when it has gone), and with
		/// AutoAssociation joins the strongest open network in range when none is joined. It runs
		/// until its exit event or the model's exit event is signalled.
		/// </summary>
		protected static unsafe void _WlanScanProc(object pParam)
		{
			CTrayAppModelObj pThis = (CTrayAppModelObj)pParam;
			void** hEvents = stackalloc void*[2];
			hEvents[0] = pThis.m_hWlanScanProcThreadExitEvt;
			hEvents[1] = pThis.m_hExitEvt;
			string strSignal = null;
			do
			{
				pThis.RefreshWlanCache();
				_ENET_SCAN_ENTRY joined = default(_ENET_SCAN_ENTRY);
				_ENET_SCAN_ENTRY strongestOpen = default(_ENET_SCAN_ENTRY);
				bool bJoined = false;
				bool bOpen = false;
				pThis.m_WlanCacheMux.WaitOne();
				for (uint i = 0; pThis.m_pWlanCache != null && i < pThis.m_pWlanCache->dwNumberOfItems; i++)
				{
					_ENET_SCAN_ENTRY* pEntry = &pThis.m_pWlanCache->pScanEntry[i];
					if (pEntry->bConnected != 0)
					{
						joined = *pEntry;
						bJoined = true;
					}
					else if (pEntry->bSecurity == 0 && (!bOpen || pEntry->uSignalQuality > strongestOpen.uSignalQuality))
					{
						strongestOpen = *pEntry;
						bOpen = true;
					}
				}
				pThis.m_WlanCacheMux.ReleaseMutex();
				_ENM_MSG msg;
				if (bJoined)
				{
					// nParam: the signal level; *nDataSize: the quality band; LPData: the SSID.
					string strSSID = new string(joined.szSSID);
					msg.dwMsgCode = _ENM_MSG.ENM_NOTIFY_WLAN_SIGNAL;
					msg.nParam = (int)GeneralFunction.WlanSignalLevel(joined.lRssi);
					int nQuality = (int)GeneralFunction.WlanSignalQuality(joined.uSignalQuality);
					if (strSignal != strSSID + " " + msg.nParam + " " + nQuality)
					{
						strSignal = strSSID + " " + msg.nParam + " " + nQuality;
						fixed (char* szSSID = strSSID)
						{
							pThis.m_pTargetCmdDispatcherObj.Dispatch(&msg, szSSID, &nQuality, null);
						}
					}
				}
				else
				{
					// The network in use has gone: the tip no longer names it.
					if (strSignal != null)
					{
						pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_ICON, TRAY_ICON_STAS.eICON_STAS_NONE, (pThis.m_szCurrentPfName != null) ? "Profile: " + new string(pThis.m_szCurrentPfName) : DEFAULT_TIP, null, null, ToolTipIcon.None);
					}
					strSignal = null;
					if (bOpen && CTrayAppObj._CheckAllowOpen() && !CTrayAppObj._bUserStopFlag && pThis.m_pSM.GetCurrentState() == eNM_STATE.eNMTRAY_OP_WAIT)
					{
						msg.dwMsgCode = _ENM_MSG.ENM_CMD_WLAN_ASSOC;
						msg.nParam = 0;
						pThis.Dispatch(&msg, &strongestOpen);
					}
				}
			}
			while (Module1.WaitForMultipleObjects(2, hEvents, 0, (uint)_WlanScanElapse) == WAIT_TIMEOUT);
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("_WlanScanProc() ended");
			}
		}

		/// <summary>
		/// The internet watching thread (started by StartInternetWatchingProc with the model as its
		/// argument): on every period it diagnoses the connections (connected when the LAN or the
		/// WLAN code is 999) and, at its first check and on every change, tells the form, which
		/// shows the connected or disconnected icon with a balloon. It runs until its exit event or
		/// the model's exit event is signalled.
		/// </summary>
		protected static unsafe void _InternetWatchingProc(object pParam)
		{
			CTrayAppModelObj pThis = (CTrayAppModelObj)pParam;
			void** hEvents = stackalloc void*[2];
			hEvents[0] = pThis.m_hInternetWatchingProcThreadExitEvt;
			hEvents[1] = pThis.m_hExitEvt;
			bool bChecked = false;
			do
			{
				int nLanCode = 0;
				int nWlanCode = 0;
				pThis.DiagnoseConn();
				pThis.AccessDiagnosisCode(&nLanCode, &nWlanCode, 0);
				bool bConnected = nLanCode == 999 || nWlanCode == 999;
				if (!bChecked || bConnected != pThis.GetInternetConnection())
				{
					bChecked = true;
					pThis.SetInternetConnection(bConnected);
					if (bConnected)
					{
						pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_INTERNET, TRAY_ICON_STAS.eICON_STAS_ON, null, "Connected to the Internet.", "Internet Connection", ToolTipIcon.Info);
					}
					else
					{
						pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_INTERNET, TRAY_ICON_STAS.eICON_STAS_OFF, null, "Disconnected from the Internet.", "Internet Connection", ToolTipIcon.Error);
					}
				}
			}
			while (Module1.WaitForMultipleObjects(2, hEvents, 0, (uint)_InternetWatchingElapse) == WAIT_TIMEOUT);
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("_InternetWatchingProc() ended");
			}
		}

		/// <summary>
		/// A media watcher saw its adapter's link go up or down: the connections are diagnosed
		/// again, and with AutoSwitch a LAN link coming up starts the profile search.
		/// </summary>
		protected void OnMediaStatusChanged(int nConnType, bool bLinkUp)
		{
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog((nConnType == CMediaStatusWatcher.CONN_TYPE_LAN ? "LAN" : "WLAN") + " link " + (bLinkUp ? "up" : "down"));
			}
			this.DiagnoseConn();
			if (nConnType == CMediaStatusWatcher.CONN_TYPE_LAN && bLinkUp && CTrayAppObj._CheckAutoSwitch())
			{
				this.StartPfAutoSwitch();
			}
		}

		/// <summary>
		/// Fills the diagnosis codes: the LAN code is 999 when the LAN adapter is up with a default
		/// gateway, the WLAN code 999 when the interface is joined to a network in range; 0
		/// otherwise.
		/// </summary>
		protected unsafe void DiagnoseConn(int nPolicy, int nReserved)
		{
			int nLanCode = 0;
			int nWlanCode = 0;
			_ALRIRIO_SCAN_LIST* pScanList = null;
			this.m_DiagnosisMux.WaitOne();
			foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (adapter.Name == new string(this.m_szLanAdapterName) && adapter.OperationalStatus == OperationalStatus.Up && adapter.GetIPProperties().GatewayAddresses.Count > 0)
				{
					nLanCode = 999;
				}
			}
			if (this.m_bWlanInit && this.m_pWlanObj.eNMGetScanList((void**)&pScanList) == _WLAN_RET.WLAN_RET__SUCCESS)
			{
				for (uint i = 0; i < pScanList->dwNumberOfItems; i++)
				{
					if (pScanList->pScanEntry[i].bConnected != 0)
					{
						nWlanCode = 999;
					}
				}
				this.m_pWlanObj.eNMFreeScanList(pScanList);
			}
			this.AccessDiagnosisCode(&nLanCode, &nWlanCode, 1);
			this.m_DiagnosisMux.ReleaseMutex();
		}

		/// <summary>
		/// Starts the automatic switch (m_tPfAutoSwitchProc) unless one is on its way.
		/// </summary>
		protected void StartPfAutoSwitch()
		{
			if (this.m_tPfAutoSwitchProc != null && this.m_tPfAutoSwitchProc.IsAlive)
			{
				return;
			}
			TRAYMODEL_AUTO_PF_SWITCH_PARAM param = new TRAYMODEL_AUTO_PF_SWITCH_PARAM();
			param.pInstance = this;
			this.m_tPfAutoSwitchProc = new Thread(new ParameterizedThreadStart(_PfAutoSwitchProc));
			this.m_tPfAutoSwitchProc.Start(param);
		}

		/// <summary>
		/// The automatic switch thread: searches the profiles that suit where the machine is and
		/// switches to the first one the way the menu does, unless it is in use already or the user
		/// has stopped; the model's exit ends the wait.
		/// </summary>
		protected static unsafe void _PfAutoSwitchProc(object pParam)
		{
			CTrayAppModelObj pThis = ((TRAYMODEL_AUTO_PF_SWITCH_PARAM)pParam).pInstance;
			void** hEvents = stackalloc void*[2];
			hEvents[0] = pThis.m_pLocationIdentifier.StartSearchPf().ToPointer();
			hEvents[1] = pThis.m_hExitEvt;
			if (Module1.WaitForMultipleObjects(2, hEvents, 0, 0xFFFFFFFF) != 0)
			{
				return;
			}
			Module1.CloseHandle(hEvents[0]);
			pThis.m_pLocationIdentifier.GetMatchedPfs(pThis.m_pMatchedProfileList);
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("_PfAutoSwitchProc() matched " + pThis.m_pMatchedProfileList.Count + " profile(s)");
			}
			if (pThis.m_pMatchedProfileList.Count == 0 || CTrayAppObj._bUserStopFlag)
			{
				return;
			}
			string strPfName = (string)pThis.m_pMatchedProfileList[0];
			if (pThis.m_szCurrentPfName != null && new string(pThis.m_szCurrentPfName) == strPfName)
			{
				return;
			}
			_EMSG_BODY_SWITCH_PF_PARAM body = default(_EMSG_BODY_SWITCH_PF_PARAM);
			fixed (char* szPfName = strPfName)
			{
				Module1.wcscpy_s(body.szPfName, 260, szPfName);
			}
			_ENM_MSG msg;
			msg.dwMsgCode = _ENM_MSG.ENM_CMD_SWITCH_PF;
			msg.nParam = (int)PF_SWITCH_SRC_AUTO;
			pThis.Dispatch(&msg, &body);
		}
	}
}
