/*
 * Exercises WlanMgr against a fresh scratch folder that WIN32_STUB_DIR points at, which the
 * constructor seeds with a two-network list. The short-run test opens a session and reads and
 * frees the unmanaged scan lists. It then connects, shuts the session down and finally starts the
 * VAN entry through the rundll32.exe found under stubs/bin on a briefly extended PATH. Each list
 * from eNMGetScanList goes back to eNMFreeScanList before the next fetch. Dispose calls Uninit
 * again and deletes the folder.
 */
using System;
using System.IO;
using System.Threading;
using Wlan;
using Xunit;

public unsafe class WlanMgrTests : IDisposable
{
    private readonly string m_szDir;
    private readonly WlanMgr m_wlan = new WlanMgr();

    public WlanMgrTests()
    {
        // A GUID-named folder per test instance keeps one test's network, connection and log files
        // out of another's view.
        m_szDir = Path.Combine(Path.GetTempPath(), "wlan-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_szDir);
        // The variable is process-wide, so it is set here, before any WlanMgr call in a test body.
        Environment.SetEnvironmentVariable("WIN32_STUB_DIR", m_szDir);
        // Each line is SSID, signal quality and open or secured; the first test expects
        // Home/80/secured at index 0 and Cafe/45/open at index 1, in file order.
        File.WriteAllText(Path.Combine(m_szDir, "wlan_networks"), "Home 80 secured\nCafe 45 open\n");
    }

    public void Dispose()
    {
        m_wlan.Uninit();
        Directory.Delete(m_szDir, true);
    }

    /// <summary>
    /// Reads the entry's fixed SSID buffer up to its first null character into a managed string.
    /// </summary>
    private static string Ssid(_ENET_SCAN_ENTRY* entry)
    {
        return new string(entry->szSSID);
    }

    [Fact]
    public void ShortRun_ListsConnectsAndLaunchesVAN()
    {
        void* pList;
        Assert.Equal(_WLAN_RET.WLAN_RET__SUCCESS, m_wlan.Init());
        Assert.Equal(1, m_wlan.GetInterfaceCount());

        Assert.Equal(_WLAN_RET.WLAN_RET__SUCCESS, m_wlan.eNMGetScanList(&pList));
        // The out pointer is untyped; the cast to the list layout gives access to the item count
        // and the entry array.
        _ALRIRIO_SCAN_LIST* l = (_ALRIRIO_SCAN_LIST*)pList;
        Assert.Equal(2u, l->dwNumberOfItems);
        Assert.Equal("Home", Ssid(&l->pScanEntry[0]));
        Assert.Equal(80u, l->pScanEntry[0].uSignalQuality);
        Assert.NotEqual(0, l->pScanEntry[0].bSecurity);
        Assert.Equal("Cafe", Ssid(&l->pScanEntry[1]));
        Assert.Equal(45u, l->pScanEntry[1].uSignalQuality);
        Assert.Equal(0, l->pScanEntry[1].bSecurity);
        Assert.Equal(0, l->pScanEntry[1].bConnected);
        m_wlan.eNMFreeScanList(pList);

        Assert.Equal(_WLAN_RET.WLAN_RET__SUCCESS, m_wlan.Connect("Cafe"));
        Assert.Equal("Cafe", File.ReadAllText(Path.Combine(m_szDir, "wlan_connected")).Trim());
        // Airport is not in wlan_networks, so Connect fails, and the rescan below still marks only
        // Cafe as connected.
        Assert.Equal(_WLAN_RET.WLAN_RET__ERROR, m_wlan.Connect("Airport"));
        Assert.Equal(_WLAN_RET.WLAN_RET__SUCCESS, m_wlan.eNMGetScanList(&pList));
        l = (_ALRIRIO_SCAN_LIST*)pList;
        Assert.Equal(0, l->pScanEntry[0].bConnected);
        Assert.NotEqual(0, l->pScanEntry[1].bConnected);
        m_wlan.eNMFreeScanList(pList);

        Assert.Equal(_WLAN_RET.WLAN_RET__SUCCESS, m_wlan.Uninit());
        // A second Uninit also succeeds, which Dispose relies on after this explicit shutdown.
        Assert.Equal(_WLAN_RET.WLAN_RET__SUCCESS, m_wlan.Uninit());
        Assert.Equal(-1, m_wlan.GetInterfaceCount());

        // rundll32.exe is the stand-in in the repository's stubs/bin, above the test assembly.
        string szDir = AppDomain.CurrentDomain.BaseDirectory;
        // Climbs one folder per pass from the test assembly's folder; TrimEnd drops a trailing
        // separator so GetDirectoryName yields the parent rather than the same folder.
        while (!File.Exists(Path.Combine(szDir, "stubs", "bin", "rundll32.exe")))
            szDir = Path.GetDirectoryName(szDir.TrimEnd(Path.DirectorySeparatorChar));
        string szPath = Environment.GetEnvironmentVariable("PATH");
        // Prepending puts this rundll32.exe ahead of any other one on the search path.
        Environment.SetEnvironmentVariable("PATH", Path.Combine(szDir, "stubs", "bin") + Path.PathSeparator + szPath);
        try
        {
            m_wlan.LaunchVAN();
        }
        finally
        {
            // PATH is restored even if LaunchVAN throws, since the variable is shared by the whole
            // process.
            Environment.SetEnvironmentVariable("PATH", szPath);
        }
        string szLog = Path.Combine(m_szDir, "rundll32.log");
        // LaunchVAN returns before the started process writes its log, so this polls up to 50 ×
        // 100 ms, about five seconds, then waits one more interval so the write can finish before
        // the read.
        for (int i = 0; i < 50 && !File.Exists(szLog); i++)
            Thread.Sleep(100);
        Thread.Sleep(100);
        Assert.Equal("van.dll,RunVAN", File.ReadAllText(szLog).Trim());
    }

    [Fact]
    public void WithoutSession_CountIsMinusOneAndCallsFail()
    {
        void* pList = null;
        Assert.Equal(-1, m_wlan.GetInterfaceCount());
        Assert.Equal(_WLAN_RET.WLAN_RET__ERROR, m_wlan.eNMGetScanList(&pList));
        Assert.True(pList == null);
        Assert.Equal(_WLAN_RET.WLAN_RET__ERROR, m_wlan.Connect("Home"));
        Assert.Equal(_WLAN_RET.WLAN_RET__SUCCESS, m_wlan.Uninit());
        Assert.False(File.Exists(Path.Combine(m_szDir, "wlan_connected")));
    }
}
