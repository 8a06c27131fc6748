/*
 * Implements a borderless, always-on-top widget form that shows connection state: a status icon,
 * WLAN and LAN labels, a signal-strength picture and a picker for available access points. Callers
 * push state in through eNetStatus, SignalStrength, the AP list and SetAPItem. The setters swap
 * bitmaps, toggle which set of controls is visible and repaint only the affected bounds. The AP
 * picker opens a TransDropDownForm over lstAP. Selection then flows back through
 * frm_SelectedIndexChanged, SelectedIndex or lstAP_ItemChanged, each keeping selectedIndex,
 * itemSelcted and the displayed item in step and raising SelectedIndexChanged. Dragging the status
 * icon moves the form, while a click without movement posts a message to another window found by
 * its title.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using Alririo.Empowering.DrawingTools;
using Alririo.Empowering.Windows.Forms;
using eNet.Resources;

//-----------------------------------------------------------------------------

namespace eNet
{
    /// <summary>
    /// Builds on BaseWidget, whose AddPostControl, DrawControl, CreateBG, OnPaint overloads and
    /// buttonClose are used throughout. Labels and pictures are registered with AddPostControl,
    /// while only the two image buttons and the icon are added to Controls.
    /// </summary>
    public class eNMWidget : BaseWidget
    {
        /// <summary>
        /// APPUNEXEC is the starting value of m_nStatus, and it is the only state whose entry or
        /// exit switches the enabled and disabled layouts.
        /// </summary>
        public enum WidgetState
        {
            CONNECTED = 0,
            CONNECTING,
            DISCONNECTED,
            APPUNEXEC
        }

        /// <summary>
        /// Setting the status does three things in order. It switches the layout when the value
        /// crosses into or out of APPUNEXEC, then picks the icon and starts or stops the animation,
        /// then repaints only the icon area. Moving among CONNECTED, CONNECTING and DISCONNECTED
        /// leaves eNetEnabled untouched.
        /// </summary>
        public WidgetState eNetStatus 
        {
            set          
            {
                if (m_nStatus != WidgetState.APPUNEXEC && value == WidgetState.APPUNEXEC)
                {
					// the last state was eNet running but now it's being disabled
                    this.eNetEnabled = false;
                }

                // Leaving APPUNEXEC for any other state, for example APPUNEXEC to CONNECTING,
                // restores the enabled layout before the icon logic below runs.
                if (m_nStatus == WidgetState.APPUNEXEC && value != WidgetState.APPUNEXEC)
				{
					// the last state was eNet app being unexecuted but now it's started
                    this.eNetEnabled = true;                    
                }

                // Stored before the switch so timerIcon_Tick, which checks m_nStatus on every
                // tick, sees the new state.
                m_nStatus = value;

                switch (m_nStatus)                
                {                    
                    case WidgetState.CONNECTED:
                        if (this.timerIcon.Enabled) this.timerIcon.Stop();
                        pictureIcon.Image = eNet.Resources.eNMWidget.IconConnect;
						break;                    
					
                    // Only a stopped timer is restarted from frame 0, so assigning CONNECTING
                    // again while already animating does not rewind the animation. The icon keeps
                    // its current image until the first tick replaces it.
                    case WidgetState.CONNECTING:
                        if (!this.timerIcon.Enabled)
                        {
                            nFrame = 0;
                            this.timerIcon.Start();
                        }                        
                        break;
                    
                    // APPUNEXEC shows the disable icon to match the disabled layout chosen above.
                    case WidgetState.APPUNEXEC:
                        if (this.timerIcon.Enabled) this.timerIcon.Stop();
                        pictureIcon.Image = eNet.Resources.eNMWidget.IconDisable;
						break;					
									
                    // Any value outside the named members falls through to the disconnected icon.
                    case  WidgetState.DISCONNECTED:
                    default:
                        if (this.timerIcon.Enabled) this.timerIcon.Stop();
                        pictureIcon.Image = eNet.Resources.eNMWidget.IconDisconnect;
						break;
                }

                // Repaints just the icon bounds rather than the whole widget.
                this.OnPaint(pictureIcon.Bounds);
            }
            get
            {
                return m_nStatus;
            }

        }

        /// <summary>
        /// Switches between two complementary groups of controls. When true it shows the connection
        /// details: WLAN and LAN labels, signal, AP button and selected AP images. When false it
        /// shows the disabled message with its launch button. Each control in the first group gets
        /// m_bEnable and each in the second gets its inverse, so the two groups are never visible
        /// together.
        /// </summary>
        private bool eNetEnabled
        {
            set
            {
                m_bEnable = value;

                labelWLAN.Visible = m_bEnable;
                pictureSignal.Visible = m_bEnable;

                labelStaticLAN.Visible = m_bEnable;
                labelLAN.Visible = m_bEnable;
                this.imageBtnAP.Visible = m_bEnable;

                labelAP.Visible = m_bEnable;
                pictureEnableBG1.Visible = m_bEnable;

                labelStaticWLAN.Visible = m_bEnable;

                pictureImage1.Visible = m_bEnable;
                pictureImage2.Visible = m_bEnable;

                pictureDisableBG1.Visible = !m_bEnable;
                
                labelDisable.Visible = !m_bEnable;
                labelDisableButton.Visible = !m_bEnable;
                this.imageButtonDisable.Visible = !m_bEnable;
				// CreateBG and a full OnPaint run after every visibility change, so the redrawn
				// background reflects the new m_bEnable that OnPaintBackground reads.
				CreateBG();
                this.OnPaint();
            }
            get
            {
                return m_bEnable;
            }
        }

        //Selected index
        private int selectedIndex = -1;

        /// <summary>
        /// Property AP
        /// </summary>
        /// <value></value>
        public ItemInTransDropDownFormArray AP
        {
            // Returns the widget's own list object, so callers edit lstAP in place, and changes it
            // reports through ItemChanged reach lstAP_ItemChanged.
            get
            {
                return lstAP;
            }
        }

        /// <summary>
        /// Property signal
        /// </summary>
        /// <value></value>
        public int SignalStrength
        {
            // Clamps the value to 0 through arraySignal.Count-1 and shows that bitmap. With the
            // six signal images loaded in the constructor, 9 becomes 5 and -3 becomes 0. When
            // arraySignal is empty the value is only floored at 0 and the picture is left
            // unchanged.
            set
            {
                nStrength = value;
                
                if (nStrength < 0) nStrength = 0;

                if (this.arraySignal.Count > 0)
                {
                    if (nStrength >= this.arraySignal.Count) nStrength = this.arraySignal.Count - 1;
					pictureSignal.Image = this.arraySignal[nStrength] as Bitmap;
					this.OnPaint(pictureSignal.Bounds);
                }
            }
            get
            {
                return nStrength;
            }
        }

        //the selected index of the avaible APs
        public int SelectedIndex
        {
            // Accepts -1 for no selection, or any index from 0 to AP.Count-1; anything else throws
            // before any state changes. With an empty list only -1 passes, since Count-1 is then
            // -1. Assigning the current value does nothing and raises no event.
            set
            {
                if (value > this.AP.Count -1 || value < -1)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                // if old value not as same as new value, we fire this event
                if (selectedIndex != value)
                {
                    selectedIndex = value;

                    if (selectedIndex >= 0)
                    {
                        // An entry that is not an ItemInTransDropDownForm clears the display and
                        // index just as -1 does. The event below still fires, because
                        // selectedIndex already differed from the old value.
                        ItemInTransDropDownForm item = AP[selectedIndex] as ItemInTransDropDownForm;
                        if (item != null)
                        {
                            string strName = item.m_strItem;
                            
                            // Names longer than MAX_WORDS (13) characters are cut to 13 and
                            // suffixed with three dots, so a 20-character name is shown as 16
                            // characters.
                            if (strName.Length > MAX_WORDS)
                                strName = strName.Substring(0, MAX_WORDS) +"...";

                            labelAP.Text = strName;
                            pictureImage1.Image = item.m_bmPic1;
                            pictureImage2.Image = item.m_bmPic2;

                            // added for new usage scenario
                            this.itemSelcted = item;

                            // Repaints only the two image areas instead of the whole widget.
                            this.OnPaint(pictureImage1.Bounds);
                            this.OnPaint(pictureImage2.Bounds);
                        }
                        else
                        {                            
                            pictureImage1.Image = null;
                            pictureImage2.Image = null;
                            labelAP.Text = "";
                            selectedIndex = -1;

                            this.itemSelcted = null;
                        }
                    }
                    else
                    {
                        pictureImage1.Image = null;
                        pictureImage2.Image = null;
                        labelAP.Text = "";
                        selectedIndex = -1;

                        this.itemSelcted = null;
                    }

                    // fire event
                    if (this.SelectedIndexChanged != null)
                    {
                        //event
                        SelectedIndexChanged(this, new EventArgs());
                        // this is no signal strength event
                    }
                }                
            }
            get
            {
                return selectedIndex;
            }
        }
        /// <summary>
        /// Layout flag read by OnPaintBackground and written only through eNetEnabled; the
        /// constructor sets it to false before the first paint.
        /// </summary>
        private bool      m_bEnable = true;    // 是否處於 enable 狀態(for now, eNM app is enabled by default)
        /// <summary>
        /// Starting at APPUNEXEC means the constructor's own assignment of APPUNEXEC triggers no
        /// layout transition.
        /// </summary>
        private WidgetState m_nStatus = WidgetState.APPUNEXEC; // 狀態
        /// <summary>
        /// A Windows Forms timer, so timerIcon_Tick runs on the UI thread alongside the other
        /// handlers.
        /// </summary>
        private Timer timerIcon = new Timer(); // connecting 時會播放 animation
        /// <summary>
        /// Connecting frames in play order, indexed by nFrame in timerIcon_Tick.
        /// </summary>
        private ArrayList arrayAnimation = new ArrayList();  // Animation 資源
        /// <summary>
        /// Indexed directly by the clamped SignalStrength value; it holds six entries after
        /// construction.
        /// </summary>
        private ArrayList arraySignal = new ArrayList(); 
        
        /// <summary>
        /// Guards doDrag, noMove and previousLocation across the icon's mouse handlers; each
        /// handler releases it on every return path.
        /// </summary>
        private System.Threading.Mutex dragMutex = new System.Threading.Mutex(false);
        
        /// <summary>
        /// Index of the frame on screen; reset to 0 when the animation starts and wrapped to 0 past
        /// the last frame.
        /// </summary>
        private int nFrame = 0;          // 播到那一張 frame
        /// <summary>
        /// Holds the clamped strength, so the getter can return a different number than the one
        /// assigned.
        /// </summary>
        private int nStrength = 0;       // signal 強度
        
        // Avaible AP List
        private ItemInTransDropDownFormArray lstAP = new ItemInTransDropDownFormArray();        
        /// <summary>
        /// Most recently opened dropdown; replaced on each AP button click and closed by
        /// lstAP_ItemChanged when the list changes.
        /// </summary>
        private TransDropDownForm frm;        
        // event
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Set by mouse-down on the icon and cleared by cleanUpDrag; mouse moves only drag the form
        /// while it is true.
        /// </summary>
        private bool doDrag = false;
        /// <summary>
        /// Stays true until the first non-zero move of a press; callAP posts its message only while
        /// it is still true.
        /// </summary>
        private bool noMove = true;
        /// <summary>
        /// Last pointer position in screen coordinates, the base for each move's delta.
        /// </summary>
        private Point previousLocation = Point.Empty;

        // controls
        private PictureBox pictureSignal;
        private PictureBox pictureEnableBG1;
        private PictureBox pictureImage1;
        private PictureBox pictureImage2;
        public Label labelWLAN;
        public Label labelStaticLAN;
        public Label labelLAN;
        public Label labelProfile;
        public ImageButton imageBtnAP;
        public Label labelAP;
        public Label labelStaticWLAN;
        private PictureBox pictureDisableBG1;
        public Label labelDisable;
        public Label labelDisableButton;
        public ImageButton imageButtonDisable;
        private PictureBox pictureIcon;
        private PictureBox pictureShadowBG;
        private System.ComponentModel.Container components;

        /// <summary>
        /// colstructor
        /// </summary>       
        public eNMWidget()
        {
            // InitializeComponent creates the buttons and icon, and InitializeComponent2 creates
            // the labels and pictures. Both must run before the eNetEnabled and eNetStatus
            // assignments below, whose setters touch controls from each.
            this.InitializeComponent();
            this.InitializeComponent2();
			
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation1);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation2);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation3);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation4);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation5);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation6);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation7);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation8);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation9);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation10);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation11);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation12);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation13);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation14);
            arrayAnimation.Add(eNet.Resources.eNMWidget.Animation15);

            // Signal images are added in order, so SignalStrength 0 shows Signal01 and 5 shows
            // Signal06.
            arraySignal.Add(eNet.Resources.eNMWidget.Signal01);
			arraySignal.Add(eNet.Resources.eNMWidget.Signal02);
			arraySignal.Add(eNet.Resources.eNMWidget.Signal03);
			arraySignal.Add(eNet.Resources.eNMWidget.Signal04);
			arraySignal.Add(eNet.Resources.eNMWidget.Signal05);
			arraySignal.Add(eNet.Resources.eNMWidget.Signal06);            

            // Places the base class's close button near the right edge of the 550-pixel-wide
            // client area.
            this.buttonClose.Location = new Point(500, 30);

            // Forces the disabled layout first. The following APPUNEXEC assignment matches the
            // initial m_nStatus, so its setter only shows the disable icon without toggling the
            // layout again.
            eNetEnabled = false;
            eNetStatus = WidgetState.APPUNEXEC;

            //Timer for connecting animation
            timerIcon.Interval = 50;
            // With the 50 ms interval, one pass through the fifteen frames takes about 750 ms.
            timerIcon.Tick += new EventHandler(timerIcon_Tick);

            // Runs the clamping setter once, so pictureSignal shows Signal01 and its area is
            // repainted.
            SignalStrength = 0;

            // register event
            this.imageBtnAP.Click += new EventHandler(imageBtnAP_Click);
            // Keeps the selection attached to the same item object when the AP list changes.
            this.lstAP.ItemChanged += new EventHandler(lstAP_ItemChanged);

            // register event to call eNet main app when click on the icon
            this.pictureIcon.Click += new EventHandler(callAP);
            
            // register event between move and stop moving the form
            this.pictureIcon.MouseDown += new MouseEventHandler(mouseDownOnAPIcon);
            // MouseDown, MouseMove and MouseUp together implement dragging; callAP reads noMove to
            // decide whether a press was a drag or a launch click.
            this.pictureIcon.MouseUp += new MouseEventHandler(mouseUpOnAPIcon);
            this.pictureIcon.MouseMove += new MouseEventHandler(mouseMoveOnAPIcon);

            // First full paint, after the setters above have chosen the layout and images.
            this.OnPaint();
        }                

        /// <summary>
        /// destructor
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                // The timer and mutex come from field initializers, not from components, so they
                // are released here explicitly.
                timerIcon.Dispose();
                dragMutex.Close();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Init Component
        /// </summary>
        private void InitializeComponent2()
        {
            ResourceManager resources = new ResourceManager(typeof(eNMWidget));

            this.pictureEnableBG1 = new PictureBox();
            this.labelProfile = new Label();

            // eNet style
            this.labelWLAN = new Label();
            this.pictureSignal = new PictureBox();
            
            this.labelStaticLAN = new Label();
            this.labelLAN = new Label();

            this.labelAP = new Label();
            this.pictureShadowBG = new PictureBox();

            this.labelStaticWLAN = new Label();
            
            // disable status          
            this.labelDisableButton = new Label();

            this.pictureDisableBG1 = new PictureBox();
            this.labelDisable = new Label();

            // pictureImage
            this.pictureImage1 = new PictureBox();
            this.pictureImage2 = new PictureBox();

            // pictureEnableBG
            this.pictureEnableBG1.Image = eNet.Resources.eNMWidget.BG_Enable;            
            // The enabled and disabled backgrounds share location and size, so swapping them does
            // not shift the layout. Neither is registered with AddPostControl, because
            // OnPaintBackground draws them directly.
            this.pictureEnableBG1.Location = new Point(0, 20);
            this.pictureEnableBG1.Name = "pictureEnableBG1";
            this.pictureEnableBG1.Size = new Size(550, 106);
            this.pictureEnableBG1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureEnableBG1.TabIndex = 0;
            this.pictureEnableBG1.TabStop = false;

            // pictureImage
            this.pictureImage1.Image = null;            
            this.pictureImage1.Location = new Point(158, 66);
            this.pictureImage1.Name = "pictureImage1";
            this.pictureImage1.Size = new Size(80, 80);                       
            this.pictureImage1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureImage1.TabIndex = 1;
            this.pictureImage1.TabStop = false;
            
            // Registered with the base class through AddPostControl rather than added to Controls.
            this.AddPostControl(this.pictureImage1);

            // pictureImage
            pictureImage2.Image = null;            
            pictureImage2.Location = new Point(174, 67);
            pictureImage2.Name = "pictureImage2";
            pictureImage2.Size = new Size(80, 80);            
            pictureImage2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureImage2.TabIndex = 1;
            pictureImage2.TabStop = false;
            
            this.AddPostControl(pictureImage2);
            
            // labelProfile
            this.labelProfile.BackColor = System.Drawing.SystemColors.Control;
            this.labelProfile.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            this.labelProfile.ForeColor = Color.FromArgb(0, 50, 45);
			this.labelProfile.Location = new Point(129, 35);            
            this.labelProfile.Name = "labelProfile";
            this.labelProfile.Size = new Size(343, 22);            
            this.labelProfile.TabIndex = 2;
            // Initial text only; eNetEnabled never shows or hides labelProfile, so its visibility
            // is independent of the layout switch.
            this.labelProfile.Text = "Profile: Office-WLAN";            
            this.labelProfile.TextAlign = ContentAlignment.MiddleLeft;

            this.AddPostControl(this.labelProfile);

            // labelWLAN
            this.labelWLAN.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            this.labelWLAN.ForeColor = Color.White;
            this.labelWLAN.Location = new Point(110, 90);            
            this.labelWLAN.Name = "labelWLAN";
            this.labelWLAN.Size = new Size(157, 22);            
            this.labelWLAN.TabIndex = 4;
            this.labelWLAN.Text = "Connected ( 100 Mpbs )";            
            this.labelWLAN.TextAlign = ContentAlignment.MiddleLeft;

            this.AddPostControl(this.labelWLAN);

            // pictureSignal
            this.pictureSignal.Image = eNet.Resources.eNMWidget.Signal01;
			this.pictureSignal.Location = new Point(293, 90);            
            this.pictureSignal.Name = "pictureSignal";
            this.pictureSignal.Size = new Size(44, 21);            
            this.pictureSignal.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureSignal.TabIndex = 5;
            this.pictureSignal.TabStop = false;

            this.AddPostControl(this.pictureSignal);

            // labelStaticLAN
            this.labelStaticLAN.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            this.labelStaticLAN.ForeColor = Color.White;
            this.labelStaticLAN.Location = new Point(348, 66);            
            this.labelStaticLAN.Name = "labelStaticLAN";
            this.labelStaticLAN.Size = new Size(116, 22);            
            this.labelStaticLAN.TabIndex = 6;
            this.labelStaticLAN.Text = "LAN";            
            this.labelStaticLAN.TextAlign = ContentAlignment.MiddleLeft;

            this.AddPostControl(this.labelStaticLAN);

            // labelLAN
            this.labelLAN.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            this.labelLAN.ForeColor = Color.White;
            this.labelLAN.Location = new Point(348, 90);            
            this.labelLAN.Name = "labelLAN";
            this.labelLAN.Size = new Size(172, 20);            
            this.labelLAN.TabIndex = 7;
            this.labelLAN.Text = "Disconnected";            
            this.labelLAN.TextAlign = ContentAlignment.MiddleLeft;

            this.AddPostControl(this.labelLAN);

            // labelAP
            this.labelAP.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            this.labelAP.ForeColor = Color.White;
            this.labelAP.Location = new Point(192, 66);            
            this.labelAP.Name = "labelAP";
            this.labelAP.Size = new Size(120, 16);            
            this.labelAP.TabIndex = 9;
            this.labelAP.Text = "";            
            this.labelAP.TextAlign = ContentAlignment.MiddleLeft;

            this.AddPostControl(this.labelAP);
            
            // pictureShadowBG
            this.pictureShadowBG.BackColor = Color.Transparent;
            this.pictureShadowBG.Font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
			// Not registered as a post control; OnPaintBackground draws it after whichever
			// background is active.
			this.pictureShadowBG.Image = eNet.Resources.eNMWidget.IconShadow;
            this.pictureShadowBG.Location = new Point(24, 80);            
            this.pictureShadowBG.Name = "pictureShadowBG";
            this.pictureShadowBG.Size = new Size(76, 33);            
            this.pictureShadowBG.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureShadowBG.TabIndex = 10;
            this.pictureShadowBG.TabStop = false;

            // labelStaticWLAN
            this.labelStaticWLAN.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            this.labelStaticWLAN.ForeColor = Color.White;
            this.labelStaticWLAN.Location = new Point(108, 66);
            this.labelStaticWLAN.Name = "labelStaticWLAN";
            this.labelStaticWLAN.Size = new Size(42, 16);            
            this.labelStaticWLAN.TabIndex = 11;
            this.labelStaticWLAN.Text = "WLAN";            
            this.labelStaticWLAN.TextAlign = ContentAlignment.MiddleLeft;

            this.AddPostControl(this.labelStaticWLAN);          
          
            // pictureDisableBG
            this.pictureDisableBG1.Image = eNet.Resources.eNMWidget.BG_Disable;            
            this.pictureDisableBG1.Location = new Point(0, 20);
            this.pictureDisableBG1.Name = "pictureDisableBG1";
            this.pictureDisableBG1.Size = new Size(550, 106);            
            this.pictureDisableBG1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureDisableBG1.TabIndex = 9;
            this.pictureDisableBG1.TabStop = false;
            
            // labelDisable
            this.labelDisable.Font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
            this.labelDisable.ForeColor = Color.White;
            this.labelDisable.Location = new Point(110, 63);           
            this.labelDisable.Name = "labelDisable";
            this.labelDisable.Size = new Size(384, 20);            
            this.labelDisable.TabIndex = 12;
            this.labelDisable.Text = "Contoso eNet Management is turned off";
            this.labelDisable.TextAlign = ContentAlignment.MiddleCenter;

            this.AddPostControl(this.labelDisable);

            // label shows "launch"
            this.labelDisableButton.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.labelDisableButton.ForeColor = Color.White;
            // Uses the same position and size as imageButtonDisable, so the label text sits over
            // the button images generated for it.
            this.labelDisableButton.Location = new Point(213, 84);               
            this.labelDisableButton.Name = "labelDisableButton";
            this.labelDisableButton.Size = new Size(179, 24);            
            this.labelDisableButton.TabIndex = 14;
            this.labelDisableButton.Text = "Launch";
            this.labelDisableButton.TextAlign = ContentAlignment.MiddleCenter;

            this.AddPostControl(this.labelDisableButton);
        }

        /// <summary>
        /// Init Component 本身就有得BuiltIn的
        /// </summary>
        private void InitializeComponent()
        {                    
            this.imageBtnAP = new ImageButton();            
            this.pictureIcon = new PictureBox();            
            this.imageButtonDisable = new ImageButton();
                                  
            this.SuspendLayout();
            // 
            // imageBtnAP
            // 
            this.imageBtnAP.SizeChanged += new EventHandler(this.imageBtnAP_SizeChanged);            
            this.imageBtnAP.BackColor = System.Drawing.Color.Transparent;            
            this.imageBtnAP.Strechable = true;
            this.imageBtnAP.DisabledImage = null;
            this.imageBtnAP.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.imageBtnAP.HoveredImage = null;
			this.imageBtnAP.Location = new Point(150, 62);
            this.imageBtnAP.Name = "imageBtnAP";            
            this.imageBtnAP.NormalImage = null;
            this.imageBtnAP.PressedImage = null;
            this.imageBtnAP.Size = new System.Drawing.Size(179, 24);
            this.imageBtnAP.TabIndex = 8;
            this.imageBtnAP.TextVisiable = false;

            // 
            // imageButtonDisable
            // 
            this.imageButtonDisable.SizeChanged += new EventHandler(this.imageButtonDisable_SizeChanged);            
            this.imageButtonDisable.BackColor = System.Drawing.Color.Transparent;
            this.imageButtonDisable.Strechable = true;
            this.imageButtonDisable.DisabledImage = null;
			this.imageButtonDisable.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.imageButtonDisable.HoveredImage = null;
			this.imageButtonDisable.Location = new Point(213, 84);
			this.imageButtonDisable.Name = "imageButtonDisable";            
			this.imageButtonDisable.NormalImage = null;
            this.imageButtonDisable.PressedImage = null;
            this.imageButtonDisable.Size = new Size(179, 24);
            this.imageButtonDisable.TabIndex = 13;
            this.imageButtonDisable.Text = "Lunch";
            this.imageButtonDisable.TextVisiable = false;
            // 
            // pictureIcon
            // 
            this.pictureIcon.Image = eNet.Resources.eNMWidget.IconConnect;            
            this.pictureIcon.Location = new System.Drawing.Point(21, 0);
            this.pictureIcon.Name = "pictureIcon";                        
            this.pictureIcon.Size = new Size(80, 80);
            this.pictureIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureIcon.TabIndex = 1;
            this.pictureIcon.TabStop = false;
			this.pictureIcon.Cursor = Cursors.Hand;	
									
            // 
            // eNMWidget
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(550, 126);            
            
            this.Controls.Add(this.imageButtonDisable);
            
            this.Controls.Add(this.imageBtnAP);
                                                
            this.Controls.Add(this.pictureIcon);                                          
            
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "eNMWidget";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "eNMWidget";
            this.TopMost = true;                                  

            this.ResumeLayout(false);            
        }
        
        #region "Override"

        /// <param name="g">Graphic that will paint on</param>
        protected override void OnChildPaint(Graphics g, Rectangle rectClip)
        {

        }

        /// <param name="g">Graphic that will paint on</param>
        protected override void OnChildPaint(Graphics g)
        {

        }

        /// <summary>
        /// 畫背景
        /// </summary>
        /// <param name="g"></param>
        protected override void OnPaintBackground(Graphics g)
        {
            // Picks the background from m_bEnable, then draws the shadow last so it lies over
            // either background.
            if (m_bEnable)
            {
                this.DrawControl(g, this.pictureEnableBG1);
            }
            else
            {
                this.DrawControl(g, this.pictureDisableBG1);
            }

            this.DrawControl(g, this.pictureShadowBG);
        }

        #endregion

        #region "Launch eNet App"
        /// <summary>
        /// launch the main app when the icon is clicked without being dragged.
        /// </summary>
        public void callAP(object sender, EventArgs e)
        {
            // Reads noMove under the mutex. A click that ended a drag only resets the drag state
            // and posts nothing.
            dragMutex.WaitOne();

            if (!noMove)
            {
                // Released before returning; cleanUpDrag then acquires the mutex on its own.
                dragMutex.ReleaseMutex();
                this.cleanUpDrag(); 
                return;
            }

            dragMutex.ReleaseMutex();

            //Called eNM
            IntPtr hMainUI = FindWindow(null, "Alririo Empowering Technology");

            // The message is posted only when a window with that title exists; otherwise the click
            // just resets drag state. PostMessage queues the message and returns without waiting
            // for it to be handled.
            if (hMainUI != IntPtr.Zero)
            {
                PostMessage(hMainUI, WM_ETFLAUNCH, 4000, 0);
            }

            this.cleanUpDrag(); 
        }

        /// <summary>
        /// effects we want to move the form as soon as the mouse moved.
        /// </summary>
        public void mouseDownOnAPIcon(object sender, MouseEventArgs e)
        {
            // Starts a possible drag and records the pointer in screen coordinates; noMove stays
            // true until a real move happens.
            dragMutex.WaitOne();
            doDrag = true;
            previousLocation = this.PointToScreen(new Point(e.X, e.Y));
            dragMutex.ReleaseMutex();
        }

        /// <summary>        
        /// Make the form move with the mouse as it is being dragged 
        /// </summary>
        public void mouseMoveOnAPIcon(object sender, MouseEventArgs e)
        {
            dragMutex.WaitOne();

            if (doDrag) 
            {
                // Mouse position in screen coordinate. 
                Point currentLocation = this.PointToScreen(new Point(e.X, e.Y));

                /* Moves the form by taking its current Location and subtracting        
                 * the delta of the last call. */
				if(currentLocation.X == previousLocation.X && currentLocation.Y == previousLocation.Y){
						// A zero-delta event returns early and leaves noMove true, so a press with
						// no real movement still counts as a click.
						dragMutex.ReleaseMutex();
						return;
				}
                // Moves the form by the pointer's screen-space delta since the previous event. For
                // example, previous (100,100) and current (104,97) with the form at (500,300) give
                // a new location of (504,297).
                this.Location = new Point(this.Location.X + currentLocation.X - previousLocation.X, 
                                        this.Location.Y + currentLocation.Y - previousLocation.Y);

                // Set previousLocation to the current mouse position
                previousLocation = currentLocation;                                

                // Marks this press as a drag, so the click that follows does not post the message.
                noMove = false;

                // change the cursor
                pictureIcon.Cursor = Cursors.Default;                
            }
            
            dragMutex.ReleaseMutex();
        }

        /// <summary>
        /// clean mouse down and mouse move flags
        /// </summary>
        private void cleanUpDrag()
        {
            // Resets all drag fields together so the next mouse-down starts fresh; called from
            // both mouse-up and callAP.
            dragMutex.WaitOne();           
            doDrag = false;
            noMove = true;            
            previousLocation = Point.Empty;
            // Restores the hand cursor that a drag switched to Default.
            pictureIcon.Cursor = Cursors.Hand;
            dragMutex.ReleaseMutex();
        }        
        
        /// <summary>
        /// cleanUpDrag
        /// </summary>
        public void mouseUpOnAPIcon(object sender, MouseEventArgs e)
        {
            this.cleanUpDrag();         
        }
        #endregion
      
        /// <summary>
        /// Event for AP ImageButton...
        /// </summary>
        private void imageBtnAP_SizeChanged(object sender, EventArgs e)
        {
            // Initial ImageButton
            if (this.imageBtnAP.Size.IsEmpty)
            {
                // Nothing is built for an empty size, and any existing images stay in place.
                return;
            }

            // Normal
            if (this.imageBtnAP.NormalImage != null)
            {
                // Images from an earlier resize were created by createButtonMap and are disposed
                // before being replaced; the same dispose-then-build order repeats for all four
                // states.
                this.imageBtnAP.NormalImage.Dispose();
            }
            // The AP button's images include the CA arrow near the right edge;
            // imageButtonDisable's images pass null for the arrow instead.
            this.imageBtnAP.NormalImage = this.createButtonMap(this.imageBtnAP.Size,
                                                              eNet.Resources.eNMWidget.CL_N,
                                                              eNet.Resources.eNMWidget.CM_N,
                                                              eNet.Resources.eNMWidget.CR_N, eNet.Resources.eNMWidget.CA);

            // Hovered
            if (this.imageBtnAP.HoveredImage != null)
            {
                this.imageBtnAP.HoveredImage.Dispose();
            }
            this.imageBtnAP.HoveredImage = this.createButtonMap(this.imageBtnAP.Size,
                                                             eNet.Resources.eNMWidget.CL_H,
                                                             eNet.Resources.eNMWidget.CM_H,
                                                             eNet.Resources.eNMWidget.CR_H, eNet.Resources.eNMWidget.CA);

            // Disabled
            if (this.imageBtnAP.DisabledImage != null)
            {
                this.imageBtnAP.DisabledImage.Dispose();
            }
            this.imageBtnAP.DisabledImage = this.createButtonMap(this.imageBtnAP.Size,
                                                              eNet.Resources.eNMWidget.CL_D,
                                                              eNet.Resources.eNMWidget.CM_D,
                                                              eNet.Resources.eNMWidget.CR_D, eNet.Resources.eNMWidget.CA);

            // Pressed
            if (this.imageBtnAP.PressedImage != null)
            {
                this.imageBtnAP.PressedImage.Dispose();
            }
            this.imageBtnAP.PressedImage = this.createButtonMap(this.imageBtnAP.Size,
                                                             eNet.Resources.eNMWidget.CL_P,
                                                             eNet.Resources.eNMWidget.CM_P,
                                                             eNet.Resources.eNMWidget.CR_P, eNet.Resources.eNMWidget.CA);
        }

        /// <summary>
        /// Event for Disable ImageButton...
        /// </summary>
        private void imageButtonDisable_SizeChanged(object sender, EventArgs e)
        {
            // Initial ImageButton
            if (this.imageButtonDisable.Size.IsEmpty)
            {
                return;
            }

            // Normal
            if (this.imageButtonDisable.NormalImage != null)
            {
                this.imageButtonDisable.NormalImage.Dispose();
            }
            // Same four-state rebuild as the AP button, but with no arrow bitmap.
            this.imageButtonDisable.NormalImage = this.createButtonMap(this.imageButtonDisable.Size,
                                                              eNet.Resources.eNMWidget.CL_N,
                                                              eNet.Resources.eNMWidget.CM_N,
                                                              eNet.Resources.eNMWidget.CR_N, null);

            // Hovered
            if (this.imageButtonDisable.HoveredImage != null)
            {
                this.imageButtonDisable.HoveredImage.Dispose();
            }
            this.imageButtonDisable.HoveredImage = this.createButtonMap(this.imageButtonDisable.Size,
                                                             eNet.Resources.eNMWidget.CL_H,
                                                             eNet.Resources.eNMWidget.CM_H,
                                                             eNet.Resources.eNMWidget.CR_H, null);

            // Disabled
            if (this.imageButtonDisable.DisabledImage != null)
            {
                this.imageButtonDisable.DisabledImage.Dispose();
            }
            this.imageButtonDisable.DisabledImage = this.createButtonMap(this.imageButtonDisable.Size,
                                                              eNet.Resources.eNMWidget.CL_D,
                                                              eNet.Resources.eNMWidget.CM_D,
                                                              eNet.Resources.eNMWidget.CR_D, null);

            // Pressed
            if (this.imageButtonDisable.PressedImage != null)
            {
                this.imageButtonDisable.PressedImage.Dispose();
            }
            this.imageButtonDisable.PressedImage = this.createButtonMap(this.imageButtonDisable.Size,
                                                             eNet.Resources.eNMWidget.CL_P,
                                                             eNet.Resources.eNMWidget.CM_P,
                                                             eNet.Resources.eNMWidget.CR_P, null);
        }

        /// <summary>
        /// Calculate the suggested list width.
        /// </summary>
        /// <returns></returns>
        private int getFormWidth()
        {
            // Returns the width of the widest item text measured in frm's font, or 0 for an empty
            // list; for widths 80 and 120 it returns 120. frm must be assigned before the call, as
            // imageBtnAP_Click does.
            Size size = Size.Empty;
            for (int i = 0; i < this.lstAP.Count; ++i)
            {
                ItemInTransDropDownForm item = this.lstAP[i] as ItemInTransDropDownForm;
                Size textSize = TextRenderer.MeasureText(item.m_strItem, this.frm.Font);
                if (textSize.Width > size.Width)
                {
                    size = textSize;
                }
            }

            return size.Width;
        }

        /// <summary>
        /// Button clicked to call a dropdwon list...
        /// </summary>
        private void imageBtnAP_Click(object sender, EventArgs e)
        {
            // Get location
            this.frm = new TransDropDownForm();
            // Opens 2 pixels below the button, converted to screen coordinates because the
            // dropdown is a separate form.
            Point location = new Point(this.imageBtnAP.Left, this.imageBtnAP.Bottom + 2);
            location = this.PointToScreen(location);
            // For example, a widest name of 110 pixels gives 170. If the button is 179 wide, the
            // button's width is used instead, so the list is never narrower than the button.
            int width = this.getFormWidth() + 60; // arrow 47, left 3, right 10
            if (width < this.imageBtnAP.Width)
            {
                width = this.imageBtnAP.Width;
            }
            this.frm.Show(this, this.lstAP, location, width, 2);
            this.frm.Activate();

            // Each click creates a new form with its own subscription to this handler.
            this.frm.SelectedIndexChanged += new EventHandler(frm_SelectedIndexChanged);
        }

        /// <summary>
        /// Create Button map for WM.
        /// </summary>
        /// <param name="size">Whole size (exclude margin)</param>
        /// <param name="bmLeft">Left boundary</param>
        /// <param name="bmMid">Middle</param>
        /// <param name="bmRight">Right boundary</param>
        /// <param name="bmArrow">Arrow</param>
        /// <returns>Image pamaneter for ImageButton</returns>
        private Bitmap createButtonMap(Size size, Bitmap bmLeft, Bitmap bmMid, Bitmap bmRight, Bitmap bmArrow)
        {
            // Check
            if (size.IsEmpty)
            {
                // An empty size yields null, which leaves the caller's image slot null.
                return null;
            }

            // Allocate bitmap
            Bitmap map = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            if (map == null)
            {
                return null;
            }
            Graphics graph = Graphics.FromImage(map);
            if (graph == null)
            {
                map.Dispose();
                return null;
            }

            // Draw map
            Bitmap bmp;
            Rectangle rect;
            // frect is the area still to be painted; it shrinks as each end cap is drawn.
            Rectangle frect = new Rectangle(0, 0, size.Width, size.Height);
            bmp = bmLeft;
            if (bmp != null)
            {
                // The left cap is drawn at its own width and full height, and frect then starts
                // just right of it.
                rect = new Rectangle(frect.Left, frect.Top, bmp.Width, frect.Height);
                Drawing.DrawTexture(graph, rect, bmp);
                frect = new Rectangle(frect.Left + rect.Width, frect.Top,
                                      frect.Width - rect.Width, frect.Bottom);
            }
            bmp = bmRight;
            if (bmp != null)
            {
                // The right cap is anchored to the right edge of what remains. For example, a
                // 179-pixel map with 5-pixel caps leaves the middle spanning x 5 to 174, 169
                // pixels wide.
                rect = new Rectangle(frect.Right - bmp.Width, frect.Top, bmp.Width, frect.Height);
                Drawing.DrawTexture(graph, rect, bmp);
                frect = new Rectangle(frect.Left, frect.Top, frect.Width - rect.Width, frect.Bottom);
            }
            bmp = bmMid;
            if (bmp != null)
            {
                // The middle texture fills whatever area the two caps left.
                Drawing.DrawTexture(graph, frect, bmp);
            }
            bmp = bmArrow;
            if (bmp != null)
            {
                // The arrow is drawn at its natural size, g_nArrowMargin (17) pixels in from the
                // right edge and 9 pixels down; for a 179-wide button it starts at x 162.
                rect = new Rectangle(size.Width - eNMWidget.g_nArrowMargin,
                                     9, bmp.Width, bmp.Height);
                graph.DrawImage(bmp, rect);
            }

            // End
            graph.Dispose();

            // Return
            return map;
        }        


        /// <summary>
        /// This event will be rasied when the user selects something from the dropdown list
        /// </summary>
        private void frm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the field directly rather than through SelectedIndex, so neither the range
            // exception nor the equality check applies. SelectedIndexChanged is raised on every
            // call, even when the index is unchanged or the sender is not a dropdown.
            TransDropDownForm dropDown = sender as TransDropDownForm;

            if (dropDown != null)
            {
                // if the SelectedIndex is changed, we call parent's rePaint() method
                if (dropDown.SelectedIndex >= 0 && dropDown.SelectedIndex < this.lstAP.Count)
                {
                    // Change the picture
                    selectedIndex = dropDown.SelectedIndex;

                    ItemInTransDropDownForm item = this.lstAP[selectedIndex] as ItemInTransDropDownForm;
                    if (item != null)
                    {
                        this.itemSelcted = item;
                        // Same 13-character truncation as the SelectedIndex setter.
                        string strName = item.m_strItem;
                        if (strName.Length > MAX_WORDS)
                            strName = strName.Substring(0, MAX_WORDS) + "...";

                        labelAP.Text = strName;
                        pictureImage1.Image = item.m_bmPic1;
                        pictureImage2.Image = item.m_bmPic2;
                        this.OnPaint(pictureImage1.Bounds);
                        this.OnPaint(pictureImage2.Bounds);
                    }
                    else
                    {
                        // reset to default
                        this.itemSelcted = null;
                        pictureImage1.Image = null;
                        pictureImage2.Image = null;
                        labelAP.Text = "";
                        selectedIndex = -1;						
                    }
                }
                else
                {
                    // reset to default
                    this.itemSelcted = null;
                    pictureImage1.Image = null;
                    pictureImage2.Image = null;
                    labelAP.Text = "";
                    selectedIndex = -1;
                }
            }

            // fire event!
            if (this.SelectedIndexChanged != null)
            {
                // Raised unconditionally; afterwards the base class's close button is hidden.
                SelectedIndexChanged(this, new EventArgs());
            }

            // hide the close button
            this.buttonClose.Visible = false;
        }

        /// <summary>
        /// 定時更換 Icon
        /// </summary>
        private void timerIcon_Tick(object sender, EventArgs e)
        {
            // Stops itself once the state has left CONNECTING, so the animation ends even if the
            // timer was left running.
            if (m_nStatus != WidgetState.CONNECTING)
            {
                timerIcon.Stop();
                return;
            }
            // With no frames there is nothing to show, so the timer stops instead of indexing an
            // empty list.
            if (arrayAnimation.Count == 0)
            {
                timerIcon.Stop();
                return;
            }

            // Advances and then wraps: with 15 frames, index 14 is followed by 0. Because nFrame
            // is 0 when the timer starts, the first tick shows index 1.
            nFrame++;

            if (nFrame >= arrayAnimation.Count)
            {
                nFrame = 0;
            }

            // Any exception from setting the image or repainting is swallowed. The previous image
            // stays, and the timer keeps ticking.
            try
            {
                pictureIcon.Image = arrayAnimation[nFrame] as Bitmap;
                this.OnPaint(pictureIcon.Bounds);               
            }
            catch
            {

            }

        }

        #region eNMWidget Comminucation
       
        /// <summary>
        /// Shows a name and images supplied by the caller without consulting lstAP; the name is not
        /// truncated and itemSelcted is left untouched.
        /// </summary>
        public void SetAPItem(string strAP, Bitmap bmImage1, Bitmap bmImage2)
        {
            labelAP.Text = strAP;
            pictureImage1.Image = bmImage1;
            pictureImage2.Image = bmImage2;

            // Repaints only the AP button's bounds.
            this.OnPaint(this.imageBtnAP.Bounds);
            // release when SSID == N/A occur. Otherwise, when the user reclick the AP image button, the nothing could be selected agian
            if (selectedIndex != -1)
            {
                selectedIndex = -1;

                // fire event!
                if (this.SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// this event will be raied when the items in AP changed.
        /// we need to close the form and set the SelectedIndex properly.
        /// </summary>
        private void lstAP_ItemChanged(object sender, EventArgs e)
        {
            // close the dropdown list
            if (this.frm != null)
            {
                // Any open dropdown is closed, since its indices were taken from the list before
                // the change.
                this.frm.Close();
            }

            // keep the selected index, if needed
            if (selectedIndex != -1 && this.itemSelcted != null)
            {
                // Searches by reference for the remembered item. If it now sits at another index,
                // for example moved from 2 to 0, selectedIndex follows it and the event fires.
                for (int i = 0; i < this.lstAP.Count; ++i)
                {
                    if (this.lstAP[i] == this.itemSelcted)
                    {
                        // index changed!
                        if (selectedIndex != i)
                        {
                            selectedIndex = i;

                            // fire event!
                            if (this.SelectedIndexChanged != null)
                            {
                                this.SelectedIndexChanged(this, new EventArgs());
                            }
                        }
                    }
                }

                // The kept item is no longer listed: the index is cleared, as below.
                if (selectedIndex >= this.lstAP.Count || this.lstAP[selectedIndex] != this.itemSelcted)
                {
                    // Reached when the item was not found, so selectedIndex still points at its
                    // old slot. That slot is either past the end or now holds another item, and
                    // the bounds test runs first, so the list is not indexed out of range. For
                    // example, a three-item list that loses the kept item at index 2 gives 2 >= 2
                    // and clears the selection.
                    selectedIndex = -1;
                    this.itemSelcted = null;

                    // fire event!
                    if (this.SelectedIndexChanged != null)
                    {
                        SelectedIndexChanged(this, new EventArgs());
                    }
                }
            }
            else
            {
                // With no remembered item, a set index is simply cleared, and the event fires only
                // if there was one.
                if (selectedIndex != -1)
                {
                    selectedIndex = -1;

                    // fire event!
                    if (this.SelectedIndexChanged != null)
                    {
                        SelectedIndexChanged(this, new EventArgs());
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Method: GetHandler (Use FindWindow to do it)
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Method: PostMessage
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern Int32 PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        #region Fields

        private const int WM_USER = 0x400;
        /// <summary>
        /// Message id posted by callAP, together with a wParam of 4000 and an lParam of 0.
        /// </summary>
        private const int WM_ETFLAUNCH = 2307;

        /// <summary>
        /// Length of list word
        /// </summary>
        private const int MAX_WORDS = 13;

        /// <summary>
        /// Right
        /// </summary>	
        private static int g_nArrowMargin = 17;

        /// <summary>
        /// Selected AP item
        /// </summary>        
        private ItemInTransDropDownForm itemSelcted;
        #endregion
    }
}
