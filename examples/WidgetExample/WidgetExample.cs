// Example host for eNMWidget (not the framework's host program): shows the widget, sets its state
// to CONNECTING and two seconds later to CONNECTED, sets the signal level and lists a few access
// points. Closing the widget (its X button) ends the example.
using System;
using System.Drawing;
using System.Windows.Forms;
using Alririo.Empowering.Windows.Forms;

namespace eNet
{
    internal static class WidgetExample
    {
        [STAThread]
        private static void Main()
        {
            eNMWidget widget = new eNMWidget();
            widget.Location = new Point(40, 40);
            widget.eNetStatus = eNMWidget.WidgetState.CONNECTING;
            widget.SignalStrength = 4;

            string[] arraySSID = { "Office-WLAN", "Guest", "Lab-Network-2ndFloor" };
            foreach (string strSSID in arraySSID)
            {
                ItemInTransDropDownForm item = new ItemInTransDropDownForm();
                item.m_strItem = strSSID;
                widget.AP.Add(item);
            }

            Timer timerConnected = new Timer();
            timerConnected.Interval = 2000;
            timerConnected.Tick += delegate
            {
                timerConnected.Stop();
                widget.eNetStatus = eNMWidget.WidgetState.CONNECTED;
            };
            timerConnected.Start();

            Application.Run(widget);
        }
    }
}
