/*
 * Hidden WinForms form that owns the tray NotifyIcon and its context menu, and turns each mouse
 * gesture or menu choice into an NM_NotifyMessage sent to its own window handle, with an ENM_N
 * code as wParam and 0 as lParam. Construction creates only the icon and an empty strip. The menu
 * items are built once, by whichever of the Opening or MouseUp handlers runs first, and
 * m_bCreateMenu is the flag both check. The ChangeIcon overloads swap the tray icon, tooltip and
 * balloon, cutting an overlong tooltip to 63 chars and logging through GeneralFunction when debug
 * logging is on. GetRes loads an icon or bitmap from the form's resources by name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using ProfileSwitch;

using System.Drawing;
using System.ComponentModel;

using System.Resources;

using Alririo.eNet;

namespace eNMTray
{
    /// <summary>
    /// Hidden form that owns the tray icon. Its handle is the target for every NM_NotifyMessage the
    /// menu and mouse handlers send.
    /// </summary>
    public class Form4TrayIcon : Form
    {
        /// <summary>
        /// Created in InitializeComponent inside the components container, so DisposeComponents
        /// releases it. Its Icon is replaced by ChangeIcon, which disposes the icon it swaps out.
        /// </summary>
        protected NotifyIcon           m_NotifyIcon;
        /// <summary>
        /// Set both as the NotifyIcon's menu and as the form's own ContextMenuStrip. It has no
        /// items until InitializeMenuItems runs.
        /// </summary>
        protected Alririo.Empowering.Windows.Forms.ContextMenuStrip          m_eNMTrayMenu;
        /// <summary>
        /// This and every other item field below stay null until InitializeMenuItems runs, so code
        /// that reaches them before the first menu opening or mouse-up sees null.
        /// </summary>
        protected ToolStripMenuItem    MenuStop;
        protected ToolStripMenuItem    MenuSwitchPF;
        /// <summary>
        /// The five profile slots are created with empty Text, and their click handlers send
        /// ENM_N_Profile1 to ENM_N_Profile5 in that order.
        /// </summary>
        protected ToolStripMenuItem     MenuProfile1;
        protected ToolStripMenuItem     MenuProfile2;
        protected ToolStripMenuItem     MenuProfile3;
        protected ToolStripMenuItem     MenuProfile4;
        /// <summary>
        /// Separator between the five profile slots and the profile More... entry.
        /// </summary>
        protected ToolStripSeparator    MenuProfile_;
        protected ToolStripMenuItem     MenuProfileMore;
        protected ToolStripMenuItem    MenuWlan;
        /// <summary>
        /// The four WLAN slots map in order to ENM_N_Wlan1 to ENM_N_Wlan4.
        /// </summary>
        protected ToolStripMenuItem     MenuWlan1;
        protected ToolStripMenuItem     MenuWlan2;
        protected ToolStripMenuItem     MenuWlan3;
        protected ToolStripMenuItem     MenuWlan4;
        protected ToolStripSeparator    MenuWlan_;
        protected ToolStripMenuItem     MenuWlanMore;
        protected ToolStripMenuItem    MenuOpenUI;
        protected ToolStripMenuItem    MenuDisable;
        protected ToolStripSeparator    Menu_;
        protected ToolStripMenuItem    MenuExit;
        /// <summary>
        /// Declared last, but its place in the drop-down follows the AddRange order, which puts it
        /// after MenuProfile4.
        /// </summary>
        protected ToolStripMenuItem MenuProfile5;

        protected bool m_bTipUpdateFlag;
        /// <summary>
        /// Guards the one-time build of the menu items on the first mouse-up or opening.
        /// </summary>
        bool m_bCreateMenu;

        /// <summary>
        /// Owner of the NotifyIcon and the context menu, so disposing it releases both. It is null
        /// until InitializeComponent assigns it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Cursor position at the last mouse-up, in this form's client coordinates.
        /// </summary>
        public Point m_MousePointPos;

        public Form4TrayIcon()
        {
            try
            {
                // Starts false, so the first menu opening or mouse-up builds the items.
                m_bCreateMenu = false;
                InitializeComponent();
                m_bTipUpdateFlag = false;
            }
            catch
            {
                // Disposes whatever InitializeComponent had already created before a constructor
                // failure is passed on.
                DisposeComponents();
                // The form's own resources are released as well, then throw rethrows the original
                // exception with its stack trace kept.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// The null check covers a failure inside InitializeComponent before the container was
        /// assigned. The method is called from both the constructor's failure path and Dispose.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Creates only the icon and an empty context menu. The items are built later by
        /// InitializeMenuItems.
        /// </summary>
        public void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form4TrayIcon));
            this.m_NotifyIcon = new NotifyIcon(components);
            this.m_eNMTrayMenu = new Alririo.Empowering.Windows.Forms.ContextMenuStrip(this.components);
            this.m_eNMTrayMenu.SuspendLayout();
            this.SuspendLayout();

            this.m_NotifyIcon.ContextMenuStrip = this.m_eNMTrayMenu;
            this.m_NotifyIcon.Icon = (Icon)resources.GetObject("m_NotifyIcon.Icon");
            this.m_NotifyIcon.Text = "Alririo eNet Management - eNMTray";
            this.m_NotifyIcon.Visible = true;
            this.m_NotifyIcon.MouseUp += new MouseEventHandler(this.ntfTray_MouseUp);
            this.m_eNMTrayMenu.Opening += new CancelEventHandler(this.m_eNMTrayMenu_Opening);
            this.m_NotifyIcon.MouseDoubleClick += new MouseEventHandler(this.ntfTray_MouseDoubleClick);
            // Form4TrayIcon
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(245, 161);
            this.ContextMenuStrip = m_eNMTrayMenu;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.ImeMode = ImeMode.Off;
            this.MaximizeBox = false;
            this.Name = "Form4TrayIcon";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Alririo eNet Management - eNMTray";
            this.TransparencyKey = Color.Transparent;
            this.m_eNMTrayMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the menu items and adds them to the context menu. It must run only once, because
        /// a second call would add a duplicate set of items.
        /// </summary>
        public void InitializeMenuItems()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form4TrayIcon));
            
            this.MenuStop        = new ToolStripMenuItem();
            this.MenuSwitchPF   = new ToolStripMenuItem(); 
            this.MenuProfile1    = new ToolStripMenuItem();
            this.MenuProfile2    = new ToolStripMenuItem();
            this.MenuProfile3    = new ToolStripMenuItem();
            this.MenuProfile4    = new ToolStripMenuItem();
            this.MenuProfile5    = new ToolStripMenuItem();
            this.MenuProfile_    = new ToolStripSeparator();
            this.MenuProfileMore  = new ToolStripMenuItem();
            this.MenuWlan        = new ToolStripMenuItem();
            this.MenuWlan1        = new ToolStripMenuItem();
            this.MenuWlan2        = new ToolStripMenuItem();
            this.MenuWlan3        = new ToolStripMenuItem();
            this.MenuWlan4        = new ToolStripMenuItem();
            this.MenuWlan_        = new ToolStripSeparator();
            this.MenuWlanMore     = new ToolStripMenuItem();
            this.MenuOpenUI        = new ToolStripMenuItem();
            this.MenuDisable        = new ToolStripMenuItem();
            this.Menu_        = new ToolStripSeparator();
            this.MenuExit        = new ToolStripMenuItem();
            // Paired with ResumeLayout(false) at the end of the method, so the strip does not lay
            // itself out again after every property and item change below. False means no layout
            // pass is forced at resume.
            this.m_eNMTrayMenu.SuspendLayout();
            this.m_eNMTrayMenu.BackColor = Color.Transparent;
            this.m_eNMTrayMenu.DropShadowEnabled = false;
            // The size is given in pixels, not points, so the menu text is 12 px tall whatever the
            // points-to-pixels ratio is.
            this.m_eNMTrayMenu.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            // The top-level order here (Stop, Profile Switch, Available Wlan, Open, Disable,
            // separator, Exit) is the order and the index each item has in m_eNMTrayMenu.Items.
            this.m_eNMTrayMenu.Items.AddRange(new ToolStripItem[] {MenuStop
                                                                    ,MenuSwitchPF
                                                                    ,MenuWlan
                                                                    ,MenuOpenUI
                                                                    ,MenuDisable
                                                                    ,Menu_
                                                                    ,MenuExit});
            // A width of 254 with a height of 0 keeps the strip at least 254 px wide while its
            // height still follows the items.
            this.m_eNMTrayMenu.MinimumSize = new Size(254, 0);
            this.m_eNMTrayMenu.Name = "m_trayMenu";
            this.m_eNMTrayMenu.Size = new Size(254, 160);
            // MenuStop
            this.MenuStop.Name = "MenuStop";
            this.MenuStop.Size = new Size(248, 22);
            this.MenuStop.Text = "Stop";
            this.MenuStop.Click += new EventHandler(this.MenuStop_Click);
            // MenuSwitchPF
            this.MenuSwitchPF.DropDownItems.AddRange(new ToolStripItem[] {   this.MenuProfile1
                                                                            ,this.MenuProfile2
                                                                            ,this.MenuProfile3
                                                                            ,this.MenuProfile4
                                                                            ,this.MenuProfile5
                                                                            ,this.MenuProfile_
                                                                            ,this.MenuProfileMore}); 
            // Only a parent for the profile drop-down. It has no Click handler, so choosing it
            // sends no message.
            this.MenuSwitchPF.Name = "MenuSwitchPF";
            this.MenuSwitchPF.Size = new Size(248, 22);
            this.MenuSwitchPF.Text = "Profile Switch";

            // The profile slots share a width of 116 and begin blank, so an empty slot shows as a
            // blank line until its Text is set.
            this.MenuProfile1.Name = "MenuProfile1";
            this.MenuProfile1.Size = new Size(116, 22);
            this.MenuProfile1.Text = "";
            this.MenuProfile1.Click += new System.EventHandler(this.MenuProfile1_Click);
            
            this.MenuProfile2.Name = "MenuProfile2";
            this.MenuProfile2.Size = new Size(116, 22);
            this.MenuProfile2.Text = "";
            this.MenuProfile2.Click += new System.EventHandler(this.MenuProfile2_Click);
            
            this.MenuProfile3.Name = "MenuProfile3";
            this.MenuProfile3.Size = new Size(116, 22);
            this.MenuProfile3.Text = "";
            this.MenuProfile3.Click += new System.EventHandler(this.MenuProfile3_Click);
            
            this.MenuProfile4.Name = "MenuProfile4";
            this.MenuProfile4.Size = new Size(116, 22);
            this.MenuProfile4.Text = "";
            this.MenuProfile4.Click += new System.EventHandler(this.MenuProfile4_Click);
            
            this.MenuProfile5.Name = "MenuProfile5";
            this.MenuProfile5.Size = new Size(116, 22);
            this.MenuProfile5.Text = "";
            this.MenuProfile5.Click += new System.EventHandler(this.MenuProfile5_Click);

            this.MenuProfile_.Name = "MenuProfile_";
            this.MenuProfile_.Size = new Size(250, 6);
            // More
            this.MenuProfileMore.Name = "MenuProfileMore";
            this.MenuProfileMore.ShowShortcutKeys = false;
            this.MenuProfileMore.Size = new Size(116, 22);
            this.MenuProfileMore.Text = "More...";
            // Wired to a handler with an empty body.
            this.MenuProfileMore.Click += new System.EventHandler(this.MenuProfileMore_Click);
            // MenuWlan
            this.MenuWlan.DropDownItems.AddRange(new ToolStripItem[] {this.MenuWlan1
                                                                      ,this.MenuWlan2
                                                                      ,this.MenuWlan3
                                                                      ,this.MenuWlan4
                                                                      ,this.MenuWlan_
                                                                      ,this.MenuWlanMore});
            // Only a parent for the WLAN drop-down. It has no Click handler of its own.
            this.MenuWlan.Name = "MenuWlan";
            this.MenuWlan.Size = new Size(248, 22);
            this.MenuWlan.Text = "Available Wlan";

            // The WLAN slots are 110 wide and begin blank. Each Click goes to its own handler,
            // which sends a distinct ENM_N code.
            this.MenuWlan1.Name = "MenuWlan1";
            this.MenuWlan1.Size = new Size(110, 22);
            this.MenuWlan1.Text = "";
            this.MenuWlan1.Click += new System.EventHandler(this.MenuWlan1_Click);
            this.MenuWlan2.Name = "MenuWlan2";
            this.MenuWlan2.Size = new Size(110, 22);
            this.MenuWlan2.Text = "";
            this.MenuWlan2.Click += new System.EventHandler(this.MenuWlan2_Click);
            this.MenuWlan3.Name = "MenuWlan3";
            this.MenuWlan3.Size = new Size(110, 22);
            this.MenuWlan3.Text = "";
            this.MenuWlan3.Click += new System.EventHandler(this.MenuWlan3_Click);
            this.MenuWlan4.Name = "MenuWlan4";
            this.MenuWlan4.Size = new Size(110, 22);
            this.MenuWlan4.Text = "";
            this.MenuWlan4.Click += new System.EventHandler(this.MenuWlan4_Click);
            // MenuWlan_
            this.MenuWlan_.Name = "MenuWlan_";
            this.MenuWlan_.Size = new Size(250, 6);
            // More
            this.MenuWlanMore.Name = "MenuWlanMore";
            this.MenuWlanMore.Size = new Size(110, 22);
            this.MenuWlanMore.Text = "More...";
            // Unlike the profile More... item, this one sends ENM_N_WlanMore.
            this.MenuWlanMore.Click += new System.EventHandler(this.MenuWlanMore_Click);
            // OpenUI
            this.MenuOpenUI.Name = "MenuOpenUI";
            this.MenuOpenUI.Size = new Size(248, 22);
            this.MenuOpenUI.Text = "Open Alririo eNet Management";
            this.MenuOpenUI.Click += new System.EventHandler(this.MenuOpenUI_Click);
            // Disable
            this.MenuDisable.Name = "MenuDisable";
            this.MenuDisable.Size = new Size(248, 22);
            this.MenuDisable.Text = "Disable Alririo eNet Management";
            this.MenuDisable.Click += new System.EventHandler(this.MenuDisable_Click);
            // Menu_
            this.Menu_.ForeColor = SystemColors.ControlText;
            this.Menu_.Name = "Menu_";
            this.Menu_.Size = new Size(250, 6);
            // MenuExit
            this.MenuExit.Name = "MenuExit";
            this.MenuExit.Size = new Size(248, 22);
            this.MenuExit.Text = "Exit Alririo eNet Management";
            // The Exit item both notifies the window and ends the application, in that order.
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            this.m_eNMTrayMenu.ResumeLayout(false);
        }

        /// <summary>
        /// Sets the icon from a file, sets the tip and shows a balloon for nTimeout ms. Always
        /// returns 1.
        /// </summary>
        protected int ChangeIcon(string szIconPath, String strTip, String szBalloonMsg, String szBalloonTitle,
           ToolTipIcon BalloonIcon, uint nTimeout)
        {
            // Icon throws when the path is bad, and no null check is made here, unlike the
            // two-argument overload. The icon it replaces is released.
            Icon oldIcon = this.m_NotifyIcon.Icon;
            // The new Icon is built and assigned before the old one is disposed. When the Icon
            // constructor throws, the tray keeps its current icon and nothing is disposed.
            this.m_NotifyIcon.Icon = new Icon(szIconPath);
            // Disposed only after the NotifyIcon holds the new icon, so the tray never points at a
            // released icon.
            oldIcon.Dispose();
            try
            {
                // Only ArgumentOutOfRangeException is caught here, so any other exception from the
                // setter reaches the caller.
                this.m_NotifyIcon.Text = strTip;
            }
            catch (System.ArgumentOutOfRangeException exc)
            {
                // NotifyIcon.Text throws ArgumentOutOfRangeException when the text is too long, so
                // it is cut to the first 63 chars. For example, a 70-char tip keeps chars 0-62.
                this.m_NotifyIcon.Text = strTip.Substring(0,63);
                // Logging runs only when GetDebug found a non-zero Tray value. Each writeLog call
                // takes the named mutex and reads the registry, which is why the two calls sit
                // behind this check.
                if (GeneralFunction.Debug())
                {
                    GeneralFunction.writeLog("catch() at Ln400");
                    GeneralFunction.writeLog(exc.Message);
                }
            }
            // The balloon properties are set before ShowBalloonTip, which shows the text, title
            // and icon held at that moment.
            this.m_NotifyIcon.BalloonTipText = szBalloonMsg;
            this.m_NotifyIcon.BalloonTipTitle = szBalloonTitle;
            this.m_NotifyIcon.BalloonTipIcon = BalloonIcon;
            // nTimeout is cast to int, so a value of 0x80000000 or more wraps to a negative
            // number, and ShowBalloonTip throws ArgumentOutOfRangeException for a negative
            // timeout.
            this.m_NotifyIcon.ShowBalloonTip((int)nTimeout);
            // Returns 1, while the two shorter overloads return 0.
            return 1;
        }

        /// <summary>
        /// Same as above without a balloon. A null path keeps the current icon.
        /// </summary>
        protected int ChangeIcon(string szIconPath, String strTip)
        {
            if (null != szIconPath)
            {
                Icon oldIcon = this.m_NotifyIcon.Icon;
                // Same order as the balloon overload: the new icon is assigned first and the old
                // one disposed afterwards.
                this.m_NotifyIcon.Icon = new Icon(szIconPath);
                oldIcon.Dispose();
            }

            try
            {
                this.m_NotifyIcon.Text = strTip;
            }
            catch (System.ArgumentOutOfRangeException exc)
            {
                // Same recovery as the balloon overload: keep the first 63 chars and log the
                // exception message when debug logging is on.
                this.m_NotifyIcon.Text = strTip.Substring(0, 63);
                if (GeneralFunction.Debug())
                {
                    GeneralFunction.writeLog("catch() at Ln372");
                    GeneralFunction.writeLog(exc.Message);
                }
            }
            return 0;
        }

        /// <summary>
        /// Updates only the tooltip, with the same 63-char truncation.
        /// </summary>
        protected int ChangeIcon(String strTip)
        {
            try
            {
                this.m_NotifyIcon.Text = strTip;
            }
            catch(System.ArgumentOutOfRangeException exc)
            {
                this.m_NotifyIcon.Text = strTip.Substring(0, 63);
                if (GeneralFunction.Debug())
                {
                    GeneralFunction.writeLog("catch() at Ln354");
                    GeneralFunction.writeLog(exc.Message);
                }
            }
            return 0;
        }

        /// <summary>
        /// Looks up a form resource by name. Any type other than BITMAP is cast to Icon, so a
        /// non-icon resource under another type throws InvalidCastException.
        /// </summary>
        protected unsafe Object GetRes(char* wszResName, int nType)
        {
            // A new resource manager is built on each call and reads the resources embedded for
            // Form4TrayIcon.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form4TrayIcon));
            switch (nType)
            {
                // nType is compared with Resource enum members cast to int. Any value that matches
                // neither case takes the default branch.
                case (int)(Resource.ICON):
                    // new String(char*) reads up to the first null char, so wszResName must be a
                    // null-terminated UTF-16 string. When no resource has that name, GetObject
                    // returns null, and the cast passes null through to the caller.
                    return (Icon)resources.GetObject(new String(wszResName));
                case (int)Resource.BITMAP:
                    return (Bitmap)resources.GetObject(new String(wszResName));
                default:
                    return (Icon)resources.GetObject(new String(wszResName));
            }
        }

        /// <summary>
        /// On explicit dispose the container, and with it the NotifyIcon, is released first. The
        /// finally makes sure the base form is disposed even if that step throws.
        /// </summary>
        protected unsafe override void Dispose(bool disposing)
        {
            // The true branch comes from an explicit Dispose call: the owned components are
            // released, then the base form.
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The false branch comes from the finalizer. Owned managed objects are left alone
                // there, because they may already have been finalized.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Windows shows the tray's menu before the mouse-up: the items are built when it first
        /// opens, and the opening an empty strip would cancel goes on.
        /// </summary>
        private void m_eNMTrayMenu_Opening(object sender, CancelEventArgs e)
        {
            // Checking and setting the flag before InitializeMenuItems means that a later Opening
            // or MouseUp on the same thread does not add a second set of items.
            if (false == m_bCreateMenu)
            {
                m_bCreateMenu = true;
                InitializeMenuItems();
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Records the cursor position, builds the menu on first use, and on a right click tells
        /// the window procedure through a synchronous SendMessage.
        /// </summary>
        private void ntfTray_MouseUp(object sender, MouseEventArgs e)
        {
            // Control.MousePosition is in screen coordinates, and the result is relative to this
            // hidden form. Near the tray it can be negative or beyond ClientSize.
            m_MousePointPos = this.PointToClient(Control.MousePosition);

            if (false == m_bCreateMenu)
            {
                m_bCreateMenu = true;
                // Where the menu shows only after the mouse-up, the items are built here first;
                // where it shows before, m_eNMTrayMenu_Opening has built them.
                InitializeMenuItems();
            }

            // A left or middle click only records the position and, the first time, builds the
            // menu. No message is sent for it.
            if (e.Button == MouseButtons.Right)
            {
                // The right-click message is sent from MouseUp, after the items exist, so the
                // handler can fill in profile and WLAN texts.
                unsafe{
                    // Reading Handle creates the window handle if it does not exist yet, so the
                    // message always has a target window.
                    IntPtr hWnd = this.Handle;
                    // SendMessage is synchronous, so the handler for this window finishes before
                    // the click handling goes on. The other handlers follow the same pattern, each
                    // with its own ENM_N code.
                    Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_RightMouse, 0L);
                }
            }
        }

        
        /// <summary>
        /// Every handler below follows one pattern: take this form's handle and send
        /// NM_NotifyMessage with its ENM_N code as wParam and 0 as lParam. Only the code differs.
        /// </summary>
        private void MenuDisable_Click(object sender, EventArgs e)
        {
            unsafe{
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Disable, 0L);
            }
        }

        /// <summary>
        /// Sends ENM_N_Stop for the Stop item.
        /// </summary>
        private void MenuStop_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Stop, 0L);
            }
        }
        
        /// <summary>
        /// The profile slot handlers map slot n to ENM_N_Profile n. A slot with empty Text still
        /// sends its code when clicked.
        /// </summary>
        private void MenuProfile1_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Profile1, 0L);
            }    
        }
        private void MenuProfile2_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Profile2, 0L);
            }    
        }
        private void MenuProfile3_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Profile3, 0L);
            }    
        }
        private void MenuProfile4_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Profile4, 0L);
            }    
        }
        private void MenuProfile5_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Profile5, 0L);
            }    
        }
        /// <summary>
        /// This item has no action, so choosing it sends no message.
        /// </summary>
        private void MenuProfileMore_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The WLAN slot handlers map slot n to ENM_N_Wlan n, for n from 1 to 4.
        /// </summary>
        private void MenuWlan1_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Wlan1, 0L);
            }    
        }
        private void MenuWlan2_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Wlan2, 0L);
            }    
        }
        private void MenuWlan3_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Wlan3, 0L);
            }    
        }
        private void MenuWlan4_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Wlan4, 0L);
            }    
        }
        /// <summary>
        /// The only More... entry that notifies the window.
        /// </summary>
        private void MenuWlanMore_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_WlanMore, 0L);
            }    
        }

        /// <summary>
        /// Sends ENM_N_UI, the same code as a double-click on the tray icon.
        /// </summary>
        private void MenuOpenUI_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_UI, 0L);
            }    
        }
        /// <summary>
        /// A double-click sends the same ENM_N_UI code as the Open menu item.
        /// </summary>
        private void ntfTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_UI, 0L);
            }  
        }
        /// <summary>
        /// Handles the Exit item: one synchronous notice, then the shutdown.
        /// </summary>
        private void MenuExit_Click(object sender, EventArgs e)
        {
            unsafe
            {
                IntPtr hWnd = this.Handle;
                // The exit notice is sent first and handled synchronously before Application.Exit
                // closes the message loops.
                Module1.SendMessageW((HWND__*)hWnd.ToPointer(), (uint)WindowMessage.NM_NotifyMessage, (ulong)ENM_Notify.ENM_N_Exit, 0L);
                // Application.Exit closes the application's forms and ends the message loops on
                // every thread. It runs only after SendMessageW above has returned.
                Application.Exit();
            }
            
        }
    }
}
