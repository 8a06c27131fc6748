/*
 * Runs the tray application end to end against the registry and a temporary folder whose files the
 * process's calls and commands read and write. The constructor overwrites five registry values,
 * and Dispose restores them and removes the folder and any backslash-named files beside it.
 * RunTray starts the eNet service in-process, builds the model and tray form as Main does, waits
 * for the first WLAN scan, runs a test's flow, then exits and stops the service. Flows send notify
 * messages to the form's window and poll with Until for icon, tip and balloon changes or written
 * files.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Alririo.eNet;
using eNetServiceInterface;
using enm_pvl_alririo;
using Microsoft.Win32;
using PfMgr;
using ProfileSwitch;
using Xunit;
using static ProfileSwitch.ENM_Notify;
using static TRAY_ICON_STAS;
using static SEARCH_POLICY;

public unsafe class TrayTests : IDisposable
{
    private const string KEY_ROOT = "software\\Alririo\\Empowering Technology 2.5";
    private readonly string m_szDir;
    /// <summary>
    /// One saved value for each index of s_szKeys and s_szValues; null means the value was absent,
    /// and Dispose then deletes it.
    /// </summary>
    private readonly object[] m_oldValues = new object[5];
    /// <summary>
    /// Indexes 0, 3 and 4 share one path; Key opens index 0 under HKLM and indexes 3 and 4 under
    /// HKCU.
    /// </summary>
    private static readonly string[] s_szKeys = { KEY_ROOT + "\\Framework\\Plugins\\eNet", KEY_ROOT + "\\Framework", KEY_ROOT + "\\Log\\eNet", KEY_ROOT + "\\Framework\\Plugins\\eNet", KEY_ROOT + "\\Framework\\Plugins\\eNet" };
    private static readonly string[] s_szValues = { "InstallPath", "BaseFolder", "Tray", "AutoSwitch", "AutoAssociation" };

    // HKLM InstallPath, BaseFolder, Tray; HKCU AutoSwitch, AutoAssociation.
    private static RegistryKey Key(int i)
    {
        return (i < 3 ? Registry.LocalMachine : Registry.CurrentUser).CreateSubKey(s_szKeys[i]);
    }

    // m_szDir is the install folder (with the language file), the base folder and the stand-ins' folder.
    public TrayTests()
    {
        m_szDir = Path.Combine(Path.GetTempPath(), "tray-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_szDir);
        Environment.SetEnvironmentVariable("WIN32_STUB_DIR", m_szDir);
        // One network per line: the name, the signal, then an optional word secured or open.
        File.WriteAllText(Path.Combine(m_szDir, "wlan_networks"), "Home 80 secured\n");
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eNetLanguage.xml"), Path.Combine(m_szDir, "eNetLanguage.xml"));
        // AutoSwitch and AutoAssociation start at 0; only the Auto test sets them to 1, and it
        // sees a switch and a join at start.
        object[] values = { m_szDir, m_szDir, 1, 0, 0 };
        for (int i = 0; i < 5; i++)
        {
            using (RegistryKey key = Key(i))
            {
                m_oldValues[i] = key.GetValue(s_szValues[i]);
                key.SetValue(s_szValues[i], values[i]);
            }
        }
    }

    public void Dispose()
    {
        for (int i = 0; i < 5; i++)
        {
            using (RegistryKey key = Key(i))
            {
                // Absent values are deleted again; passing false stops DeleteValue from throwing
                // when a value is already gone.
                if (m_oldValues[i] != null)
                    key.SetValue(s_szValues[i], m_oldValues[i]);
                else
                    key.DeleteValue(s_szValues[i], false);
            }
        }
        GeneralFunction.GetDebug();
        // Without MONO_IOMAP the code's backslash paths are files and folders beside m_szDir.
        foreach (string szFile in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(m_szDir) + "\\*"))
            File.Delete(szFile);
        // When backslashes act as separators, the logs form a real Logs folder, which is removed
        // before m_szDir itself.
        if (Directory.Exists(m_szDir + "\\Logs"))
            Directory.Delete(m_szDir + "\\Logs", true);
        Directory.Delete(m_szDir, true);
    }

    private static T Field<T>(Type type, object obj, string name)
    {
        // GetField finds private fields only on the declaring type, not on its base classes, so
        // callers pass the class that declares the field. An unknown name gives null, and GetValue
        // then throws.
        return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
    }

    [Fact]
    public void Run_StartsTheModelThreadsIdleAndTheTip_ExitEndsThem()
    {
        // As Main joins it, with the service proxy pointing at no service (it connects lazily).
        GeneralFunction.GetDebug();
        // The wiring goes both ways: the tray gets the model, and the model gets the tray as its
        // command dispatcher and its window handle for notices.
        Model model = new Model();
        // The channel gets a unique name because registering a name already in use in the process
        // throws, and other tests run in the same process.
        ChannelServices.RegisterChannel(new IpcClientChannel("tray-test-" + Guid.NewGuid().ToString("N"), new BinaryClientFormatterSinkProvider()), false);
        eNetServiceRemotingInterface service = (eNetServiceRemotingInterface)Activator.GetObject(typeof(eNetServiceRemotingInterface), "ipc://eNetTrayTestNoService/eNetServiceRemoting");
        CTrayAppObj tray = new CTrayAppObj("eNMTray", null, model, service);
        model.SetTargetCmdDispatcher(tray);
        HWND__* hWnd = (HWND__*)tray.Handle.ToPointer();
        model.SetMainUIHandle(hWnd);
        Assert.Equal(0, tray.Run());

        // Running(0) waits for neither thread, so 2 means both the scan and internet-watching
        // threads are alive.
        Assert.Equal(2, model.Running(0));
        Assert.Equal(eNM_STATE.eNMTRAY_OP_WAIT, model.m_pSM.GetCurrentState());
        Assert.Equal("Idle State", model.m_pSM.GetStateMessage());
        NotifyIcon icon = Field<NotifyIcon>(typeof(eNMTray.Form4TrayIcon), tray, "m_NotifyIcon");
        Assert.Equal("Alririo eNet Management - eNMTray", icon.Text);
        // Without MONO_IOMAP the log's backslash path is a file beside m_szDir.
        string szLog = m_szDir + "\\Logs\\eNet_Tray(" + Environment.UserName + ").log";
        // Whichever path form exists is read, so the check works with or without MONO_IOMAP.
        szLog = File.ReadAllText(File.Exists(szLog) ? szLog : Path.Combine(m_szDir, "Logs", "eNet_Tray(" + Environment.UserName + ").log"));
        Assert.Contains("Start _WlanScanProc()", szLog);
        Assert.Contains("Start _InternetWatchingProc()", szLog);
        // Run leaves exactly one line in wts_registrations, and disposing the tray and model below
        // leaves none.
        Assert.Single(File.ReadAllLines(Path.Combine(m_szDir, "wts_registrations")));
        // Windows shows the menu before the first mouse-up: its first opening builds the items.
        ToolStripDropDown menu = Field<ToolStripDropDown>(typeof(eNMTray.Form4TrayIcon), tray, "m_eNMTrayMenu");
        menu.Show();
        // Only the count of items built by the first showing is checked, not what they are.
        Assert.Equal(7, menu.Items.Count);
        menu.Close();

        // The form knows only the model's notices.
        _ENM_MSG msg;
        msg.nParam = 0;
        msg.dwMsgCode = _ENM_MSG.ENM_CMD_EXIT;
        Assert.Equal(-1, model.m_pTargetCmdDispatcherObj.Dispatch(&msg));

        // The menu's Exit notice, sent to the form's own window, stops the model's threads.
        Module1.SendMessageW(hWnd, (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_N_Exit, 0L);
        // Running(3000) joins each thread for up to 3 s; 0 means both ended after the Exit notice.
        Assert.Equal(0, model.Running(3000));
        Assert.Equal(eNM_STATE.eNMTRAY_OP_EXIT, model.m_pSM.GetCurrentState());
        tray.Dispose();
        model.Dispose();
        Assert.Empty(File.ReadAllLines(Path.Combine(m_szDir, "wts_registrations")));

        // A log line that can't be written (its folder lies under a file) leaves the log to the next writer.
        File.WriteAllText(In("file"), "");
        using (RegistryKey key = Key(1))
            key.SetValue("BaseFolder", In("file") + "/Base");
        Assert.ThrowsAny<IOException>(() => GeneralFunction.writeLog("lost"));
        using (RegistryKey key = Key(1))
            key.SetValue("BaseFolder", m_szDir);
        // The join succeeding within 3 s shows that the failed write left nothing that blocks a
        // later writer on another thread.
        Thread writer = new Thread(() => GeneralFunction.writeLog("kept")) { IsBackground = true };
        writer.Start();
        Assert.True(writer.Join(3000));
    }

    private static void Send(CTrayAppObj tray, ENM_Notify code)
    {
        // SendMessageW is synchronous, so the form's handler has run when it returns; work the
        // handler hands to other threads still needs Until.
        Module1.SendMessageW((HWND__*)tray.Handle.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)code, 0L);
    }

    // The form shows the model's notices on its own thread: the test thread pumps them.
    private static void Until(Func<bool> cond)
    {
        // Up to 500 tries 20 ms apart, about 10 s, with pending messages pumped on each try; the
        // final assertion fails the test if the condition never held.
        for (int i = 0; i < 500 && !cond(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        Assert.True(cond());
    }

    private string In(string szName)
    {
        return Path.Combine(m_szDir, szName);
    }

    private string State(string szName)
    {
        return File.ReadAllText(In(szName));
    }

    // A model whose LAN adapter can be made to name no adapter, as if its cable were out.
    private class Model : CTrayAppModelObj
    {
        public void Unplug()
        {
            m_szLanAdapterName[0] = '-';
        }

        // How many of the scan and internet watching threads still run after nWait ms.
        public int Running(int nWait)
        {
            // Both Joins run even when the first times out, so a call can wait up to twice nWait:
            // Running(3000) may take 6 s when both threads are stuck.
            return (m_tWlanScanProc.Join(nWait) ? 0 : 1) + (m_tInternetWatchingProc.Join(nWait) ? 0 : 1);
        }

        public void LanLinkUp()
        {
            // Raises the LAN link-up change directly, with the same connection type constant the
            // media status watcher uses.
            OnMediaStatusChanged(CMediaStatusWatcher.CONN_TYPE_LAN, true);
        }

        public bool Scanned()
        {
            // RunTray waits until this field is set before running a flow.
            return m_pWlanCache != null;
        }
    }

    // Icons 16 + TRAY_ICON_STAS px wide, the sample profiles and nExtra more at the default gateway of
    // the LAN adapter (the first Ethernet adapter up, as Start picks it); the service in-process as mono-service starts it; the tray built as Main does.
    private void RunTray(int nExtra, string szNetworks, Action<CTrayAppObj, CTrayAppModelObj, NotifyIcon> flow)
    {
        string szBin = AppDomain.CurrentDomain.BaseDirectory;
        string[] szIcons = { "eNM", "connected", "eNM_d", "disable", "connecting_1", "connecting_2" };
        // The sizes 16 to 21 px tell the six icons apart, so a test reads which one is shown from
        // Icon.Width: index i is 16 + i px, which makes connecting_1 20 px and connecting_2 21 px.
        for (int i = 0; i < szIcons.Length; i++)
            using (FileStream fs = File.Create(m_szDir + "\\res\\" + szIcons[i] + ".ico"))
                Icon.FromHandle(new Bitmap(16 + i, 16 + i).GetHicon()).Save(fs);
        XmlDocument xml = new XmlDocument();
        xml.Load(Path.Combine(szBin, "eNetProfile.xml"));
        // Takes the first IPv4 gateway of an Ethernet adapter that is up; First throws if there is
        // none, which fails the test.
        byte[] gateway = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet && n.OperationalStatus == OperationalStatus.Up).SelectMany(n => n.GetIPProperties().GatewayAddresses).Select(g => g.Address.GetAddressBytes()).First(a => a.Length == 4);
        // Each extra profile is a clone of the last one, renamed P3, P4 and so on, and given this
        // gateway's four octets, so the location search matches them.
        for (int i = 3; i < 3 + nExtra; i++)
        {
            XmlNode pf = xml.DocumentElement.AppendChild(xml.DocumentElement.LastChild.CloneNode(true));
            pf["Name"].InnerText = "P" + i;
            for (int n = 0; n < 4; n++)
                pf["LANSetting"]["GatewayIPAddr"]["nField" + n].InnerText = gateway[n].ToString();
        }
        xml.Save(In("plain.xml"));
        new global::eNet.PfMgrAPI().Encode(In("plain.xml"), m_szDir + "\\eNetProfile.dat");
        File.WriteAllText(In("wlan_networks"), szNetworks);
        // Walks up parent folders from the output folder until one holds stubs/bin/netsh.
        while (!File.Exists(Path.Combine(szBin, "stubs/bin/netsh")))
            szBin = Path.GetDirectoryName(szBin.TrimEnd('/'));
        // m_szDir comes first, so a test can put its own netsh there ahead of the one in
        // stubs/bin, as the Stop test does.
        Environment.SetEnvironmentVariable("PATH", m_szDir + ":" + Path.Combine(szBin, "stubs/bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
        GeneralFunction.GetDebug();
        // Statics outlive each test, and the Stop test leaves this flag set.
        CTrayAppObj._bUserStopFlag = false;
        ServiceBase service = new eNetService.eNetServiceWinService();
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        // OnStart and OnStop are protected, so reflection calls them; OnStop runs in finally, so
        // the service also stops when a flow fails.
        typeof(ServiceBase).GetMethod("OnStart", flags).Invoke(service, new object[] { new string[0] });
        try
        {
            CTrayAppModelObj model = new Model();
            CTrayAppObj tray = new CTrayAppObj("eNMTray", null, model, (eNetServiceRemotingInterface)Activator.GetObject(typeof(eNetServiceRemotingInterface), "ipc://eNetService/eNetServiceRemoting"));
            model.SetTargetCmdDispatcher(tray);
            model.SetMainUIHandle((HWND__*)tray.Handle.ToPointer());
            tray.Run();
            // Builds the menu items here, as the first opening of the menu would.
            tray.InitializeMenuItems();
            // Waiting for the first scan lets the network items list what wlan_networks holds.
            Until(((Model)model).Scanned);
            flow(tray, model, Field<NotifyIcon>(typeof(eNMTray.Form4TrayIcon), tray, "m_NotifyIcon"));
            // The Exit notice ends the worker threads before the tray and model are disposed.
            Send(tray, ENM_N_Exit);
            tray.Dispose();
            model.Dispose();
        }
        finally
        {
            typeof(ServiceBase).GetMethod("OnStop", flags).Invoke(service, null);
        }
    }

    // The texts of the menu items shown, null for a hidden one.
    private static string[] Items(CTrayAppObj tray, string szPrefix, int nCount)
    {
        // Reads the fields szPrefix1 through szPrefix plus nCount; an item with nothing to show is
        // not Available and yields null.
        return Enumerable.Range(1, nCount).Select(i => Field<ToolStripMenuItem>(typeof(eNMTray.Form4TrayIcon), tray, szPrefix + i)).Select(item => item.Available ? item.Text : null).ToArray();
    }

    [Fact]
    public void Menu_ListsProfilesAndNetworksUpToTheLimits_ProfilesSwitchThroughTheService()
    {
        // With four extra profiles (P3 to P6) and five networks, P6 and C fall outside the five
        // profile items and four network items.
        RunTray(4, "Home 80 secured\nCafe 50 open\nA 1\nB 1\nC 1\n", (tray, model, icon) =>
        {
            Send(tray, ENM_N_RightMouse);
            // The first right-click lays out the items it just made: each stands below the one before.
            ToolStripItem[] menu = Field<ToolStripDropDown>(typeof(eNMTray.Form4TrayIcon), tray, "m_eNMTrayMenu").Items.Cast<ToolStripItem>().Where(item => item.Available).ToArray();
            // Zip pairs each item with the one just above it, so every pair must not overlap
            // vertically.
            Assert.All(menu.Skip(1).Zip(menu, (item, above) => item.Bounds.Top >= above.Bounds.Bottom), Assert.True);
            Assert.Equal(new[] { "Office", "Home", "P3", "P4", "P5" }, Items(tray, "MenuProfile", 5));
            Assert.Equal(new[] { "Home", "Cafe", "A", "B" }, Items(tray, "MenuWlan", 4));
            Func<bool> idle = () => model.m_pSM.GetCurrentState() == eNM_STATE.eNMTRAY_OP_WAIT;
            // Another controller's end leaves this model's switches their mutex.
            new CPfSwitchController(model).Dispose();
            Send(tray, ENM_N_Profile1);
            // A switch runs off the form's thread, so the test waits for both the tip and the
            // waiting state before starting the next switch.
            Until(() => icon.Text == "Profile: Office" && idle());
            Assert.Equal("Profile Office is now in use.", icon.BalloonTipText);
            Send(tray, ENM_N_Profile2);
            Until(() => icon.Text == "Profile: Home" && idle());
            // netsh.log holds the commands of both switches in order; the regex drops each
            // name="..." part so the text does not depend on the adapter's name.
            Assert.Equal("interface ip set address source=static addr=192.168.10.20 mask=255.255.255.0 gateway=192.168.10.1 gwmetric=1\n"
                + "interface ip set dns source=static addr=192.168.10.1 register=primary\ninterface ip add dns addr=8.8.8.8 index=2\n"
                + "interface ip set address source=dhcp\ninterface ip set dns source=dhcp\n", Regex.Replace(State("netsh.log"), " name=\"[^\"]*\"", ""));

            // No database: the switch fails and says so, Home stays in use; the menu lists no profile.
            File.Delete(m_szDir + "\\eNetProfile.dat");
            Send(tray, ENM_N_Profile1);
            Until(() => icon.BalloonTipText == "Switching to profile Office failed." && idle());
            Assert.Equal("Profile: Home", icon.Text);
            Send(tray, ENM_N_RightMouse);
            // new string[5] is five nulls, so every profile item is hidden.
            Assert.Equal(new string[5], Items(tray, "MenuProfile", 5));
        });
    }

    [Fact]
    public void Wlan_JoinsTheChosenNetworkShowsItsSignalAndTheScanDropsAGoneOne_IconFollowsTheConnection_MoreAndOpenUiGoToWindows()
    {
        RunTray(0, "Home 80 secured\nCafe 50 open\n", (tray, model, icon) =>
        {
            Send(tray, ENM_N_RightMouse);
            // Only two networks were scanned, so the last two network items are hidden.
            Assert.Equal(new[] { "Home", "Cafe", null, null }, Items(tray, "MenuWlan", 4));
            Send(tray, ENM_N_Wlan2);
            Until(() => icon.Text == "Connected to Cafe\nSignal: Low\nQuality: OK");
            Assert.Equal("Cafe\n", State("wlan_connected"));
            // The width is 16 plus the state value, so it names the icon file in use.
            Assert.Equal(16 + (int)eICON_STAS_CONNECTED, icon.Icon.Width);
            // Out of range since the menu showed it: the icon turns OFF and the balloon says so.
            File.WriteAllText(In("wlan_networks"), "Cafe 50 open\n");
            Send(tray, ENM_N_Wlan1);
            Until(() => icon.BalloonTipText == "Could not connect to Home.");
            Assert.Equal(16 + (int)eICON_STAS_OFF, icon.Icon.Width);
            // Right-clicks until the menu reflects a scan without Home; the list changes only
            // after the scan thread runs again.
            Until(() => { Send(tray, ENM_N_RightMouse); return Items(tray, "MenuWlan", 4)[0] == "Cafe"; });
            Assert.Equal(new[] { "Cafe", null, null, null }, Items(tray, "MenuWlan", 4));

            // With no LAN, the connection is the network joined: the icon follows it with a balloon.
            ((Model)model).Unplug();
            File.WriteAllText(In("wlan_networks"), "Home 80 secured\n");
            // With Cafe gone from the scan and no LAN, the watcher reports the loss: the default
            // tip, the OFF icon and a balloon.
            Until(() => icon.BalloonTipText == "Disconnected from the Internet." && icon.Text == CTrayAppModelObj.DEFAULT_TIP && icon.Icon.Width == 16 + (int)eICON_STAS_OFF);
            File.WriteAllText(In("wlan_networks"), "Cafe 90 open\n");
            // At signal 90 Cafe reads Excellent and Very excellent, where 50 read Low and OK.
            Until(() => icon.BalloonTipText == "Connected to the Internet." && icon.Icon.Width == 16 + (int)eICON_STAS_ON && icon.Text == "Connected to Cafe\nSignal: Excellent\nQuality: Very excellent");

            Send(tray, ENM_N_WlanMore);
            // rundll32.log appears only after the handler has returned, hence Until.
            Until(() => File.Exists(In("rundll32.log")) && State("rundll32.log") == "van.dll,RunVAN\n");
            Send(tray, ENM_N_UI);
            Assert.Equal("FindWindow (null)|Alririo Empowering Technology\n", State("user32.log"));
        });
    }

    [Fact]
    public void Stop_EndsARunningSwitch_DisableShowsItAndStopsTheWatchers()
    {
        RunTray(0, "", (tray, model, icon) =>
        {
            // A netsh that takes a while, as while DHCP answers.
            File.WriteAllText(In("netsh"), "#!/bin/sh\nsleep 3\n" + Environment.GetEnvironmentVariable("PATH").Split(':')[1] + "/netsh \"$@\"\n");
            // WaitForExit ensures the script is executable before the switch starts.
            System.Diagnostics.Process.Start("chmod", "+x " + In("netsh")).WaitForExit();
            Send(tray, ENM_N_RightMouse);
            Send(tray, ENM_N_Profile1);
            Until(() => icon.Text == "Switching to profile Office...");
            // While it runs the icon blinks between connecting_1.ico and connecting_2.ico.
            Until(() => icon.Icon.Width == 20);
            Until(() => icon.Icon.Width == 21);
            Send(tray, ENM_N_Stop);
            Until(() => icon.BalloonTipText == "Switching to profile Office was stopped.");
            // Stopping sets the static stop flag and leaves the model with no current profile
            // name.
            Assert.True(CTrayAppObj._bUserStopFlag && model.m_szCurrentPfName == null);

            Send(tray, ENM_N_Disable);
            // Checked without Until: Disable changes the icon within the synchronous send, and
            // both watcher threads end within 3 s.
            Assert.Equal(16 + (int)eICON_STAS_DISABLE, icon.Icon.Width);
            Assert.Equal(0, ((Model)model).Running(3000));
            Assert.Equal(eNM_STATE.eNMTRAY_OP_STOP, model.m_pSM.GetCurrentState());
            // The already-started script still ends its sleep and runs netsh, which writes
            // netsh.log.
            Until(() => File.Exists(In("netsh.log")));
        });
    }

    [Fact]
    public void Auto_AtStartSwitchesToTheFirstProfileAtThisGatewayAndJoinsTheStrongestOpenNetwork_SearchAllFirstOrStopped()
    {
        // Key(3) opens the HKCU key that holds both values, and they must be set before the tray
        // starts.
        using (RegistryKey key = Key(3))
        {
            key.SetValue("AutoSwitch", 1);
            key.SetValue("AutoAssociation", 1);
        }
        // Among the open networks Free is strongest (70, against Bar 60 and Cafe 50); Home, at 80,
        // is secured and so is not joined.
        RunTray(2, "Home 80 secured\nCafe 50 open\nFree 70 open\nBar 60 open\n", (tray, model, icon) =>
        {
            // The stand-in writes its file in two steps: wait for the whole name.
            Until(() => File.Exists(In("wlan_connected")) && State("wlan_connected") == "Free\n" && model.m_szCurrentPfName != null);
            // P3 is the first profile whose gateway matches this machine's.
            Assert.Equal("P3", new string(model.m_szCurrentPfName));
            Assert.EndsWith("source=dhcp\n", State("netsh.log"));
            // The LAN link coming up searches again and switches back to the profile at this gateway.
            Send(tray, ENM_N_RightMouse);
            Send(tray, ENM_N_Profile1);
            Until(() => icon.BalloonTipText == "Profile Office is now in use.");
            ((Model)model).LanLinkUp();
            Until(() => icon.BalloonTipText == "Profile P3 is now in use.");

            CLocationIdentifier search = Field<CLocationIdentifier>(typeof(CTrayAppModelObj), model, "m_pLocationIdentifier");
            ArrayList pfs = new ArrayList();
            Func<SEARCH_POLICY, string> find = policy =>
            {
                // Waits up to 5 s on the handle that StartSearchPf returns. GetMatchedPfs replaces
                // the list's contents, since the second call gives P3 alone, not P3,P4,P3.
                Module1.WaitForSingleObject(search.StartSearchPf(policy).ToPointer(), 5000);
                search.GetMatchedPfs(pfs);
                return string.Join(",", pfs.ToArray());
            };
            // Searching all gives both profiles at this gateway; the suitable search gives only
            // P3.
            Assert.Equal("P3,P4", find(POLICY_SEARCH_ALL));
            Assert.Equal("P3", find(POLICY_SEARCH_SUITABLE));
            // With the search's stop event already set, the next search matches nothing.
            Module1.SetEvent(Field<IntPtr>(typeof(CLocationIdentifier), search, "m_hPfSearchStopEvt").ToPointer());
            Assert.Equal("", find(POLICY_SEARCH_ALL));
        });
    }

    [Fact]
    public void MessageBox_ShowsTheButtonsItIsAskedForAndReportsWhetherOkWasPressed()
    {
        Func<int, int, string, bool> press = (nMode, nLabelMode, szButton) =>
        {
            // A WinForms timer ticks on this thread's message loop, which the modal dialog keeps
            // running, so the timer can click a button while _MessageBox blocks.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dlg = Application.OpenForms.OfType<FrmMessage>().FirstOrDefault();
                if (dlg != null)
                {
                    timer.Stop();
                    Assert.Equal("Caption", dlg.Text);
                    // Exactly one visible button must carry the label; under LABEL_YES_NO the OK
                    // button reads Yes, so pressing it returns true.
                    dlg.Controls.OfType<Button>().Single(b => b.Visible && b.Text == szButton).PerformClick();
                }
            };
            timer.Start();
            bool bOK = CTrayAppObj._MessageBox(nMode, "Caption", "Message", nLabelMode);
            timer.Dispose();
            return bOK;
        };
        Assert.True(press(FrmMessage.MODE_OK_CANCEL, FrmMessage.LABEL_YES_NO, "Yes"));
        Assert.False(press(FrmMessage.MODE_OK_CANCEL, FrmMessage.LABEL_OK_CANCEL, "Cancel"));
        // In the single-button mode, pressing OK also returns true.
        Assert.True(press(FrmMessage.MODE_OK, FrmMessage.LABEL_OK_CANCEL, "OK"));
    }

    [Fact]
    public void LoadMultiStr_CopiesTheTextCutToTheBuffer_ZeroForAnUnknownId()
    {
        // Texts come from the language file copied into m_szDir.
        CMultiLanguage lang = new CMultiLanguage(m_szDir);
        char* buf = stackalloc char[32];
        // Returns the number of chars copied, and new string reading exactly Good shows that a
        // terminator follows.
        Assert.Equal(4, lang.LoadMultiStr(0x57, buf, 32));
        Assert.Equal("Good", new string(buf));
        // A 4-char buffer holds 3 chars plus the terminator, so text id 95 is cut to Exc.
        Assert.Equal(3, lang.LoadMultiStr(95, buf, 4));
        Assert.Equal("Exc", new string(buf));
        buf[0] = 'x';
        // An unknown id returns 0 and leaves the buffer untouched.
        Assert.Equal(0, lang.LoadMultiStr(91, buf, 32));
        Assert.Equal('x', buf[0]);
    }

    [Fact]
    public void StateMachine_TakesEachRequestedStateOnItsThread()
    {
        CeNMStateMachine sm = new CeNMStateMachine();
        // ChangeState returns true once the machine's thread has taken the state, so the message
        // and state read right after show the new state.
        sm.Start();
        Assert.True(sm.ChangeState(eNM_STATE.eNMTRAY_OP_PF_SEARCH));
        Assert.Equal("Pf search State", sm.GetStateMessage());
        Assert.True(sm.ChangeState(eNM_STATE.eNMTRAY_OP_EXIT));
        Assert.Equal(eNM_STATE.eNMTRAY_OP_EXIT, sm.GetCurrentState());
        sm.Dispose();
    }
}
