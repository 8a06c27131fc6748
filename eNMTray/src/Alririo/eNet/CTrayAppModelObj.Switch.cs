namespace Alririo.eNet
{
	using eNetServiceInterface;
	using PfMgr;
	using System;
	using System.Collections.ObjectModel;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml;
	using global::enm_pvl_alririo;
	using Wlan;

	public partial class CTrayAppModelObj
	{
		/// <summary>
		/// The script the service writes the LAN settings to, in the temporary folder.
		/// </summary>
		public const string PF_SWITCH_BAT_NAME = "eNetLanSetting.bat";

		/// <summary>
		/// TRAYMODEL_PF_SWITCH_PARAM.nSrc of a switch the user chose in the menu.
		/// </summary>
		public const uint PF_SWITCH_SRC_MENU = 0;

		/// <summary>
		/// TRAYMODEL_PF_SWITCH_PARAM.nSrc of a switch to the profile the automatic search found.
		/// </summary>
		public const uint PF_SWITCH_SRC_AUTO = 1;

		public const string DEFAULT_TIP = "Alririo eNet Management - eNMTray";

		/// <summary>
		/// The service proxy the form hands over (ENM_CMD_SERVICE_OBJ).
		/// </summary>
		protected eNetServiceRemotingInterface m_pServiceObj;

		/// <summary>
		/// Guards m_pWlanCache while it is replaced or read.
		/// </summary>
		protected Mutex m_WlanCacheMux = new Mutex();

		/// <summary>
		/// Copies at most *nDataSize names of the profile database into pPfList and sets
		/// *nDataSize to their count. Returns getAllProfileNames' result (87 without a database).
		/// </summary>
		protected unsafe int GetPfList(_EMSG_BODY_SWITCH_PF_PARAM* pPfList, int* nDataSize)
		{
			Collection<string> szPfNames = new Collection<string>();
			int nRet = this.m_pPfMgr.getAllProfileNames(this.m_szPfRespoFile, szPfNames);
			int nCount = 0;
			if (nRet == 0)
			{
				for (; nCount < szPfNames.Count && nCount < *nDataSize; nCount++)
				{
					fixed (char* szPfName = szPfNames[nCount])
					{
						Module1.wcscpy_s(pPfList[nCount].szPfName, 260, szPfName);
					}
				}
			}
			*nDataSize = nCount;
			return nRet;
		}

		/// <summary>
		/// Replaces the scan list (m_pWlanCache) with the networks now in range; null when the
		/// list cannot be had.
		/// </summary>
		protected unsafe void RefreshWlanCache()
		{
			_ALRIRIO_SCAN_LIST* pScanList = null;
			if (!this.m_bWlanInit || this.m_pWlanObj.eNMGetScanList((void**)&pScanList) != _WLAN_RET.WLAN_RET__SUCCESS)
			{
				pScanList = null;
			}
			this.m_WlanCacheMux.WaitOne();
			_ALRIRIO_SCAN_LIST* pOldList = this.m_pWlanCache;
			this.m_pWlanCache = pScanList;
			this.m_WlanCacheMux.ReleaseMutex();
			if (pOldList != null)
			{
				Module1.apb(pOldList);
			}
		}

		/// <summary>
		/// Copies at most *nDataSize entries of the scan list into pWlanList and sets *nDataSize to
		/// their count.
		/// </summary>
		protected unsafe void GetWlanList(_ENET_SCAN_ENTRY* pWlanList, int* nDataSize)
		{
			int nCount = 0;
			this.m_WlanCacheMux.WaitOne();
			if (this.m_pWlanCache != null)
			{
				for (; nCount < this.m_pWlanCache->dwNumberOfItems && nCount < *nDataSize; nCount++)
				{
					pWlanList[nCount] = this.m_pWlanCache->pScanEntry[nCount];
				}
			}
			this.m_WlanCacheMux.ReleaseMutex();
			*nDataSize = nCount;
		}

		/// <summary>
		/// Fills lanSetting from the LANSetting of the named profile in the database. False when
		/// the database has no such profile.
		/// </summary>
		protected unsafe bool GetLanSetting(string strPfName, TcpipSettingObject lanSetting)
		{
			string[] szNodes = new string[] { "IPAddress", "SubnetMask", "DefaultGateway", "PriDNSAddress", "SecDNSAddress" };
			string[] szFields = new string[] { "ipAddress", "subnetMask", "defaultGateway", "priDNSAddress", "secDNSAddress" };
			XmlDocument xmlProfiles = new XmlDocument();
			xmlProfiles.LoadXml(this.m_pPfMgr.Decode(new string(this.m_szPfRespoFile)));
			foreach (XmlNode pf in xmlProfiles.SelectNodes("/ALRIRIO_ENM_PROFILES/Profile"))
			{
				if (string.Compare(pf["Name"].InnerText, strPfName, true) != 0)
				{
					continue;
				}
				XmlNode lan = pf["LANSetting"];
				lanSetting.bDHCPEnabled = bool.Parse(lan["DHCPEnabled"].InnerText);
				lanSetting.bAutoDNS = bool.Parse(lan["AutoDNS"].InnerText);
				for (int n = 0; n < szNodes.Length; n++)
				{
					for (int i = 0; i < 4; i++)
					{
						typeof(TcpipSettingObject).GetField(szFields[n] + "nField" + i).SetValue(lanSetting, byte.Parse(lan[szNodes[n]]["nField" + i].InnerText));
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sends a notice to the form: the icon (NONE keeps it), the tip and, when strBalloonMsg is
		/// given, a balloon.
		/// </summary>
		protected unsafe int _NotifyTray(uint dwMsgCode, TRAY_ICON_STAS eIconState, string strTip, string strBalloonMsg, string strBalloonTitle, ToolTipIcon BalloonIcon)
		{
			_ENM_MSG msg;
			msg.dwMsgCode = dwMsgCode;
			msg.nParam = (int)eIconState;
			int nBalloonIcon = (int)BalloonIcon;
			string[] szBalloon = (strBalloonMsg != null) ? new string[] { strBalloonMsg, strBalloonTitle } : null;
			fixed (char* szTip = strTip)
			{
				return this.m_pTargetCmdDispatcherObj.Dispatch(&msg, szTip, &nBalloonIcon, szBalloon);
			}
		}

		/// <summary>
		/// The profile switch thread (m_tPfSwitchProc). pParam is a TRAYMODEL_PF_SWITCH_PARAM whose
		/// pPf2Switch block (Marshal.AllocHGlobal) starts with the profile name, null-terminated
		/// UTF-16. The profile's LANSetting is applied to the LAN adapter through the service while
		/// the icon blinks; the Stop item ends the wait. The block becomes m_pCurPf when the switch
		/// succeeds and is freed otherwise; m_bHasBeenApplied tells the result; m_hPfSwitchNextEvt
		/// is signalled at the end.
		/// </summary>
		protected static unsafe void _PfSwitchProc(object pParam)
		{
			TRAYMODEL_PF_SWITCH_PARAM param = (TRAYMODEL_PF_SWITCH_PARAM)pParam;
			CTrayAppModelObj pThis = param.pInstance;
			string strPfName = new string((char*)param.pPf2Switch);
			TcpipSettingObject lanSetting = new TcpipSettingObject();
			bool bApplied = false;
			pThis.m_pSM.ChangeState(eNM_STATE.eNMTRAY_OP_WIRELESS_SWITCH);
			pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_BLINK, TRAY_ICON_STAS.eICON_STAS_NONE, "Switching to profile " + strPfName + "...", null, null, ToolTipIcon.None);
			try
			{
				if (!pThis.m_bStopButtonPressed && pThis.GetLanSetting(strPfName, lanSetting))
				{
					string strAdapterGUID = new string(pThis.m_szLanAdapterGUID);
					string strBatPath = Path.Combine(Path.GetTempPath(), PF_SWITCH_BAT_NAME);
					CMediaStatusWatcher pLanWatcher = CMediaStatusWatcher.FromBlock(pThis.m_pLanStatusWatcherObj);
					bool bMediaDisconnect = pLanWatcher == null || !pLanWatcher.IsLinkUp();
					Func<bool> apply = delegate { return pThis.m_pServiceObj.ApplyTcpipSettings(ref lanSetting, strAdapterGUID, strBatPath, bMediaDisconnect); };
					IAsyncResult result = apply.BeginInvoke(null, null);
					// The service may take a while (DHCP); the Stop item ends the wait.
					while (!result.IsCompleted && !pThis.m_bStopButtonPressed)
					{
						Module1.WaitForSingleObject(pThis.m_hStopEvt, 100);
					}
					bApplied = !pThis.m_bStopButtonPressed && apply.EndInvoke(result);
				}
			}
			catch (Exception ex)
			{
				if (GeneralFunction.Debug())
				{
					GeneralFunction.writeLog("_PfSwitchProc(): " + ex.Message);
				}
			}
			pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_BLINK_STOP, TRAY_ICON_STAS.eICON_STAS_NONE, null, null, null, ToolTipIcon.None);
			if (bApplied)
			{
				if (pThis.m_szCurrentPfName != null)
				{
					Module1.apb(pThis.m_szCurrentPfName);
				}
				pThis.m_szCurrentPfName = (char*)Marshal.StringToHGlobalUni(strPfName);
				if (pThis.m_pCurPf != null)
				{
					Module1.delete(pThis.m_pCurPf);
				}
				pThis.m_pCurPf = param.pPf2Switch;
				pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_ICON, TRAY_ICON_STAS.eICON_STAS_ON, "Profile: " + strPfName, "Profile " + strPfName + " is now in use.", "Profile Switch", ToolTipIcon.Info);
			}
			else
			{
				Module1.delete(param.pPf2Switch);
				string strTip = (pThis.m_szCurrentPfName != null) ? "Profile: " + new string(pThis.m_szCurrentPfName) : DEFAULT_TIP;
				if (pThis.m_bStopButtonPressed)
				{
					pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_ICON, TRAY_ICON_STAS.eICON_STAS_ON, strTip, "Switching to profile " + strPfName + " was stopped.", "Profile Switch", ToolTipIcon.Warning);
				}
				else
				{
					pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_ICON, TRAY_ICON_STAS.eICON_STAS_ON, strTip, "Switching to profile " + strPfName + " failed.", "Profile Switch", ToolTipIcon.Error);
				}
			}
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("_PfSwitchProc(" + strPfName + ") applied: " + bApplied);
			}
			pThis.m_bHasBeenApplied = bApplied;
			if (pThis.m_pPf2Switch == param.pPf2Switch)
			{
				pThis.m_pPf2Switch = null;
			}
			pThis.m_pSM.ChangeState(eNM_STATE.eNMTRAY_OP_WAIT);
			Module1.SetEvent(pThis.m_hPfSwitchNextEvt);
		}

		/// <summary>
		/// The association thread (m_tWlanAssocProc). pParam is a TRAYMODEL_WLAN_ASSOC_PARAM whose
		/// szSSID starts a block (Marshal.AllocHGlobal, a copy of the network's _ENET_SCAN_ENTRY)
		/// that this thread frees. It joins the network through WlanMgr.Connect; the icon shows
		/// CONNECTED or OFF with a balloon.
		/// </summary>
		protected static unsafe void _WlanAssocProc(object pParam)
		{
			TRAYMODEL_WLAN_ASSOC_PARAM param = (TRAYMODEL_WLAN_ASSOC_PARAM)pParam;
			CTrayAppModelObj pThis = param.pInstance;
			string strSSID = new string(param.szSSID);
			pThis.m_pSM.ChangeState(eNM_STATE.eNMTRAY_OP_WIRELESS_ASSOCIATION);
			CeNMStateMachine._Flag_eNMTRAY_STATE_WIRELESS_ASSOCIATION = true;
			pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_BLINK, TRAY_ICON_STAS.eICON_STAS_NONE, "Connecting to " + strSSID + "...", null, null, ToolTipIcon.None);
			bool bConnected = !pThis.m_bStopButtonPressed && pThis.m_pWlanObj.Connect(strSSID) == _WLAN_RET.WLAN_RET__SUCCESS && !pThis.m_bStopButtonPressed;
			pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_BLINK_STOP, TRAY_ICON_STAS.eICON_STAS_NONE, null, null, null, ToolTipIcon.None);
			if (bConnected)
			{
				pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_ICON, TRAY_ICON_STAS.eICON_STAS_CONNECTED, "Connected to " + strSSID, "Connected to " + strSSID + ".", "Available Wlan", ToolTipIcon.Info);
			}
			else if (pThis.m_bStopButtonPressed)
			{
				pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_ICON, TRAY_ICON_STAS.eICON_STAS_OFF, DEFAULT_TIP, "Connecting to " + strSSID + " was stopped.", "Available Wlan", ToolTipIcon.Warning);
			}
			else
			{
				pThis._NotifyTray(_ENM_MSG.ENM_NOTIFY_ICON, TRAY_ICON_STAS.eICON_STAS_OFF, DEFAULT_TIP, "Could not connect to " + strSSID + ".", "Available Wlan", ToolTipIcon.Error);
			}
			if (param.bDiagnose)
			{
				pThis.DiagnoseConn();
			}
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("_WlanAssocProc(" + strSSID + ") connected: " + bConnected);
			}
			Module1.delete(param.szSSID);
			CeNMStateMachine._Flag_eNMTRAY_STATE_WIRELESS_ASSOCIATION = false;
			pThis.m_pSM.ChangeState(eNM_STATE.eNMTRAY_OP_WAIT);
		}

		/// <summary>
		/// On exit: ends a running switch or association, waits for the model's threads and
		/// releases the switch controller, the location identifier and the media watchers.
		/// </summary>
		protected unsafe void StopThreadsAndWatchers()
		{
			this.m_bStopButtonPressed = true;
			Module1.SetEvent(this.m_hStopEvt);
			Thread[] threads = new Thread[] { this.m_tPfSwitchProc, this.m_tWlanAssocProc, this.m_tWlanScanProc, this.m_tInternetWatchingProc, this.m_tPfAutoSwitchProc };
			foreach (Thread thread in threads)
			{
				if (thread != null && thread.IsAlive)
				{
					thread.Join(3000);
				}
			}
			this.m_pPfSwitchCtrl.Dispose();
			this.m_pLocationIdentifier.Dispose();
			CMediaStatusWatcher.Release(this.m_pLanStatusWatcherObj);
			CMediaStatusWatcher.Release(this.m_pWlanStatusWatcherObj);
			this.m_pLanStatusWatcherObj = null;
			this.m_pWlanStatusWatcherObj = null;
		}
	}
}
