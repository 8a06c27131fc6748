/*
 * Runs a profile search on a worker thread and lets callers wait for it, stop it and read its
 * results. StartSearchPf records the policy, creates the finish event handle it returns to the
 * caller, and starts the thread with this object as its argument. StopSearchPf signals the stop
 * event made in the constructor and blocks until the thread exits. GetMatchedPfs copies the
 * matched profiles into the caller's list. Dispose stops any live search before it closes the stop
 * event.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
using eNet;

namespace Alririo.eNet
{
	public partial class CLocationIdentifier:IDisposable
	{
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr CreateEventW(IntPtr lpEventAttributes, int bManualReset, int bInitialState, IntPtr lpName);

		[DllImport("kernel32.dll")]
		private static extern int SetEvent(IntPtr hEvent);

		[DllImport("kernel32.dll")]
		private static extern int CloseHandle(IntPtr hObject);

		[DllImport("kernel32.dll")]
		private static extern void Sleep(uint dwMilliseconds);

		protected Wlan.WlanMgr m_pWlanObj;
		protected global::eNet.PfMgrAPI m_pPfMgr;
		protected IntPtr m_hPfSearchStopEvt;
		protected IntPtr m_hPfSearchFinishEvt;
		protected SEARCH_POLICY m_SearchPolicy;
		protected string m_strProfilePath;
		protected ArrayList m_arrayMatchedPf;
		protected Thread m_tPfSearchProc;
		protected string m_strLanAdapterName;

		public CLocationIdentifier (string strProfilePath, string strLanAdapterName, Wlan.WlanMgr WlanObj, global::eNet.PfMgrAPI pPfMgr)
		{
			m_strProfilePath = strProfilePath;		
			m_strLanAdapterName = strLanAdapterName;
			// Auto-reset and unsignaled, so one SetEvent wakes a single wait and then resets
			// itself.
			m_hPfSearchStopEvt = CreateEventW(IntPtr.Zero,0,0,IntPtr.Zero);
			m_hPfSearchFinishEvt = IntPtr.Zero;
			m_pWlanObj = WlanObj;
			m_pPfMgr = pPfMgr;
			// Only a default: each StartSearchPf call overwrites it, and the parameterless
			// overload picks the suitable-only policy.
			m_SearchPolicy = SEARCH_POLICY.POLICY_SEARCH_ALL;
			m_tPfSearchProc = null;
			m_arrayMatchedPf = null;
		}

		// private func:
		private void _RelaseResource ()
		{
			// Stops a running search first, so the worker is finished with the stop event before
			// its handle is closed.
			if (null != m_tPfSearchProc && m_tPfSearchProc.IsAlive)
				StopSearchPf ();
						
			if(m_hPfSearchStopEvt != IntPtr.Zero)
			{
				CloseHandle (m_hPfSearchStopEvt);
				m_hPfSearchStopEvt = IntPtr.Zero;
			}
		}

		// public proc:
		public virtual IntPtr StartSearchPf (SEARCH_POLICY policy)
		{
			m_SearchPolicy = policy;
			// The finish event is manual-reset so it stays signaled for every waiter; it exists
			// before the thread starts, so the thread always has it to set.
			m_hPfSearchFinishEvt = CreateEventW (IntPtr.Zero,1,0,IntPtr.Zero);
				
			m_tPfSearchProc = new Thread(new ParameterizedThreadStart(_PfSearchProc));
			m_tPfSearchProc.Start(this);
				
			return m_hPfSearchFinishEvt;
		}

		public virtual IntPtr StartSearchPf ()
		{
			return StartSearchPf (SEARCH_POLICY.POLICY_SEARCH_SUITABLE);
		}

		public virtual void StopSearchPf ()
		{
			if (null != m_tPfSearchProc && m_tPfSearchProc.IsAlive)
			{
				SetEvent (m_hPfSearchStopEvt);

				if (m_tPfSearchProc.IsAlive)
				{
					// Polls every 200 ms with no timeout, so this blocks until the worker notices
					// the stop signal and returns.
					do {Sleep(200);} while (m_tPfSearchProc.IsAlive);
				}

				if (m_tPfSearchProc.IsAlive)
					m_tPfSearchProc.Abort();
			}

		}

		public virtual int GetMatchedPfs (System.Collections.ArrayList pPfList)
		{			
			// Cleared first, so the caller gets an empty list when no results exist yet; the
			// method always returns 0.
			pPfList.Clear ();

			if (null != m_arrayMatchedPf)
			{
				IEnumerator MyEnumerator=m_arrayMatchedPf.GetEnumerator();
				if (MyEnumerator.MoveNext()) 
				{
					do
					{
						pPfList.Add (MyEnumerator.Current);
					}while(MyEnumerator.MoveNext());
				}
			}

			return (0);
		}
#region IDisposable Members

		protected virtual void Dispose (bool disposing)
		{
			if (disposing)
				_RelaseResource ();
		}

		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		#endregion

		}
}
