/*
 * Implements the concrete tray window on top of CTrayAppSkeleton. Static registry checks read the
 * AutoSwitch and AutoAssociation flags, and a modal message form reports whether OK was pressed.
 * Lookup helpers turn signal levels and quality ratings into localized strings through the
 * CMultiLanguage object. The narrower Dispatch overloads chain down to the four-argument one,
 * filling each missing argument with null. Dispose releases the session notification, the language
 * object, the WLAN manager and the native list buffers before handing disposal to the base form.
 */
using eNetServiceInterface;
using Microsoft.Win32;
using PfMgr;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Wlan;
using eNet;

namespace Alririo.eNet
{
    internal unsafe partial class CTrayAppObj : CTrayAppSkeleton
    {
        public static bool _bDisconnectedManually;
        public static bool _bAdHocConnected;
        public static bool _bGotACMDisconnectedEvent;
        public static bool _bUserStopFlag;
        protected static Mutex m_CheckInternetMutex;
        protected bool m_bInternetConnected;
        protected Mutex m_DispatchCmdMutex;
        protected Mutex m_HandleCustomMsgMutex;
        protected HWND__* m_hMainUI;
        protected HWND__* m_hPlugIn;
        protected _ENET_SCAN_ENTRY* m_AvailableWlanList;
        protected _EMSG_BODY_SWITCH_PF_PARAM* m_AvailablePfList;
        protected string[] m_szApTypeIconFilePath;
        /// <summary>
        /// _MaxPfItem and _MaxWlanitem start at 5 and 4 in the static constructor; as public static
        /// fields, they are shared by every instance and writable from any code.
        /// </summary>
        public static int _MaxPfItem;
        public static int _MaxWlanitem;
        protected CMultiLanguage m_pMultiLangObj;
        protected eNetServiceRemotingInterface m_pServiceObj;
        protected string m_strAppRoot;
        protected WlanMgr m_pWlanObj;

        static CTrayAppObj()
        {
            _MaxWlanitem = 4;
            _MaxPfItem = 5;
            _bDisconnectedManually = false;
            _bAdHocConnected = false;
            _bGotACMDisconnectedEvent = false;
            _bUserStopFlag = false;
        }

        public static bool _CheckAutoSwitch()
        {
            // The per-user key is opened read-only; if the key is missing, the feature counts as
            // disabled and the method returns false.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("software\\Alririo\\Empowering Technology 2.5\\Framework\\Plugins\\eNet");
            if (key == null)
            {
                return false;
            }
            // The null test guards the cast, so a missing value returns false. Only a value that
            // unboxes to the int 1 counts as enabled; a value stored with another type, such as a
            // string, makes the cast throw InvalidCastException.
            return ((key.GetValue("AutoSwitch") != null) && ((int) key.GetValue("AutoSwitch")) == 1);
        }

        public static bool _CheckAllowOpen()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("software\\Alririo\\Empowering Technology 2.5\\Framework\\Plugins\\eNet");
            if (key == null)
            {
                return false;
            }
            return ((key.GetValue("AutoAssociation") != null) && ((int) key.GetValue("AutoAssociation")) == 1);
        }

        public static bool _MessageBox(int nMode, string strCaption, string strMsg, int nLabelMode)
        {
            // The using block disposes the form only after ShowDialog returns and isOKPressed has
            // been read inside the block.
            using (FrmMessage message = new FrmMessage())
            {
                message.SetMode(nLabelMode);
                message.ShowMessage(nMode, strCaption, strMsg);
                message.ShowDialog();
                return message.isOKPressed();
            }
        }

        private void ReleaseResources()
        {
            // A nonzero result means success. In either case the method goes on to release the
            // remaining resources; the outcome is logged only when debugging is on.
            if (Module1.WTSUnRegisterSessionNotification((HWND__*) this.Handle.ToPointer()) != 0)
            {
                if (GeneralFunction.Debug())
                {
                    GeneralFunction.writeLog("WTSUnRegisterSessionNotification() succeed.");
                }
            }
            else if (GeneralFunction.Debug())
            {
                GeneralFunction.writeLog("WTSUnRegisterSessionNotification() failed!!!!!!!!!!!!!!!!!!!1");
            }
            if (this.m_pMultiLangObj != null)
            {
                this.m_pMultiLangObj.Dispose();
            }
            if (this.m_pWlanObj != null)
            {
                this.m_pWlanObj.Dispose();
            }
            // Native buffers are freed with Module1.DeleteBuffer; the null checks skip lists that
            // were never allocated.
            if (this.m_AvailablePfList != null)
            {
                Module1.DeleteBuffer(this.m_AvailablePfList);
            }
            if (this.m_AvailableWlanList != null)
            {
                Module1.DeleteBuffer(this.m_AvailableWlanList);
            }
        }

        public override int Dispatch(void* pMsg, void* LPData, int* nDataSize)
        {
            return this.Dispatch(pMsg, LPData, nDataSize, null);
        }

        public override int Dispatch(void* pMsg, void* LPData)
        {
            return this.Dispatch(pMsg, LPData, null);
        }

        public override int Dispatch(void* pMsg)
        {
            return this.Dispatch(pMsg, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes sure base.Dispose(true) runs even if ReleaseResources
                // throws; the return inside try skips base.Dispose(false), which applies only when
                // disposing is false.
                try
                {
                    this.ReleaseResources();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }

        /// <summary>
        /// Both arguments are ignored and the call only launches the wireless manager, so the
        /// parameterless overload behaves the same way.
        /// </summary>
        public void _OpenWirelessMgr(byte* macAddr, char* szSsid)
        {
            this.m_pWlanObj.LaunchVAN();
        }

        public void _OpenWirelessMgr()
        {
            this._OpenWirelessMgr(null, null);
        }

        protected int LoadSigLevelStr(int nSignalLevel, char* wszMultiString, int nSize)
        {
            // Levels 0 to 5 map in order to string IDs 0x54 to 0x59; for example, level 3 loads ID
            // 0x57. Any other level returns 0 without writing to the buffer.
            switch (nSignalLevel)
            {
                case 0:
                    return this.m_pMultiLangObj.LoadMultiStr(0x54, wszMultiString, (uint) nSize);

                case 1:
                    return this.m_pMultiLangObj.LoadMultiStr(0x55, wszMultiString, (uint) nSize);

                case 2:
                    return this.m_pMultiLangObj.LoadMultiStr(0x56, wszMultiString, (uint) nSize);

                case 3:
                    return this.m_pMultiLangObj.LoadMultiStr(0x57, wszMultiString, (uint) nSize);

                case 4:
                    return this.m_pMultiLangObj.LoadMultiStr(0x58, wszMultiString, (uint) nSize);

                case 5:
                    return this.m_pMultiLangObj.LoadMultiStr(0x59, wszMultiString, (uint) nSize);
            }
            return 0;
        }

        protected int LoadQualLevelStr(_ALRIRIO_SIG_QUALITY quality, char* wszMultiString, int nSize)
        {
            // ENET_QUAL_VERY_POOR loads decimal ID 90 and ENET_QUAL_POOR loads 92, while OK
            // through VERY_EXCELLENT load 0x5d to 0x60. An unlisted rating returns 0 and leaves
            // wszMultiString unwritten.
            switch (quality)
            {
                case _ALRIRIO_SIG_QUALITY.ENET_QUAL_VERY_POOR:
                    return this.m_pMultiLangObj.LoadMultiStr(90, wszMultiString, (uint) nSize);

                case _ALRIRIO_SIG_QUALITY.ENET_QUAL_POOR:
                    return this.m_pMultiLangObj.LoadMultiStr(92, wszMultiString, (uint) nSize);

                case _ALRIRIO_SIG_QUALITY.ENET_QUAL_OK:
                    return this.m_pMultiLangObj.LoadMultiStr(0x5d, wszMultiString, (uint) nSize);

                case _ALRIRIO_SIG_QUALITY.ENET_QUAL_GOOD:
                    return this.m_pMultiLangObj.LoadMultiStr(0x5e, wszMultiString, (uint) nSize);

                case _ALRIRIO_SIG_QUALITY.ENET_QUAL_EXCELLENT:
                    return this.m_pMultiLangObj.LoadMultiStr(0x5f, wszMultiString, (uint) nSize);

                case _ALRIRIO_SIG_QUALITY.ENET_QUAL_VERY_EXCELLENT:
                    return this.m_pMultiLangObj.LoadMultiStr(0x60, wszMultiString, (uint) nSize);
            }
            return 0;
        }
    }
}

/// <summary>
/// Carries the controller and the message code from CPfSwitchController.PfSwitchCtrl to the switch
/// thread it starts.
/// </summary>
public unsafe class PROFILE_SWITCH_CTRL_PARAM
{
    public Alririo.eNet.CPfSwitchController pInstance;
    public int nMsg;
}

public unsafe class CONN_REPORT_EVT_PARAM
{
    public int nConnType;
    public int nConnEvt;
    public Alririo.eNet.CTrayAppModelObj pInstance;
}
