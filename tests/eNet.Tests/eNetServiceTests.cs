/*
 * Runs eNetService in-process and checks the commands and files its remoting operations produce.
 * The constructor points WIN32_STUB_DIR at a state folder, puts stubs/bin first on PATH so that
 * folder's netsh is run, and turns the service log on. It also sets the registry BaseFolder to the
 * scratch folder, and Dispose restores or deletes that value and removes the log and folders. The
 * first test starts the service through ServiceBase.OnStart, calls it over an IPC client channel,
 * then stops it and reads the log. The other two call eNetServiceRemoting directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.ServiceProcess;
using System.Threading;
using eNetService;
using eNetServiceInterface;
using Microsoft.Win32;
using Xunit;

public class eNetServiceTests : IDisposable
{
    private const string FrameworkKey = @"software\Alririo\Empowering Technology 2.5\Framework";
    /// <summary>
    /// A GUID-named scratch folder per test instance serves as BaseFolder, with the state folder
    /// inside it.
    /// </summary>
    private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "enet-svc-" + Guid.NewGuid().ToString("N"));
    private readonly string m_strState;
    /// <summary>
    /// The BaseFolder value found before the test, or null when there was none, so Dispose can put
    /// the registry back.
    /// </summary>
    private readonly object m_oldBaseFolder;

    public eNetServiceTests()
    {
        m_strState = Path.Combine(m_strDir, "state");
        Directory.CreateDirectory(m_strState);
        Environment.SetEnvironmentVariable("WIN32_STUB_DIR", m_strState);
        string strBin = AppDomain.CurrentDomain.BaseDirectory;
        // Climbs from the test assembly folder to the first ancestor holding stubs/bin/netsh;
        // trimming a trailing '/' makes GetDirectoryName return the parent.
        while (!File.Exists(Path.Combine(strBin, "stubs", "bin", "netsh")))
        {
            strBin = Path.GetDirectoryName(strBin.TrimEnd('/'));
        }
        string strPath = Environment.GetEnvironmentVariable("PATH");
        // ':' is the Unix PATH separator; prepending makes this netsh win over any other on the
        // path.
        Environment.SetEnvironmentVariable("PATH", Path.Combine(strBin, "stubs", "bin") + ":" + strPath);
        // The service reads its debug switch from the registry once per process; it is on here.
        eNetServiceWinService._bWriteLog = true;
        // CreateSubKey opens the key, creating it when absent, so the old value can be read even
        // on an empty registry.
        RegistryKey oKey = Registry.LocalMachine.CreateSubKey(FrameworkKey);
        m_oldBaseFolder = oKey.GetValue("BaseFolder");
        oKey.SetValue("BaseFolder", m_strDir);
    }

    public void Dispose()
    {
        RegistryKey oKey = Registry.LocalMachine.CreateSubKey(FrameworkKey);
        // Puts back the earlier value, or removes the one this test added; the false argument
        // keeps DeleteValue from throwing if it is already gone.
        if (m_oldBaseFolder != null)
        {
            oKey.SetValue("BaseFolder", m_oldBaseFolder);
        }
        else
        {
            oKey.DeleteValue("BaseFolder", false);
        }
        // Without MONO_IOMAP the log's backslash path is a file and a folder beside m_strDir.
        File.Delete(m_strDir + @"\Logs\eNet_Service.log");
        if (Directory.Exists(m_strDir + @"\Logs"))
        {
            Directory.Delete(m_strDir + @"\Logs", true);
        }
        Directory.Delete(m_strDir, true);
    }

    private string State(string strName)
    {
        string strFile = Path.Combine(m_strState, strName);
        // A missing state file reads as empty, the same as a file that was never written.
        return File.Exists(strFile) ? File.ReadAllText(strFile) : "";
    }

    private static TcpipSettingObject Static(byte secDns)
    {
        return new TcpipSettingObject
        {
            ipAddressnField0 = 192, ipAddressnField1 = 168, ipAddressnField2 = 1, ipAddressnField3 = 20,
            subnetMasknField0 = 255, subnetMasknField1 = 255, subnetMasknField2 = 255,
            defaultGatewaynField0 = 192, defaultGatewaynField1 = 168, defaultGatewaynField2 = 1, defaultGatewaynField3 = 1,
            priDNSAddressnField0 = 8, priDNSAddressnField1 = 8, priDNSAddressnField2 = 8, priDNSAddressnField3 = 8,
            secDNSAddressnField0 = secDns, secDNSAddressnField1 = secDns, secDNSAddressnField2 = secDns, secDNSAddressnField3 = secDns,
        };
    }

    [Fact]
    public void ServiceStartedLikeMonoServiceAnswersIpcClientAndStops()
    {
        // Two phonebook entries, of which only Office VPN is renamed below.
        File.WriteAllText(Path.Combine(m_strState, "rasphone.pbk"), "Office VPN\nHotel\n");
        string strBat = Path.Combine(m_strDir, "lan.bat");
        eNetServiceWinService service = new eNetServiceWinService();
        // OnStart and OnStop are protected on ServiceBase; invoking them by reflection on the
        // instance dispatches to the service's overrides.
        MethodInfo onStart = typeof(ServiceBase).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic);
        MethodInfo onStop = typeof(ServiceBase).GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic);
        onStart.Invoke(service, new object[] { new string[0] });
        IpcClientChannel client = new IpcClientChannel();
        ChannelServices.RegisterChannel(client, false);
        bool bStopped = false;
        try
        {
            eNetServiceRemotingInterface remote = (eNetServiceRemotingInterface)Activator.GetObject(typeof(eNetServiceRemotingInterface), "ipc://eNetService/eNetServiceRemoting");

            TcpipSettingObject lan = Static(1);
            Assert.True(remote.ApplyTcpipSettings(ref lan, "{LAN-1}", strBat, false));
            // With DHCP on, the address line becomes source=dhcp, but the static DNS lines are
            // still sent.
            lan.bDHCPEnabled = true;
            Assert.True(remote.ApplyTcpipSettings(ref lan, "{LAN-1}", strBat, false));
            // SetDHCPMode switches both address and DNS to dhcp, as the two {LAN-2} lines show.
            Assert.True(remote.SetDHCPMode("{LAN-2}", strBat));
            Assert.True(remote.SetFirewallStatus(true));
            Assert.True(remote.SetFirewallStatus(false));
            // netsh.log gathers every command in call order, each line ended by a newline, hence
            // the trailing empty string in the join.
            Assert.Equal(string.Join("\n", new[] {
                "interface ip set address name=\"{LAN-1}\" source=static addr=192.168.1.20 mask=255.255.255.0 gateway=192.168.1.1 gwmetric=1",
                "interface ip set dns name=\"{LAN-1}\" source=static addr=8.8.8.8 register=primary",
                "interface ip add dns name=\"{LAN-1}\" addr=1.1.1.1 index=2",
                "interface ip set address name=\"{LAN-1}\" source=dhcp",
                "interface ip set dns name=\"{LAN-1}\" source=static addr=8.8.8.8 register=primary",
                "interface ip add dns name=\"{LAN-1}\" addr=1.1.1.1 index=2",
                "interface ip set address name=\"{LAN-2}\" source=dhcp",
                "interface ip set dns name=\"{LAN-2}\" source=dhcp",
                "firewall set opmode mode=ENABLE",
                "firewall set opmode mode=DISABLE", "" }), State("netsh.log"));

            Assert.True(remote.AddSharedFolder("Docs", "/srv/docs"));
            // shares holds one tab-separated name and path per line; removing the only one leaves
            // the file empty.
            Assert.Equal("Docs\t/srv/docs\n", State("shares"));
            Assert.True(remote.RemoveSharedFolder("Docs", "/srv/docs"));
            Assert.Equal("", State("shares"));

            Assert.True(remote.RenameRasConnection("Office VPN", "Home VPN"));
            // Office VPN no longer exists after the first rename, so the second fails and the file
            // keeps its two entries.
            Assert.False(remote.RenameRasConnection("Office VPN", "Other"));
            Assert.Equal("Home VPN\nHotel\n", State("rasphone.pbk"));

            // A real child process lets the test see that KillProcess, which returns nonzero here,
            // ends it within five seconds.
            Process sleeper = Process.Start("sleep", "30");
            Assert.NotEqual(0, remote.KillProcess((uint)sleeper.Id));
            Assert.True(sleeper.WaitForExit(5000));

            Assert.True(remote.CheckShareService());
            Assert.NotEqual(0, remote.setGlobalEvent());
            Assert.False(remote.InitWMI());
            Assert.True(remote.TurnOnHwRadio());
            // TurnOnHwRadio records the radio state as "on" in the wlan_radio file.
            Assert.Equal("on", State("wlan_radio").Trim());

            onStop.Invoke(service, null);
            // The flag keeps the finally block from calling OnStop a second time.
            bStopped = true;
            // The channel closes: calls fail (a connection still open may take a moment to drop).
            Assert.True(System.Threading.SpinWait.SpinUntil(() =>
            {
                try { remote.CheckShareService(); return false; } catch (Exception) { return true; }
            }, 5000));
        }
        finally
        {
            if (!bStopped)
            {
                onStop.Invoke(service, null);
            }
            // Channel registration is process-wide, so the client channel is removed even when an
            // assertion fails.
            ChannelServices.UnregisterChannel(client);
        }
        string strLog = File.ReadAllText(m_strDir + @"\Logs\eNet_Service.log");
        foreach (string strLine in new[] { "Enter eNetServiceWinService() constructor", "Exit eNetServiceWinService() constructor", "Enter OnStart()", "Exit OnStart()", "Enter OnStop()", "Exit OnStop()" })
        {
            // Each entry follows a bracketed prefix, so only the text from "] Service: " onward is
            // matched.
            Assert.Contains("] Service: " + strLine, strLog);
        }

        // A log line that can't be written (its folder lies under a file) leaves the log to the next writer.
        Registry.LocalMachine.CreateSubKey(FrameworkKey).SetValue("BaseFolder", strBat + "/Base");
        Assert.ThrowsAny<IOException>(() => eNetServiceWinService.WriteLog("lost"));
        Registry.LocalMachine.CreateSubKey(FrameworkKey).SetValue("BaseFolder", m_strDir);
        // The write runs on a background thread with a three-second join, so a write that never
        // returns fails the assertion instead of hanging the run.
        Thread writer = new Thread(() => eNetServiceWinService.WriteLog("kept")) { IsBackground = true };
        writer.Start();
        Assert.True(writer.Join(3000));
    }

    [Fact]
    public void ApplyTcpipSettingsWritesTheDnsTheProfileAsksFor()
    {
        string strBat = Path.Combine(m_strDir, "lan.bat");
        eNetServiceRemoting remote = new eNetServiceRemoting();
        TcpipSettingObject lan = Static(0);
        Assert.True(remote.ApplyTcpipSettings(ref lan, "{LAN-1}", strBat, false));
        Assert.Equal("interface ip set address name=\"{LAN-1}\" source=static addr=192.168.1.20 mask=255.255.255.0 gateway=192.168.1.1 gwmetric=1\r\n"
            + "interface ip set dns name=\"{LAN-1}\" source=static addr=8.8.8.8 register=primary\r\n", File.ReadAllText(strBat));
        lan.bAutoDNS = true;
        Assert.True(remote.ApplyTcpipSettings(ref lan, "{LAN-1}", strBat, true));
        // With bAutoDNS set, the DNS line after the address line becomes source=dhcp instead of
        // the static 8.8.8.8.
        Assert.EndsWith("gwmetric=1\r\ninterface ip set dns name=\"{LAN-1}\" source=dhcp\r\n", File.ReadAllText(strBat));
    }

    [Fact]
    public void CheckShareServiceFailsWhenTheServerServiceIsStopped()
    {
        // Marks the server service as stopped; in the first test, with no such file,
        // CheckShareService returned true.
        File.WriteAllText(Path.Combine(m_strState, "lanmanserver"), "stopped\n");
        Assert.False(new eNetServiceRemoting().CheckShareService());
    }
}
