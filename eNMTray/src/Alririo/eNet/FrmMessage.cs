using System.Drawing;
using System.Windows.Forms;

namespace Alririo.eNet
{
    /// <summary>
    /// The tray's message dialog: a caption, a message and an OK button, with a Cancel button when
    /// the mode asks for it. SetMode picks the buttons' labels.
    /// </summary>
    internal class FrmMessage : Form
    {
        /// <summary>
        /// ShowMessage modes: OK only, or OK and Cancel.
        /// </summary>
        public const int MODE_OK = 0;
        public const int MODE_OK_CANCEL = 1;

        /// <summary>
        /// SetMode label modes: "OK"/"Cancel", or "Yes"/"No".
        /// </summary>
        public const int LABEL_OK_CANCEL = 0;
        public const int LABEL_YES_NO = 1;

        protected Label m_lblMessage;
        protected Button m_btnOK;
        protected Button m_btnCancel;
        protected bool m_bOKPressed;

        public FrmMessage()
        {
            this.m_lblMessage = new Label();
            this.m_btnOK = new Button();
            this.m_btnCancel = new Button();
            this.m_lblMessage.Location = new Point(12, 12);
            this.m_lblMessage.Size = new Size(296, 60);
            this.m_btnOK.Location = new Point(152, 80);
            this.m_btnOK.Size = new Size(75, 23);
            this.m_btnOK.DialogResult = DialogResult.OK;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            this.m_btnCancel.Location = new Point(233, 80);
            this.m_btnCancel.Size = new Size(75, 23);
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(320, 115);
            this.Controls.Add(this.m_lblMessage);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.SetMode(LABEL_OK_CANCEL);
        }

        public void SetMode(int nLabelMode)
        {
            if (nLabelMode == LABEL_YES_NO)
            {
                this.m_btnOK.Text = "Yes";
                this.m_btnCancel.Text = "No";
            }
            else
            {
                this.m_btnOK.Text = "OK";
                this.m_btnCancel.Text = "Cancel";
            }
        }

        public void ShowMessage(int nMode, string strCaption, string strMsg)
        {
            this.Text = strCaption;
            this.m_lblMessage.Text = strMsg;
            // With OK only, the OK button takes the Cancel button's place at the right.
            this.m_btnCancel.Visible = nMode == MODE_OK_CANCEL;
            if (nMode != MODE_OK_CANCEL)
            {
                this.m_btnOK.Location = this.m_btnCancel.Location;
            }
        }

        public bool isOKPressed()
        {
            return this.m_bOKPressed;
        }

        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
            this.m_bOKPressed = true;
        }
    }
}
