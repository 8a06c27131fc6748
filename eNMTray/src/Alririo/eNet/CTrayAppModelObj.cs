/*
 * Holds the tray model's shared state as native handles, raw string pointers, profile pointers,
 * worker threads and mutex-guarded diagnosis codes. The Dispatch overloads forward to the
 * four-argument Dispatch and fill omitted arguments with null. Worker threads for WLAN scanning
 * and internet watching are restarted the same way: set the exit event, wait about a second, abort
 * if still alive, reset the event, then start a new thread with this object as its argument.
 * Dispose(true) runs ReleaseResources to free the native strings, close the handles and delete the
 * profiles before base disposal.
 */
namespace Alririo.eNet
{
    using global::eNet;
    using Microsoft.VisualC;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Threading;
	using System.Windows.Forms;
    using global::enm_pvl_alririo;
    using Wlan;

	public partial class CTrayAppModelObj : CTrayAppModel, IeNMListenerDotNet
	{
		/// <summary>
		/// Native event handle; ReleaseResources closes it through Module1.CloseHandle when it is
		/// non-null.
		/// </summary>
		public unsafe void* m_hPfSwitchContinueEvt;

		public unsafe void* m_hPfSwitchNextEvt;

		/// <summary>
		/// Native string; ReleaseResources frees it through Module1.apb when it is non-null.
		/// </summary>
		public unsafe char* m_szCurrentPfName;

		public bool m_bHasBeenApplied;

		public bool m_bInternetConnected;

		public bool m_bHiddenBalloon;

		public bool m_bBalloonShowed;

		public bool m_bPfWithPPPoE;

		public static Mutex m_CheckValidIpMux;

		public ArrayList m_pMatchedProfileList = new ArrayList();

		public int m_nSaveAsPolicy;

		public CeNMStateMachine m_pSM;

		protected CPfSwitchController m_pPfSwitchCtrl;

		protected WlanMgr m_pWlanObj;

		protected PfMgrAPI m_pPfMgr = new PfMgrAPI();

		protected CLocationIdentifier m_pLocationIdentifier = null;

		protected TRAYMODEL_PF_SWITCH_PARAM m_pPfSwitchProcParam;

		/// <summary>
		/// Guards m_nLanDiagnosisErrCode and m_nWlanDiagnosisErrCode so that AccessDiagnosisCode
		/// and isWlanConnected read or write them as a pair.
		/// </summary>
		protected Mutex m_DiagnosisCodeAccessMux = new Mutex();

		protected Mutex m_DispatchCmdMux = new Mutex();

		protected Mutex m_DiagnosisMux = new Mutex();

		protected Mutex m_UpdateNetworkErrCodeMux = new Mutex();

		protected unsafe CeNMIPCmm* m_pIPCmmObj;

		protected unsafe _ALRIRIO_SCAN_LIST* m_pWlanCache;

		protected unsafe ALRIRIO_ENM_PROFILE* m_pCurPf;

		protected unsafe ALRIRIO_ENM_PROFILE* m_pPf2Switch;

		protected Thread m_tPfSwitchProc;

		protected Thread m_tPfSwitchFakeProc;

		protected Thread m_tPfAutoSwitchProc;

		protected Thread m_tWlanAssocProc;

		protected Thread m_tWlanAutoAssocProc;

		protected Thread m_tWlanScanProc;

		protected Thread m_tConnReportProc;

		protected Thread m_tInternetWatchingProc;

		protected unsafe CMediaStatus* m_pLanStatusWatcherObj;

		protected unsafe CMediaStatus* m_pWlanStatusWatcherObj;

		protected unsafe HWND__* m_hMainWnd;

		protected unsafe char* m_szLogonUser;

		protected unsafe char* m_szLogonUserRespoPath;

		protected unsafe char* m_szPfRespoFile;

		protected unsafe char* m_szLanAdapterName;

		protected unsafe char* m_szWlanAdapterName;

		protected unsafe char* m_szLanAdapterGUID;

		protected unsafe char* m_szWlanAdapterGUID;

		protected unsafe void* m_hLinkupEvt;

		protected unsafe void* m_hConnEvtReportProc;

		protected unsafe void* m_hStopEvt;

		/// <summary>
		/// Set by Stop; closed in ReleaseResources.
		/// </summary>
		protected unsafe void* m_hExitEvt;

		/// <summary>
		/// Set to ask the running scan thread to end, and reset before a replacement thread is
		/// started.
		/// </summary>
		protected unsafe void* m_hWlanScanProcThreadExitEvt;

		/// <summary>
		/// Same protocol as the scan exit event, but for the internet-watching thread.
		/// </summary>
		protected unsafe void* m_hInternetWatchingProcThreadExitEvt;

		protected int m_nWlanCount;

		/// <summary>
		/// Touched only under m_DiagnosisCodeAccessMux; for the WLAN code, 999 is what
		/// isWlanConnected treats as connected.
		/// </summary>
		protected int m_nLanDiagnosisErrCode;

		protected int m_nWlanDiagnosisErrCode;

		protected int m_nPfSwitchPolicy;

		protected ushort m_usMessageCodeForSyncMainUI;

		protected bool m_bPPPoEApplying;

		protected bool m_bVPNApplying;

		protected bool m_bPfAutoSwQ;

		protected bool m_bStop;

		protected bool m_bStopButtonPressed;

		protected bool m_bWlanInit;

		/// <summary>
		/// Each pointer or handle is released only if it is non-null: strings and the scan cache go
		/// to Module1.apb, event handles to Module1.CloseHandle, and the two profiles to
		/// Module1.delete. The WLAN manager is then uninitialised. Dispose(true) reaches this
		/// method.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if (m_szLogonUserRespoPath != null)
			{
				Module1.apb(m_szLogonUserRespoPath);
			}
			if (m_szCurrentPfName != null)
			{
				Module1.apb(m_szCurrentPfName);
			}
			if (m_szLogonUser != null)
			{
				Module1.apb(m_szLogonUser);
			}
			if (m_szLanAdapterName != null)
			{
				Module1.apb(m_szLanAdapterName);
			}
			if (m_szWlanAdapterName != null)
			{
				Module1.apb(m_szWlanAdapterName);
			}
			if (m_szWlanAdapterGUID != null)
			{
				Module1.apb(m_szWlanAdapterGUID);
			}
			if (m_szLanAdapterGUID != null)
			{
				Module1.apb(m_szLanAdapterGUID);
			}
			if (m_szPfRespoFile != null)
			{
				Module1.apb(m_szPfRespoFile);
			}
			if (m_hPfSwitchNextEvt != null)
			{
				Module1.CloseHandle(m_hPfSwitchNextEvt);
			}
			if (m_hPfSwitchContinueEvt != null)
			{
				Module1.CloseHandle(m_hPfSwitchContinueEvt);
			}
			if (m_hStopEvt != null)
			{
				Module1.CloseHandle(m_hStopEvt);
			}
			if (m_hExitEvt != null)
			{
				Module1.CloseHandle(m_hExitEvt);
			}
			if (m_hWlanScanProcThreadExitEvt != null)
			{
				Module1.CloseHandle(m_hWlanScanProcThreadExitEvt);
			}
			if (m_hInternetWatchingProcThreadExitEvt != null)
			{
				Module1.CloseHandle(m_hInternetWatchingProcThreadExitEvt);
			}
			if (m_pWlanCache != null)
			{
				Module1.apb(m_pWlanCache);
			}
			if (m_pCurPf != null)
			{
				Module1.delete(m_pCurPf);
			}
			if (m_pPf2Switch != null)
			{
				Module1.delete(m_pPf2Switch);
				// Nulled so a later null check on m_pPf2Switch does not pass it on again.
				this.m_pPf2Switch = null;
			}
			if (m_pWlanObj != null)
			{
				m_pWlanObj.Uninit();
			}
		}

		/// <summary>
		/// Accepts 101–107, 201–218, 250, 251, 301–304 and 999; every other value is invalid.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool _IsValidErrCode(int nErrCode)
		{
			bool bValid;
			// The unsigned cast turns a range test into one compare: 107 gives 6 and passes, 108
			// gives 7 and fails, and 100 gives -1, which wraps to 4294967295 and fails.
			if ((uint)(nErrCode - 101) <= 6u)
			{
				bValid = true;
			}
			else if ((uint)(nErrCode - 201) <= 17u)
			{
				bValid = true;
			}
			else if (nErrCode != 250 && nErrCode != 251)
			{
				// Reached only for codes outside the first two ranges and not 250 or 251; 303
				// gives 2, which is at most 3, so it is valid, while 999 passes through the
				// equality test.
				bValid = (uint)(nErrCode - 301) <= 3u ? true : nErrCode == 999;
			}
			else
			{
				bValid = true;
			}
			return bValid;
		}

		/// <summary>
		/// Only signals the exit event; it does not wait for any thread to finish.
		/// </summary>
		public override unsafe void Stop()
		{
			Module1.SetEvent(this.m_hExitEvt);
		}

		/// <summary>
		/// Each shorter overload passes null for the arguments it leaves out.
		/// </summary>
		public override unsafe int Dispatch(void* pMsg, void* LPData, int* nDataSize)
		{
			return this.Dispatch(pMsg, LPData, nDataSize, null);
		}

		public override unsafe int Dispatch(void* pMsg, void* LPData)
		{
			return this.Dispatch(pMsg, LPData, null, null);
		}

		public override unsafe int Dispatch(void* pMsg)
		{
			return this.Dispatch(pMsg, null, null, null);
		}

		/// <summary>
		/// Forwards the message to the one-argument Dispatch and discards its return value.
		/// </summary>
		public virtual unsafe void DoRxMsg(_ENM_MSG* msg)
		{
			this.Dispatch(msg);
		}

		/// <summary>
		/// Stores the pointer as given; ReleaseResources does not free it.
		/// </summary>
		public unsafe void SetIPCmmObj(CeNMIPCmm* pIPCmmObj)
		{
			this.m_pIPCmmObj = pIPCmmObj;
		}

		public void SetInternetConnection([MarshalAs(UnmanagedType.U1)] bool bInternetConnected)
		{
			this.m_bInternetConnected = bInternetConnected;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetInternetConnection()
		{
			return this.m_bInternetConnected;
		}

		/// <summary>
		/// Signals the exit event without checking whether the scan thread is running and without
		/// waiting for it.
		/// </summary>
		public override unsafe void StopWlanScanProcThreadWithoutCheck()
		{
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("WlanScanProc is stopping");
			}
			Module1.SetEvent(this.m_hWlanScanProcThreadExitEvt);
		}

		/// <summary>
		/// Does nothing unless WLAN is initialised and m_bZeroWlanInterface is false. Otherwise it
		/// stops any live scan thread and starts a new one.
		/// </summary>
		public override unsafe void CheckAndStartWlanScanProcThread()
		{
			int nRetry;
			if (this.m_bWlanInit && !this.m_bZeroWlanInterface)
			{
				if (this.m_tWlanScanProc != null && this.m_tWlanScanProc.IsAlive)
				{
					Module1.SetEvent(this.m_hWlanScanProcThreadExitEvt);
					nRetry = 0;
					// Polls at most five times at 200 ms, so it waits about one second before
					// aborting the thread.
					while (this.m_tWlanScanProc.IsAlive)
					{
						Module1.Sleep(200u);
						nRetry++;
						if (nRetry >= 5)
						{
							break;
						}
					}
					if (this.m_tWlanScanProc.IsAlive)
					{
						this.m_tWlanScanProc.Abort();
					}
				}
				// Clears the signal left by the stop step before the new thread starts.
				Module1.ResetEvent(this.m_hWlanScanProcThreadExitEvt);
				if (GeneralFunction.Debug())
				{
					GeneralFunction.writeLog("Start _WlanScanProc()");
				}
				// The thread receives this instance as its start parameter.
				this.m_tWlanScanProc = new Thread(new ParameterizedThreadStart(_WlanScanProc));
				this.m_tWlanScanProc.Start(this);
			}
		}

		/// <summary>
		/// Follows the same stop-wait-abort-reset-start order as CheckAndStartWlanScanProcThread,
		/// but without any WLAN precondition.
		/// </summary>
		public override unsafe void StartInternetWatchingProc()
		{
			int nRetry;
			if (this.m_tInternetWatchingProc != null && this.m_tInternetWatchingProc.IsAlive)
			{
				Module1.SetEvent(this.m_hInternetWatchingProcThreadExitEvt);
				nRetry = 0;
				while (this.m_tInternetWatchingProc.IsAlive)
				{
					Module1.Sleep(200u);
					nRetry++;
					if (nRetry >= 5)
					{
						break;
					}
				}
				if (this.m_tInternetWatchingProc.IsAlive)
				{
					this.m_tInternetWatchingProc.Abort();
				}
			}
			Module1.ResetEvent(this.m_hInternetWatchingProcThreadExitEvt);
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("Start _InternetWatchingProc()");
			}
			this.m_tInternetWatchingProc = new Thread(new ParameterizedThreadStart(_InternetWatchingProc));
			this.m_tInternetWatchingProc.Start(this);
		}

		/// <summary>
		/// Signals the exit event only and does not wait.
		/// </summary>
		public override unsafe void StopInternetWatchingProc()
		{
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("InternetWatchingProc is stopping");
			}
			Module1.SetEvent(this.m_hInternetWatchingProcThreadExitEvt);
		}

		/// <summary>
		/// Calls Module1.apv on the LAN watcher and then on the WLAN watcher, counting a nonzero
		/// result as success. A failure is only logged, so the WLAN call still runs after a LAN
		/// failure.
		/// </summary>
		public override unsafe void SuspendCMediaStatus()
		{
			if (Module1.apv(this.m_pLanStatusWatcherObj) != 0)
			{
				if (GeneralFunction.Debug())
				{
					GeneralFunction.writeLog("Suspend LanStatusWatcherObj Ok");
				}
			}
			else if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("Suspend LanStatusWatcherObj Error");
			}
			if (Module1.apv(this.m_pWlanStatusWatcherObj) != 0)
			{
				if (GeneralFunction.Debug())
				{
					GeneralFunction.writeLog("Suspend WlanStatusWatcherObj Ok");
				}
			}
			else if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("Suspend WlanStatusWatcherObj Error");
			}
		}

		/// <summary>
		/// Mirrors SuspendCMediaStatus, using Module1.apw on both watchers.
		/// </summary>
		public override unsafe void ResumeCMediaStatus()
		{
			if (Module1.apw(this.m_pLanStatusWatcherObj) != 0)
			{
				if (GeneralFunction.Debug())
				{
					GeneralFunction.writeLog("Resume LanStatusWatcherObj Ok");
				}
			}
			else if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("Resume LanStatusWatcherObj Error");
			}
			if (Module1.apw(this.m_pWlanStatusWatcherObj) != 0)
			{
				if (GeneralFunction.Debug())
				{
					GeneralFunction.writeLog("Resume WlanStatusWatcherObj Ok");
				}
			}
			else if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("Resume WlanStatusWatcherObj Error");
			}
		}

		/// <summary>
		/// Mode 0 copies the stored codes out to the pointers. Mode 1 stores the pointed-to values.
		/// Any other mode changes nothing. The mutex makes the two codes move together.
		/// </summary>
		protected unsafe void AccessDiagnosisCode(int* nLanCode, int* nWlanCode, int nMode)
		{
			this.m_DiagnosisCodeAccessMux.WaitOne();
			if (nMode == 0)
			{
				*nLanCode = this.m_nLanDiagnosisErrCode;
				*nWlanCode = this.m_nWlanDiagnosisErrCode;
			}
			// In mode 0, the pointers now hold the stored values, so this writes them back
			// unchanged: stored 999 is read out and stored again as 999.
			if (nMode == 0 || nMode == 1)
			{
				this.m_nLanDiagnosisErrCode = *nLanCode;
				this.m_nWlanDiagnosisErrCode = *nWlanCode;
			}
			this.m_DiagnosisCodeAccessMux.ReleaseMutex();
		}

		/// <summary>
		/// Defaults both remaining arguments to 0.
		/// </summary>
		protected void DiagnoseConn()
		{
			this.DiagnoseConn(0, 0);
		}

		protected void DiagnoseConn(int nPolicy)
		{
			this.DiagnoseConn(nPolicy, 0);
		}

		/// <summary>
		/// Returns true only when the stored WLAN diagnosis code equals 999. The read is taken
		/// under the same mutex as AccessDiagnosisCode.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool isWlanConnected()
		{
			this.m_DiagnosisCodeAccessMux.WaitOne();
			int nWlanCode = this.m_nWlanDiagnosisErrCode;
			this.m_DiagnosisCodeAccessMux.ReleaseMutex();
			return nWlanCode == 999;
		}

		/// <summary>
		/// On the disposing path, base.Dispose(true) runs even if ReleaseResources throws, because
		/// it sits in finally. The other path calls only base.Dispose(false).
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}
	}
}
