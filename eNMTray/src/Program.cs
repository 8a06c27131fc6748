using Alririo.eNet;
using eNetServiceInterface;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("eNet.Tests")]

namespace eNMTray
{
    internal static class Program
    {
        /// <summary>
        /// Where the service publishes its remoting object.
        /// </summary>
        public const string SERVICE_URL = "ipc://eNetService/eNetServiceRemoting";

        /// <summary>
        /// Builds the tray (model, service proxy and form joined together), starts the model and
        /// runs the message loop until the user exits.
        /// </summary>
        [STAThread]
        private static unsafe void Main()
        {
            GeneralFunction.GetDebug();
            CTrayAppModelObj pModel = new CTrayAppModelObj();
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);
            eNetServiceRemotingInterface pServiceObj = (eNetServiceRemotingInterface)Activator.GetObject(typeof(eNetServiceRemotingInterface), SERVICE_URL);
            HINSTANCE__* hAppInstance = (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(Program).Module).ToPointer();
            CTrayAppObj pTrayApp = new CTrayAppObj("eNMTray", hAppInstance, pModel, pServiceObj);
            pModel.SetTargetCmdDispatcher(pTrayApp);
            pModel.SetMainUIHandle((HWND__*)pTrayApp.Handle.ToPointer());
            pTrayApp.Run();
            Application.Run();
            pTrayApp.Dispose();
            pModel.Dispose();
        }
    }
}
