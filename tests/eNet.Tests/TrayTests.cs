using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using Alririo.eNet;
using eNetServiceInterface;
using enm_pvl_alririo;
using Microsoft.Win32;
using PfMgr;
using ProfileSwitch;
using Xunit;

public unsafe class TrayTests : IDisposable
{
    private const string KEY_ROOT = "software\\Alririo\\Empowering Technology 2.5";
    private readonly string m_szDir;
    private readonly object[] m_oldValues = new object[3];
    private static readonly string[] s_szKeys = { KEY_ROOT + "\\Framework\\Plugins\\eNet", KEY_ROOT + "\\Framework", KEY_ROOT + "\\Log\\eNet" };
    private static readonly string[] s_szValues = { "InstallPath", "BaseFolder", "Tray" };

    // The install folder is the test output: it holds res\*.ico and eNetLanguage.xml like the tray's.
    public TrayTests()
    {
        m_szDir = Path.Combine(Path.GetTempPath(), "tray-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_szDir);
        Environment.SetEnvironmentVariable("WIN32_STUB_DIR", m_szDir);
        File.WriteAllText(Path.Combine(m_szDir, "wlan_networks"), "Home 80 secured\n");
        object[] values = { AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'), m_szDir, 1 };
        for (int i = 0; i < 3; i++)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(s_szKeys[i]))
            {
                m_oldValues[i] = key.GetValue(s_szValues[i]);
                key.SetValue(s_szValues[i], values[i]);
            }
        }
    }

    public void Dispose()
    {
        for (int i = 0; i < 3; i++)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(s_szKeys[i]))
            {
                if (m_oldValues[i] != null)
                    key.SetValue(s_szValues[i], m_oldValues[i]);
                else
                    key.DeleteValue(s_szValues[i], false);
            }
        }
        GeneralFunction.GetDebug();
        File.Delete(m_szDir + "\\Logs\\eNet_Tray(" + Environment.UserName + ").log");
        if (Directory.Exists(m_szDir + "\\Logs"))
            Directory.Delete(m_szDir + "\\Logs", true);
        Directory.Delete(m_szDir, true);
    }

    private static T Field<T>(Type type, object obj, string name)
    {
        return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
    }

    [Fact]
    public void Run_StartsTheModelThreadsIdleAndTheTip_ExitEndsThem()
    {
        // As Main joins it, with the service proxy pointing at no service (it connects lazily).
        GeneralFunction.GetDebug();
        CTrayAppModelObj model = new CTrayAppModelObj();
        ChannelServices.RegisterChannel(new IpcClientChannel("tray-test-" + Guid.NewGuid().ToString("N"), new BinaryClientFormatterSinkProvider()), false);
        eNetServiceRemotingInterface service = (eNetServiceRemotingInterface)Activator.GetObject(typeof(eNetServiceRemotingInterface), "ipc://eNetTrayTestNoService/eNetServiceRemoting");
        CTrayAppObj tray = new CTrayAppObj("eNMTray", null, model, service);
        model.SetTargetCmdDispatcher(tray);
        HWND__* hWnd = (HWND__*)tray.Handle.ToPointer();
        model.SetMainUIHandle(hWnd);
        Assert.Equal(0, tray.Run());

        Thread scan = Field<Thread>(typeof(CTrayAppModelObj), model, "m_tWlanScanProc");
        Thread internet = Field<Thread>(typeof(CTrayAppModelObj), model, "m_tInternetWatchingProc");
        Assert.True(scan.IsAlive);
        Assert.True(internet.IsAlive);
        Assert.Equal(eNM_STATE.eNMTRAY_OP_WAIT, model.m_pSM.GetCurrentState());
        Assert.Equal("Idle State", model.m_pSM.GetStateMessage());
        NotifyIcon icon = Field<NotifyIcon>(typeof(eNMTray.Form4TrayIcon), tray, "m_NotifyIcon");
        Assert.Equal("Alririo eNet Management - eNMTray", icon.Text);
        // Without MONO_IOMAP the log's backslash path is a file beside m_szDir.
        string szLog = m_szDir + "\\Logs\\eNet_Tray(" + Environment.UserName + ").log";
        szLog = File.ReadAllText(File.Exists(szLog) ? szLog : Path.Combine(m_szDir, "Logs", "eNet_Tray(" + Environment.UserName + ").log"));
        Assert.Contains("Start _WlanScanProc()", szLog);
        Assert.Contains("Start _InternetWatchingProc()", szLog);
        Assert.Single(File.ReadAllLines(Path.Combine(m_szDir, "wts_registrations")));

        // The model tells the form what to show through the dispatcher it was given.
        _ENM_MSG msg;
        msg.dwMsgCode = _ENM_MSG.ENM_NOTIFY_ICON;
        msg.nParam = (int)TRAY_ICON_STAS.eICON_STAS_NONE;
        fixed (char* szTip = "Profile: Office")
            Assert.Equal(0, model.m_pTargetCmdDispatcherObj.Dispatch(&msg, szTip));
        Assert.Equal("Profile: Office", icon.Text);
        msg.dwMsgCode = _ENM_MSG.ENM_CMD_EXIT;
        Assert.Equal(-1, model.m_pTargetCmdDispatcherObj.Dispatch(&msg));

        // The menu's Exit notice, sent to the form's own window, stops the model's threads.
        Module1.SendMessageW(hWnd, (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Exit, 0L);
        Assert.True(scan.Join(3000));
        Assert.True(internet.Join(3000));
        Assert.Equal(eNM_STATE.eNMTRAY_OP_EXIT, model.m_pSM.GetCurrentState());
        tray.Dispose();
        model.Dispose();
        Assert.Empty(File.ReadAllLines(Path.Combine(m_szDir, "wts_registrations")));
    }

    [Fact]
    public void LoadMultiStr_CopiesTheTextCutToTheBuffer_ZeroForAnUnknownId()
    {
        CMultiLanguage lang = new CMultiLanguage(AppDomain.CurrentDomain.BaseDirectory);
        char* buf = stackalloc char[32];
        Assert.Equal(4, lang.LoadMultiStr(0x57, buf, 32));
        Assert.Equal("Good", new string(buf));
        Assert.Equal(3, lang.LoadMultiStr(95, buf, 4));
        Assert.Equal("Exc", new string(buf));
        buf[0] = 'x';
        Assert.Equal(0, lang.LoadMultiStr(91, buf, 32));
        Assert.Equal('x', buf[0]);
    }

    [Fact]
    public void StateMachine_TakesEachRequestedStateOnItsThread()
    {
        CeNMStateMachine sm = new CeNMStateMachine();
        sm.Start();
        Assert.True(sm.ChangeState(eNM_STATE.eNMTRAY_OP_PF_SEARCH));
        Assert.Equal("Pf search State", sm.GetStateMessage());
        Assert.True(sm.ChangeState(eNM_STATE.eNMTRAY_OP_EXIT));
        // The thread has ended at EXIT: a later request is not taken.
        uint oldTimeout = CeNMStateMachine._StateChangeTimeout;
        CeNMStateMachine._StateChangeTimeout = 300;
        Assert.False(sm.ChangeState(eNM_STATE.eNMTRAY_OP_WAIT));
        CeNMStateMachine._StateChangeTimeout = oldTimeout;
        Assert.Equal(eNM_STATE.eNMTRAY_OP_EXIT, sm.GetCurrentState());
        sm.Dispose();
    }
}
