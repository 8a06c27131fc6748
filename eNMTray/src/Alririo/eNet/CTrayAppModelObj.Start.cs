namespace Alririo.eNet
{
	using eNetServiceInterface;
	using PfMgr;
	using System.Net.NetworkInformation;
	using System.Runtime.InteropServices;
	using System.Threading;
	using global::enm_pvl_alririo;
	using Wlan;

	public partial class CTrayAppModelObj
	{
		/// <summary>
		/// The profile database, in the install folder.
		/// </summary>
		public const string PF_RESPO_FILE_NAME = "eNetProfile.dat";

		/// <summary>
		/// Starts the model: its events, the state machine (INIT until the start is done, then
		/// WAIT), the WLAN session, the switch controller, the location identifier, the media
		/// watchers and the WLAN scan and internet watching threads; with AutoSwitch, the automatic
		/// switch. Returns 0.
		/// </summary>
		public override unsafe int Start(HWND__* hWnd)
		{
			this.m_hMainWnd = hWnd;
			// The exit event and the two thread exit events are manual-reset, so every waiter sees
			// them; the others are taken by one wait.
			this.m_hExitEvt = Module1.CreateEventW(null, 1, 0, null);
			this.m_hStopEvt = Module1.CreateEventW(null, 0, 0, null);
			this.m_hPfSwitchNextEvt = Module1.CreateEventW(null, 0, 0, null);
			this.m_hPfSwitchContinueEvt = Module1.CreateEventW(null, 0, 0, null);
			this.m_hWlanScanProcThreadExitEvt = Module1.CreateEventW(null, 1, 0, null);
			this.m_hInternetWatchingProcThreadExitEvt = Module1.CreateEventW(null, 1, 0, null);
			this.m_pSM = new CeNMStateMachine();
			this.m_pSM.Start();
			this.m_szPfRespoFile = (char*)Marshal.StringToHGlobalUni(GeneralFunction.GetInstallPath() + "\\" + PF_RESPO_FILE_NAME);
			// The LAN adapter is the first Ethernet adapter that is up (or the first one when none
			// is up); the WLAN adapter is the first wireless one.
			NetworkInterface lanAdapter = null;
			NetworkInterface wlanAdapter = null;
			foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet && (lanAdapter == null || (lanAdapter.OperationalStatus != OperationalStatus.Up && adapter.OperationalStatus == OperationalStatus.Up)))
				{
					lanAdapter = adapter;
				}
				else if (adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 && wlanAdapter == null)
				{
					wlanAdapter = adapter;
				}
			}
			if (lanAdapter != null)
			{
				this.m_szLanAdapterName = (char*)Marshal.StringToHGlobalUni(lanAdapter.Name);
				this.m_szLanAdapterGUID = (char*)Marshal.StringToHGlobalUni(lanAdapter.Id);
			}
			if (wlanAdapter != null)
			{
				this.m_szWlanAdapterName = (char*)Marshal.StringToHGlobalUni(wlanAdapter.Name);
				this.m_szWlanAdapterGUID = (char*)Marshal.StringToHGlobalUni(wlanAdapter.Id);
			}
			this.m_pWlanObj = new WlanMgr();
			this.m_bWlanInit = this.m_pWlanObj.Init() == _WLAN_RET.WLAN_RET__SUCCESS;
			this.m_nWlanCount = this.m_pWlanObj.GetInterfaceCount();
			this.m_bZeroWlanInterface = this.m_nWlanCount <= 0;
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("LAN adapter: " + new string(this.m_szLanAdapterName) + ", WLAN init: " + this.m_bWlanInit + ", interfaces: " + this.m_nWlanCount);
			}
			this.m_pPfSwitchCtrl = new CPfSwitchController(this);
			this.m_pLocationIdentifier = new CLocationIdentifier(new string(this.m_szPfRespoFile), new string(this.m_szLanAdapterName), this.m_pWlanObj, this.m_pPfMgr);
			this.StartCMediaStatus();
			this.CheckAndStartWlanScanProcThread();
			this.StartInternetWatchingProc();
			this.m_pSM.ChangeState(eNM_STATE.eNMTRAY_OP_WAIT);
			if (CTrayAppObj._CheckAutoSwitch())
			{
				this.StartPfAutoSwitch();
			}
			return 0;
		}

		/// <summary>
		/// Creates the watchers of the LAN and WLAN adapters' links.
		/// </summary>
		public override unsafe void StartCMediaStatus()
		{
			this.m_pLanStatusWatcherObj = CMediaStatusWatcher.Create(new string(this.m_szLanAdapterName), CMediaStatusWatcher.CONN_TYPE_LAN);
			this.m_pWlanStatusWatcherObj = CMediaStatusWatcher.Create(new string(this.m_szWlanAdapterName), CMediaStatusWatcher.CONN_TYPE_WLAN);
			CMediaStatusWatcher.FromBlock(this.m_pLanStatusWatcherObj).LinkChanged += this.OnMediaStatusChanged;
			CMediaStatusWatcher.FromBlock(this.m_pWlanStatusWatcherObj).LinkChanged += this.OnMediaStatusChanged;
		}

		/// <summary>
		/// The user's commands from the form (pMsg is an _ENM_MSG). Returns 0, or -1 for a code the
		/// model does not know.
		/// </summary>
		public override unsafe int Dispatch(void* pMsg, void* LPData, int* nDataSize, object WPData)
		{
			_ENM_MSG* msg = (_ENM_MSG*)pMsg;
			int nRet = 0;
			this.m_DispatchCmdMux.WaitOne();
			switch (msg->dwMsgCode)
			{
				case _ENM_MSG.ENM_CMD_EXIT:
					this.m_pSM.ChangeState(eNM_STATE.eNMTRAY_OP_EXIT);
					this.Stop();
					this.StopThreadsAndWatchers();
					break;

				case _ENM_MSG.ENM_CMD_SERVICE_OBJ:
					this.m_pServiceObj = (eNetServiceRemotingInterface)WPData;
					break;

				case _ENM_MSG.ENM_CMD_GET_PF_LIST:
					nRet = this.GetPfList((_EMSG_BODY_SWITCH_PF_PARAM*)LPData, nDataSize);
					break;

				case _ENM_MSG.ENM_CMD_GET_WLAN_LIST:
					this.GetWlanList((_ENET_SCAN_ENTRY*)LPData, nDataSize);
					break;

				case _ENM_MSG.ENM_CMD_SWITCH_PF:
					// One switch at a time: m_pPf2Switch is the profile of the switch on its way.
					if (this.m_pPf2Switch != null)
					{
						nRet = -2;
						break;
					}
					this.m_bStopButtonPressed = false;
					Module1.ResetEvent(this.m_hStopEvt);
					this.m_pPf2Switch = (ALRIRIO_ENM_PROFILE*)Marshal.AllocHGlobal(sizeof(ALRIRIO_ENM_PROFILE));
					Module1.wcscpy_s((char*)this.m_pPf2Switch, 260, ((_EMSG_BODY_SWITCH_PF_PARAM*)LPData)->szPfName);
					this.m_pPfSwitchProcParam = new TRAYMODEL_PF_SWITCH_PARAM();
					this.m_pPfSwitchProcParam.pInstance = this;
					this.m_pPfSwitchProcParam.pPf2Switch = this.m_pPf2Switch;
					this.m_pPfSwitchProcParam.nSrc = (uint)msg->nParam;
					this.m_pPfSwitchCtrl.PfSwitchCtrl((int)_ENM_MSG.ENM_CMD_PF_SWITCH_START);
					break;

				case _ENM_MSG.ENM_CMD_PF_SWITCH_START:
					this.m_tPfSwitchProc = new Thread(new ParameterizedThreadStart(_PfSwitchProc));
					this.m_tPfSwitchProc.Start(this.m_pPfSwitchProcParam);
					break;

				case _ENM_MSG.ENM_CMD_WLAN_ASSOC:
					if (this.m_tWlanAssocProc != null && this.m_tWlanAssocProc.IsAlive)
					{
						nRet = -2;
						break;
					}
					this.m_bStopButtonPressed = false;
					Module1.ResetEvent(this.m_hStopEvt);
					_ENET_SCAN_ENTRY* pEntry = (_ENET_SCAN_ENTRY*)Marshal.AllocHGlobal(sizeof(_ENET_SCAN_ENTRY));
					*pEntry = *(_ENET_SCAN_ENTRY*)LPData;
					TRAYMODEL_WLAN_ASSOC_PARAM pAssocParam = new TRAYMODEL_WLAN_ASSOC_PARAM();
					pAssocParam.pInstance = this;
					pAssocParam.szSSID = pEntry->szSSID;
					pAssocParam.mac = pEntry->mac;
					pAssocParam.bSecurity = pEntry->bSecurity;
					pAssocParam.dwBand = pEntry->dwBand;
					pAssocParam.bDiagnose = true;
					this.m_tWlanAssocProc = new Thread(new ParameterizedThreadStart(_WlanAssocProc));
					this.m_tWlanAssocProc.Start(pAssocParam);
					break;

				case _ENM_MSG.ENM_CMD_STOP:
					this.m_bStopButtonPressed = true;
					Module1.SetEvent(this.m_hStopEvt);
					break;

				case _ENM_MSG.ENM_CMD_DISABLE:
					this.SuspendCMediaStatus();
					this.StopWlanScanProcThreadWithoutCheck();
					this.StopInternetWatchingProc();
					this.m_pSM.ChangeState(eNM_STATE.eNMTRAY_OP_STOP);
					break;

				default:
					nRet = -1;
					break;
			}
			this.m_DispatchCmdMux.ReleaseMutex();
			return nRet;
		}
	}
}
