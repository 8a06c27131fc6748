using System.Runtime.InteropServices;

/// <summary>
/// The four Dispatch overloads shared by the tray model and the tray form: each side hands its
/// messages to the other through this interface.
/// </summary>
public unsafe interface ICmdDispatcher
{
    int Dispatch(void* pMsg, void* LPData, int* nDataSize, object WPData);
    int Dispatch(void* pMsg, void* LPData, int* nDataSize);
    int Dispatch(void* pMsg, void* LPData);
    int Dispatch(void* pMsg);
}

/// <summary>
/// Indexes the four status icons of CTrayAppSkeleton (0 eNM.ico, 1 connected.ico, 2 eNM_d.ico,
/// 3 disable.ico). NONE keeps the icon shown.
/// </summary>
public enum TRAY_ICON_STAS
{
    eICON_STAS_ON = 0,
    eICON_STAS_CONNECTED = 1,
    eICON_STAS_OFF = 2,
    eICON_STAS_DISABLE = 3,
    eICON_STAS_NONE = 4
}

public enum _ALRIRIO_SIG_QUALITY
{
    _QUALITY0,
    _QUALITY1,
    _QUALITY2,
    _QUALITY3,
    _QUALITY4,
    _QUALITY5,
    _QUALITY6,
    ENET_QUAL_VERY_POOR,
    ENET_QUAL_POOR,
    ENET_QUAL_OK,
    ENET_QUAL_GOOD,
    ENET_QUAL_EXCELLENT,
    ENET_QUAL_VERY_EXCELLENT
}

public enum ALRIRIO_SIG_LEVEL
{
    _LEVEL0,
    _LEVEL1,
    _LEVEL2,
    _LEVEL3,
    _LEVEL4,
    _LEVEL5
}

public enum SEARCH_POLICY
{
    POLICY_SEARCH_ALL,
    POLICY_SEARCH_SUITABLE
}

namespace PfMgr
{
    public enum eNM_STATE
    {
        eNMTRAY_OP_INIT,
        eNMTRAY_OP_WAIT,
        eNMTRAY_OP_PF_SEARCH,
        eNMTRAY_OP_WIRELESS_SWITCH,
        eNMTRAY_OP_AP_SEARCH,
        eNMTRAY_OP_RESUME,
        eNMTRAY_OP_STOP,
        eNMTRAY_OP_UI_OPERATING,
        eNMTRAY_OP_WIRELESS_ASSOCIATION,
        eNMTRAY_OP_EXIT
    }

    /// <summary>
    /// Body of a profile switch message: the name of the profile, null-terminated UTF-16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct _EMSG_BODY_SWITCH_PF_PARAM
    {
        public fixed char szPfName[260];
    }
}

namespace ProfileSwitch
{
    public enum Resource
    {
        ICON,
        BITMAP
    }

    public enum WindowMessage
    {
        /// <summary>
        /// WM_USER + 1: the form's notice to its own window; wParam is an ENM_Notify code.
        /// </summary>
        NM_NotifyMessage = 0x0400 + 1
    }

    public enum ENM_Notify
    {
        ENM_N_RightMouse,
        ENM_N_Disable,
        ENM_N_Stop,
        ENM_N_Profile1,
        ENM_N_Profile2,
        ENM_N_Profile3,
        ENM_N_Profile4,
        ENM_N_Profile5,
        ENM_N_Wlan1,
        ENM_N_Wlan2,
        ENM_N_Wlan3,
        ENM_N_Wlan4,
        ENM_N_WlanMore,
        ENM_N_UI,
        ENM_N_Exit
    }
}

namespace enm_pvl_alririo
{
    /// <summary>
    /// A message between the tray form and its model: a command (form to model) or a notice (model
    /// to form) and one number. The data goes beside it in Dispatch's LPData, nDataSize and WPData.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _ENM_MSG
    {
        /// <summary>
        /// Model to form. nParam: a TRAY_ICON_STAS (NONE keeps the icon); LPData: the tip
        /// (char*); WPData: null, or string[] { balloon message, balloon title } for a balloon,
        /// shown with the ToolTipIcon in *nDataSize when nDataSize is given.
        /// </summary>
        public const uint ENM_NOTIFY_ICON = 0x100;

        /// <summary>
        /// Model to form: the icon blinks; LPData: the tip (char*).
        /// </summary>
        public const uint ENM_NOTIFY_BLINK = 0x101;

        /// <summary>
        /// Model to form: the icon stops blinking.
        /// </summary>
        public const uint ENM_NOTIFY_BLINK_STOP = 0x102;

        /// <summary>
        /// Model to form: nParam is eICON_STAS_ON when the Internet is connected, eICON_STAS_OFF
        /// when not; WPData: string[] { balloon message, balloon title }. The tip stays.
        /// </summary>
        public const uint ENM_NOTIFY_INTERNET = 0x103;

        /// <summary>
        /// Model to form: the signal of the network in use; nParam: its ALRIRIO_SIG_LEVEL,
        /// *nDataSize: its _ALRIRIO_SIG_QUALITY band (_QUALITY0.._QUALITY6), LPData: its SSID.
        /// </summary>
        public const uint ENM_NOTIFY_WLAN_SIGNAL = 0x104;

        /// <summary>
        /// Form to model: the user leaves the program; the model stops.
        /// </summary>
        public const uint ENM_CMD_EXIT = 0x200;

        /// <summary>
        /// Form to model: WPData is the service proxy (eNetServiceRemotingInterface) the model
        /// applies profiles through.
        /// </summary>
        public const uint ENM_CMD_SERVICE_OBJ = 0x201;

        /// <summary>
        /// Form to model: LPData is a buffer of *nDataSize _EMSG_BODY_SWITCH_PF_PARAM; the model
        /// fills it with the names of the profile database and sets *nDataSize to their count.
        /// </summary>
        public const uint ENM_CMD_GET_PF_LIST = 0x202;

        /// <summary>
        /// Form to model: LPData is a buffer of *nDataSize _ENET_SCAN_ENTRY; the model fills it
        /// from its scan list and sets *nDataSize to their count.
        /// </summary>
        public const uint ENM_CMD_GET_WLAN_LIST = 0x203;

        /// <summary>
        /// Form to model: switch to the profile named in LPData (_EMSG_BODY_SWITCH_PF_PARAM*);
        /// nParam is the source of the switch (TRAYMODEL_PF_SWITCH_PARAM.nSrc).
        /// </summary>
        public const uint ENM_CMD_SWITCH_PF = 0x204;

        /// <summary>
        /// Switch controller to model, holding the "PfSwitchCtrl" mutex: start the requested switch.
        /// </summary>
        public const uint ENM_CMD_PF_SWITCH_START = 0x205;

        /// <summary>
        /// Form to model: join the network of LPData (_ENET_SCAN_ENTRY*).
        /// </summary>
        public const uint ENM_CMD_WLAN_ASSOC = 0x206;

        /// <summary>
        /// Form to model: the user stops the switch or association that is running.
        /// </summary>
        public const uint ENM_CMD_STOP = 0x207;

        /// <summary>
        /// Form to model: the user disables the program; the watchers are suspended.
        /// </summary>
        public const uint ENM_CMD_DISABLE = 0x208;

        public uint dwMsgCode;

        public int nParam;
    }

    /// <summary>
    /// The model's inter-process link; the tray holds it only through a pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct CeNMIPCmm
    {
        private int unused;
    }

    public unsafe interface IeNMListenerDotNet
    {
        void DoRxMsg(_ENM_MSG* msg);
    }
}
