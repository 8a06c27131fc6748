/*
 * Declares the operations a network service exposes to its callers: packet sniffing on a chosen
 * adapter, IP and MAC lookups, file sharing, firewall, DHCP and static TCP/IP settings, process
 * termination, WMI and radio control. Settings and MAC results travel in the serializable
 * TcpipSettingObject and eNetMacObject classes, passed by reference. Some members take raw sbyte
 * and byte pointers, so calls to them need an unsafe context.
 */
namespace eNetServiceInterface
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;

public interface eNetServiceRemotingInterface
{
    
    void CreateSniff(string strTargetAdapterName, string strTargetAdapterDesc);
    
    void DeleteSniff();
    
    /// <summary>
    /// U1 marshals each bool result as a single byte rather than the four-byte Win32 BOOL default.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe bool CheckIPAddr(sbyte* szIPAddr);
    
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe bool CheckIPAddrEx(sbyte* szIPAddr, byte* pMacAddr, int nLen);
    
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsActive();
    
    unsafe int Open(sbyte* szTargetAdapterName, sbyte* szTargetAdapterDesc);
    
    int Open();

    int Close();

    int StopSniff();

    void Clear();

    /// <summary>
    /// Returns an untyped pointer; the interface fixes neither its target type nor who releases it.
    /// </summary>
    unsafe void* StartSniff(int nPackets2Measure);
    
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetRemoteMAC(string strRemoteIP, ref eNetServiceInterface.eNetMacObject ptrObjMac);
    
    [return: MarshalAs(UnmanagedType.U1)]
    bool RenameRasConnection(string oldName, string newName);
    
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckShareService();

    [return: MarshalAs(UnmanagedType.U1)]
    bool AddSharedFolder(string sharedName, string sharedFolder);

    [return: MarshalAs(UnmanagedType.U1)]
    bool RemoveSharedFolder(string sharedName, string sharedFolder);

    [return: MarshalAs(UnmanagedType.U1)]
    bool SetFirewallStatus([MarshalAs(UnmanagedType.U1)] bool bEnabled);
    
    [return: MarshalAs(UnmanagedType.U1)]
    bool SetDHCPMode(string strAdapterGUID, string batPath);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ApplyTcpipSettings(ref eNetServiceInterface.TcpipSettingObject ptrObjlanSettings, string strAdapterGUID, string strBatPath, [MarshalAs(UnmanagedType.U1)] bool bMediaDisconnect);

    int InitSwWatcher();

    int UninitSwWatcher();

    int KillProcess(uint dwProcessId);

    int setGlobalEvent();
    
    [return: MarshalAs(UnmanagedType.U1)]
    bool InitWMI();
    
    [return: MarshalAs(UnmanagedType.U1)]
    bool TurnOnHwRadio();
}

}
