namespace Alririo.eNet
{
	using Wlan;

	public partial class CTrayAppModelObj
	{
		/// <summary>
		/// The WLAN scan thread (started by CheckAndStartWlanScanProcThread with the model as its
		/// argument); it runs until its exit event or the model's exit event is signalled.
		/// </summary>
		protected static unsafe void _WlanScanProc(object pParam)
		{
			CTrayAppModelObj pThis = (CTrayAppModelObj)pParam;
			void** hEvents = stackalloc void*[2];
			hEvents[0] = pThis.m_hWlanScanProcThreadExitEvt;
			hEvents[1] = pThis.m_hExitEvt;
			Module1.WaitForMultipleObjects(2, hEvents, 0, 0xFFFFFFFF);
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("_WlanScanProc() ended");
			}
		}

		/// <summary>
		/// The internet watching thread (started by StartInternetWatchingProc with the model as its
		/// argument); it runs until its exit event or the model's exit event is signalled.
		/// </summary>
		protected static unsafe void _InternetWatchingProc(object pParam)
		{
			CTrayAppModelObj pThis = (CTrayAppModelObj)pParam;
			void** hEvents = stackalloc void*[2];
			hEvents[0] = pThis.m_hInternetWatchingProcThreadExitEvt;
			hEvents[1] = pThis.m_hExitEvt;
			Module1.WaitForMultipleObjects(2, hEvents, 0, 0xFFFFFFFF);
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog("_InternetWatchingProc() ended");
			}
		}

		/// <summary>
		/// A media watcher saw its adapter's link go up or down.
		/// </summary>
		protected void OnMediaStatusChanged(int nConnType, bool bLinkUp)
		{
			if (GeneralFunction.Debug())
			{
				GeneralFunction.writeLog((nConnType == CMediaStatusWatcher.CONN_TYPE_LAN ? "LAN" : "WLAN") + " link " + (bLinkUp ? "up" : "down"));
			}
		}

		/// <summary>
		/// Fills the WLAN diagnosis code: 999 when the interface is joined to a network in range,
		/// 0 otherwise. The LAN code is kept.
		/// </summary>
		protected unsafe void DiagnoseConn(int nPolicy, int nReserved)
		{
			int nLanCode = 0;
			int nWlanCode = 0;
			_ALRIRIO_SCAN_LIST* pScanList = null;
			this.m_DiagnosisMux.WaitOne();
			this.AccessDiagnosisCode(&nLanCode, &nWlanCode, 0);
			nWlanCode = 0;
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
	}
}
