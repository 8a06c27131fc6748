using System;
using System.Collections;

namespace Alririo.eNet
{
	public partial class CLocationIdentifier
	{
		/// <summary>
		/// The search thread: publishes the list of matched profiles in m_arrayMatchedPf (no rule
		/// matches a profile yet, so it stays empty) and signals the finish event when it ends.
		/// </summary>
		private static void _PfSearchProc (object pParam)
		{
			CLocationIdentifier pThis = (CLocationIdentifier)pParam;
			ArrayList arrayMatchedPf = new ArrayList ();
			pThis.m_arrayMatchedPf = arrayMatchedPf;
			SetEvent (pThis.m_hPfSearchFinishEvt);
		}
	}
}
