/*
 * Builds a user control that stacks three panels of the same size at the origin: settings, the
 * main eNet control and a profile manager. Creation order matters: settings comes first because
 * its window handle goes to the eNet control, and the eNet control and its handle go to the
 * profile manager. eNetMSG holds window message numbers offset from WM_USER for tray state, button
 * toggling and liveness replies between the UI and a widget.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using eNet.Resources;


namespace eNet
{
	public class MainControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		public eNetControl eNet;
        public eNetPfManagerControl pfMgr;
        public eNetSettingsControl Settings;

		public MainControl(CMultiLang MultiLangObj, IntPtr hwd_plugin, bool isWidgetAlive)
		{
            Settings = new eNetSettingsControl(MultiLangObj);
			// Reading Settings.Handle makes WinForms create the settings window now, before the
			// control is added to this container, so eNetControl receives a valid handle.
			eNet=new eNetControl(MultiLangObj, hwd_plugin, Settings.Handle, isWidgetAlive);
            pfMgr = new eNetPfManagerControl(MultiLangObj, eNet, eNet.Handle);
			// Layout is held until all three children are set up; ResumeLayout(false) then resumes
			// without forcing an immediate layout pass.
			SuspendLayout();
			this.eNet.BackColor = Color.FromArgb(0xC2, 0xCF, 0xDA);
			this.eNet.Location = new Point(0, 0);
			this.eNet.Name = "eNetControl";
			this.eNet.Size = new Size(497,439);
			this.eNet.TabIndex = 4;
            this.pfMgr.BackColor = Color.FromArgb(0xC2, 0xCF, 0xDA);
            this.pfMgr.Location = new Point(0, 0);
            this.pfMgr.Name = "Profile Manager";
            this.pfMgr.Size = new Size(497,439);
            this.pfMgr.TabIndex = 5;
            this.Settings.BackColor = Color.FromArgb(0xC2, 0xCF, 0xDA);
            this.Settings.Location = new Point(0, 0);
            this.Settings.Name = "Settings";
            this.Settings.Size = new Size(497,439);
            this.Settings.TabIndex = 6;
			// All three children cover the same 497x439 area, so add order sets which one is
			// visible: index 0 is the front of the z-order, which puts eNet on top at first.
			Controls.Add(this.eNet);
            Controls.Add(pfMgr);
            Controls.Add(Settings);
			Name = "MainControl";
			Size = new Size(497,439);
			ResumeLayout(false);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}

 
    public class eNetMSG
    {
        // Compatible Empowering Technology
        public const int WM_USER = 0x0400;
        /// <summary>
        /// Four consecutive message numbers, 0x536 through 0x539 once WM_USER is added.
        /// </summary>
        public const int WM_QUERY_TRAY_STATE = WM_USER + 0x136;
        public const int WM_RESULT_TRAY_STATE = WM_USER + 0x137;
        public const int WM_ENABLE_BUTTON = WM_USER + 0x138;
        public const int WM_DISABLE_BUTTON = WM_USER + 0x139;

        // communication between UI and Widget
        public const int WM_ND_MAINDISPOSED = WM_USER + 0x10B;// main control have been disposed
        public const int WM_ND_MAINUIALIVE = WM_USER + 0x10C; // reply main ui is alive
        public const int WM_ND_WIDGETDISPOSED = WM_USER + 0x10D;// widget have been disposed
        public const int WM_ND_WIDGETALIVE = WM_USER + 0x10E; // reply widget is alive
        public const int WM_ND_OPENWIRELESSMGRFORM = WM_USER + 0x128; // open wireless manager form
        public const int WM_ND_CLOSEWIRELESSMGRFORM = WM_USER + 0x10A; // close wireless manager form
        public const int WM_ND_WLAN_JUMP_TO_FOREGROUND = WM_USER + 0x2CC; // WLAN_JUMP_TO_FOREGROUND

        // on/off
        public const int WM_CMD_DISABLE = (WM_USER + 0x141);
    }
}
