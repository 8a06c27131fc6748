// Example host for MainControl (not the framework's host program): loads the language file with
// CMultiLang (from the registry's InstallPath) and shows MainControl in a window of its own;
// closing the window ends the example.
using System;
using System.Windows.Forms;

namespace eNet
{
    internal static class MainControlExample
    {
        [STAThread]
        private static void Main()
        {
            CMultiLang MultiLangObj = new CMultiLang();

            Form formHost = new Form();
            formHost.Text = "eNet";
            formHost.FormBorderStyle = FormBorderStyle.FixedSingle;
            formHost.MaximizeBox = false;

            // The plug-in is handed the window that hosts it; no widget runs beside it here.
            MainControl mainControl = new MainControl(MultiLangObj, formHost.Handle, false);
            formHost.ClientSize = mainControl.Size;
            formHost.Controls.Add(mainControl);

            Application.Run(formHost);
        }
    }
}
