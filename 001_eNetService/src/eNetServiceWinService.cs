using System.ComponentModel;
using System.Runtime.Remoting.Channels.Ipc;
using System.ServiceProcess;
using System.Threading;

namespace eNetService
{
    public partial class eNetServiceWinService : ServiceBase
    {
        public static bool _bCheckDebug2;
        public static bool _bWriteLog2;
        public static Mutex _WriteLogMutex2;

        public eNetServiceRemoting myRemote;
        protected IpcChannel m_IpcChan;
        private Container components;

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

        private void InitializeComponent()
        {
            CanPauseAndContinue = true;
            ServiceName = "eNetService";
        }
    }
}
