using System;
using System.Runtime.InteropServices;

namespace eNetService
{
    internal static class NativeMethods
    {
        internal const uint PROCESS_TERMINATE = 0x0001;

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int TerminateProcess(IntPtr hProcess, uint uExitCode);

        [DllImport("rasapi32.dll", CharSet = CharSet.Ansi)]
        internal static extern uint RasRenameEntryA(IntPtr lpszPhonebook, IntPtr lpszOldEntry, IntPtr lpszNewEntry);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern uint NetShareDel(IntPtr servername, IntPtr netname, uint reserved);

        internal const uint STYPE_DISKTREE = 0;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct SHARE_INFO_2
        {
            public string shi2_netname;
            public uint shi2_type;
            public string shi2_remark;
            public uint shi2_permissions;
            public int shi2_max_uses;
            public uint shi2_current_uses;
            public string shi2_path;
            public string shi2_passwd;
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern uint NetShareAdd(IntPtr servername, uint level, ref SHARE_INFO_2 buf, out uint parm_err);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern uint NetServerGetInfo(IntPtr servername, uint level, out IntPtr bufptr);

        [DllImport("netapi32.dll")]
        internal static extern uint NetApiBufferFree(IntPtr Buffer);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateEventW(IntPtr lpEventAttributes, int bManualReset, int bInitialState, string lpName);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int SetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int CloseHandle(IntPtr hObject);

        internal const uint COINIT_MULTITHREADED = 0x0;
        internal const uint CLSCTX_INPROC_SERVER = 0x1;
        internal static Guid CLSID_WbemLocator = new Guid("4590f811-1d3a-11d0-891f-00aa004b2e24");
        internal static Guid IID_IWbemLocator = new Guid("dc12a687-737f-11cf-884d-00aa004b2e24");

        [DllImport("ole32.dll")]
        internal static extern int CoInitializeEx(IntPtr pvReserved, uint dwCoInit);

        [DllImport("ole32.dll")]
        internal static extern void CoUninitialize();

        [DllImport("ole32.dll")]
        internal static extern int CoCreateInstance(ref Guid rclsid, IntPtr pUnkOuter, uint dwClsContext, ref Guid riid, out IntPtr ppv);

        /// <summary>
        /// IWbemLocator::ConnectServer, the fourth slot of the locator's vtable.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate int IWbemLocator_ConnectServer(IntPtr pThis, IntPtr strNetworkResource, IntPtr strUser, IntPtr strPassword, IntPtr strLocale, int lSecurityFlags, IntPtr strAuthority, IntPtr pCtx, out IntPtr ppNamespace);

        internal const uint wlan_intf_opcode_radio_state = 4;
        internal const int dot11_radio_state_on = 1;

        [StructLayout(LayoutKind.Sequential)]
        internal struct WLAN_PHY_RADIO_STATE
        {
            public uint dwPhyIndex;
            public int dot11SoftwareRadioState;
            public int dot11HardwareRadioState;
        }

        [DllImport("wlanapi.dll")]
        internal static extern uint WlanOpenHandle(uint dwClientVersion, IntPtr pReserved, out uint pdwNegotiatedVersion, out IntPtr phClientHandle);

        [DllImport("wlanapi.dll")]
        internal static extern uint WlanEnumInterfaces(IntPtr hClientHandle, IntPtr pReserved, out IntPtr ppInterfaceList);

        [DllImport("wlanapi.dll")]
        internal static extern uint WlanSetInterface(IntPtr hClientHandle, ref Guid pInterfaceGuid, uint OpCode, uint dwDataSize, ref WLAN_PHY_RADIO_STATE pData, IntPtr pReserved);

        [DllImport("wlanapi.dll")]
        internal static extern void WlanFreeMemory(IntPtr pMemory);

        [DllImport("wlanapi.dll")]
        internal static extern uint WlanCloseHandle(IntPtr hClientHandle, IntPtr pReserved);
    }
}
