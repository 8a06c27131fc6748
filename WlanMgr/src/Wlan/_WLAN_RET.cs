namespace Wlan
{
	/// <summary>
	/// Result of every WlanMgr call: success, or any failure of the Native Wifi API.
	/// </summary>
	public enum _WLAN_RET
	{
		WLAN_RET__SUCCESS,
		WLAN_RET__ERROR
	}
}
