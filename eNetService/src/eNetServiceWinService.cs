using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace eNetService
{
    public partial class eNetServiceWinService : ServiceBase
    {
        public static bool _bCheckDebug;
        public static bool _bWriteLog;
        public static Mutex _WriteLogMutex;

        public eNetServiceRemoting myRemote;
        protected IpcChannel m_IpcChan;
        private Container components;

        static eNetServiceWinService()
        {
            _WriteLogMutex = new Mutex(false, "MutexForServiceLogFile");
            RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Alririo\Empowering Technology 2.5\Log\eNet");
            try
            {
                _bWriteLog = (0 != (int)oKey.GetValue(@"Service"));
            }
            catch (Exception)
            {
                _bWriteLog = false;
            }
        }

        public static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new eNetServiceWinService() });
        }

        public eNetServiceWinService()
        {
            WriteLog("Service: Enter eNetServiceWinService() constructor");
            InitializeComponent();
            _ = ServiceHandle;
            WriteLog("Service: Exit eNetServiceWinService() constructor");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnStart(string[] args)
        {
            WriteLog("Service: Enter OnStart()");
            myRemote = new eNetServiceRemoting();
            m_IpcChan = new IpcChannel("eNetService");
            ChannelServices.RegisterChannel(m_IpcChan, false);
            RemotingServices.Marshal(myRemote, "eNetServiceRemoting");
            WriteLog("Service: Exit OnStart()");
        }

        protected override void OnStop()
        {
            WriteLog("Service: Enter OnStop()");
            UninitService();
            WriteLog("Service: Exit OnStop()");
        }

        protected override void OnShutdown()
        {
            WriteLog("Service: Enter OnShutdown()");
            UninitService();
            WriteLog("Service: Exit OnShutdown()");
        }

        private void UninitService()
        {
            if (null != myRemote)
            {
                RemotingServices.Disconnect(myRemote);
                myRemote = null;
            }
            if (null != m_IpcChan)
            {
                ChannelServices.UnregisterChannel(m_IpcChan);
                m_IpcChan = null;
            }
        }

        public static void WriteLog(string strMsg)
        {
            if (false == _bWriteLog)
            {
                return;
            }
            _WriteLogMutex.WaitOne();
            try
            {
                DateTime now = DateTime.Now;

                RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"software\Alririo\Empowering Technology 2.5\Framework");
                String szLogPath = (String)oKey.GetValue(@"BaseFolder") + @"\Logs";
                if (false == Directory.Exists(szLogPath))
                {
                    Directory.CreateDirectory(szLogPath);
                }

                String szLogFile = szLogPath + @"\eNet_Service.log";
                File.AppendAllText(szLogFile, @"[" + now.ToString() + @" MS: " + now.Millisecond.ToString() + @"] " + strMsg + Environment.NewLine);
            }
            finally
            {
                _WriteLogMutex.ReleaseMutex();
            }
        }

        private void InitializeComponent()
        {
            CanPauseAndContinue = true;
            ServiceName = "eNetService";
        }
    }
}
