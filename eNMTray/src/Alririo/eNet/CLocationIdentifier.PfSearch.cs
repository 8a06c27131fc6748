using System;
using System.Collections;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alririo.eNet
{
	public partial class CLocationIdentifier
	{
		[DllImport("kernel32.dll")]
		private static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

		/// <summary>
		/// The search thread: publishes in m_arrayMatchedPf the names of the profiles that suit where
		/// the machine is, a profile suiting when its LANSetting GatewayIPAddr is a default gateway of
		/// the LAN adapter (POLICY_SEARCH_SUITABLE stops at the first, POLICY_SEARCH_ALL takes all).
		/// The stop event ends it early; the finish event is signalled when it ends.
		/// </summary>
		private static void _PfSearchProc (object pParam)
		{
			CLocationIdentifier pThis = (CLocationIdentifier)pParam;
			ArrayList arrayMatchedPf = new ArrayList ();
			ArrayList arrayGateways = new ArrayList ();
			foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces ())
			{
				if (adapter.Name == pThis.m_strLanAdapterName)
				{
					foreach (GatewayIPAddressInformation gateway in adapter.GetIPProperties ().GatewayAddresses)
						arrayGateways.Add (gateway.Address.ToString ());
				}
			}
			if (arrayGateways.Count > 0 && File.Exists (pThis.m_strProfilePath))
			{
				XmlDocument xmlProfiles = new XmlDocument ();
				xmlProfiles.LoadXml (pThis.m_pPfMgr.Decode (pThis.m_strProfilePath));
				foreach (XmlNode pf in xmlProfiles.SelectNodes ("/ALRIRIO_ENM_PROFILES/Profile"))
				{
					// WAIT_OBJECT_0: the stop event ends the search with what it has matched.
					if (WaitForSingleObject (pThis.m_hPfSearchStopEvt, 0) == 0)
						break;
					XmlNode gatewayIP = pf.SelectSingleNode ("LANSetting/GatewayIPAddr");
					if (gatewayIP == null || !arrayGateways.Contains (gatewayIP["nField0"].InnerText + "." + gatewayIP["nField1"].InnerText + "." + gatewayIP["nField2"].InnerText + "." + gatewayIP["nField3"].InnerText))
						continue;
					arrayMatchedPf.Add (pf["Name"].InnerText);
					if (pThis.m_SearchPolicy == SEARCH_POLICY.POLICY_SEARCH_SUITABLE)
						break;
				}
			}
			pThis.m_arrayMatchedPf = arrayMatchedPf;
			SetEvent (pThis.m_hPfSearchFinishEvt);
		}
	}
}
