/*
 * Shows a modal dialog in place of MessageBox: each static Show overload builds a form, sets
 * caption, buttons, message and, in the longer overloads, the icon, shows it with ShowDialog and
 * returns the DialogResult set by the clicked button. The constructor hides all six buttons and
 * wires their Click handlers, and the Buttons setter then reveals the set for the requested
 * MessageBoxButtons. Setting Message widens the form to fit the widest line of text, which raises
 * SizeChanged, and that handler recenters the button panel horizontally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SupportLibrary.Properties;

namespace SupportLibrary.Forms
{
    public partial class ExMessageBox : Form
    {
        #region const
        /// <summary>
        /// Added to the widest measured line; form width = max(MinimumSize.Width, 80 + width), so a
        /// 250-pixel line gives 330 and a 100-pixel line gives max(264, 180) = 264.
        /// </summary>
        private const int EXTRA_WIDTH = 80;
        #endregion const

        #region Constructor
        public ExMessageBox()
        {
            InitializeComponent();

            //Abort
            bt_Abort.Visible = false;
            // Every button starts hidden, so the Buttons setter only ever has to show buttons.
            bt_Abort.Click += new EventHandler(bt_Abort_Click);

            //Ignore
            bt_Ignore.Visible = false;
            bt_Ignore.Click += new EventHandler(bt_Ignore_Click);

            //No
            bt_No.Visible = false;
            bt_No.Click += new EventHandler(bt_No_Click);

            //Ok
            bt_Ok.Visible = false;
            bt_Ok.Click += new EventHandler(bt_Ok_Click);

            //Retry
            bt_Retry.Visible = false;
            bt_Retry.Click += new EventHandler(bt_Retry_Click);

            //Yes
            bt_Yes.Visible = false;
            bt_Yes.Click += new EventHandler(bt_Yes_Click);
        }
        #endregion Constructor
        #region Properties
        protected string Message
        {
            get
            {
                return lb_Message.Text;
            }
            set
            {
                lb_Message.Text = value;
                // Making this form as big as required to fit text
                Graphics g = Graphics.FromHwnd(this.Handle);
                // Measures each '\n'-separated line with the label's font; reading Handle creates
                // the window handle before the dialog is shown.
                SizeF size = getMaxSize(getLineColect(Message), g, this.lb_Message.Font);
                g.Dispose();
                // Only the width changes and the height stays as set; the new width raises
                // SizeChanged, which recenters the button panel.
                this.Size = new Size(Math.Max(this.MinimumSize.Width, EXTRA_WIDTH + (int)size.Width), this.Size.Height);
            }

        }
        protected MessageBoxButtons Buttons
        {
            set
            {
                switch (value)
                {
                    // The designer places Abort, Retry and Ignore side by side at x 14, 95 and
                    // 176; OK shares Retry's position and Yes and No sit at 41 and 122.
                    case MessageBoxButtons.AbortRetryIgnore:
                        this.bt_Abort.Visible = true;
                        this.bt_Retry.Visible = true;
                        this.bt_Ignore.Visible = true;
                        break;
                    case MessageBoxButtons.OK:
                        this.bt_Ok.Visible = true;
                        break;
                    case MessageBoxButtons.YesNo:
                        this.bt_Yes.Visible = true;
                        this.bt_No.Visible = true;
                        break;
                }
            }
        }
        protected MessageBoxIcon Icon
        {
            set
            {
                // MessageBoxIcon.Error, Warning and Information share values with Hand,
                // Exclamation and Asterisk, so they match these cases too; None and anything else
                // get the info image.
                switch (value)
                {
                    case MessageBoxIcon.Hand:
                        this.panel_Icon.BackgroundImage = Resources.error;
                        break;
                    case MessageBoxIcon.Question:
                        this.panel_Icon.BackgroundImage = Resources.question;
                        break;
                    case MessageBoxIcon.Exclamation:
                        this.panel_Icon.BackgroundImage = Resources.warning;
                        break;
                    case MessageBoxIcon.Asterisk:
                        this.panel_Icon.BackgroundImage = Resources.info;
                        break;
                    default:
                        this.panel_Icon.BackgroundImage = Resources.info;
                        break;
                }

            }

        }

        #endregion Properties
        #region Methods
        #region Show

        public static DialogResult Show(string text)
        {
            using (ExMessageBox exMessageBox = new ExMessageBox())
            {
                // This overload clears the window caption.
                exMessageBox.Text = "";
                exMessageBox.Message = text;
                exMessageBox.Buttons = MessageBoxButtons.OK;
                exMessageBox.ShowDialog();
                // Read after the dialog has closed but before disposal; closing with the title
                // bar's close button leaves it as Cancel.
                return exMessageBox.DialogResult;
            }
        }

        public static DialogResult Show(string text, string caption)
        {
            using (ExMessageBox exMessageBox = new ExMessageBox())
            {
                exMessageBox.Text = caption;
                exMessageBox.Buttons = MessageBoxButtons.OK;
                exMessageBox.Message = text;
                exMessageBox.ShowDialog();
                return exMessageBox.DialogResult;
            }
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons button)
        {
            using (ExMessageBox exMessageBox = new ExMessageBox())
            {
                exMessageBox.Text = caption;
                exMessageBox.Buttons = button;
                exMessageBox.Message = text;
                exMessageBox.ShowDialog();
                return exMessageBox.DialogResult;
            }
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            using (ExMessageBox exMessageBox = new ExMessageBox())
            {
                exMessageBox.Text = caption;
                exMessageBox.Buttons = button;
                exMessageBox.Message = text;
                exMessageBox.Icon = icon;
                exMessageBox.ShowDialog();
                return exMessageBox.DialogResult;
            }
        }

        public static DialogResult Show(IWin32Window hWnd, string text, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            using (ExMessageBox exMessageBox = new ExMessageBox())
            {
                exMessageBox.Text = caption;
                exMessageBox.Buttons = button;
                exMessageBox.Message = text;
                exMessageBox.Icon = icon;
                // Same as the previous overload, but the dialog is owned by hWnd.
                exMessageBox.ShowDialog(hWnd);
                return exMessageBox.DialogResult;
            }
        }
        #endregion Show
        #region Event - Button click
        private void bt_Yes_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form already ends its modal loop; Close follows it.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void bt_Retry_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        private void bt_Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bt_No_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void bt_Ignore_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
            this.Close();
        }

        private void bt_Abort_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }
        #endregion Event - Button click
        #region Event - form
        private void ExMessageBox_SizeChanged(object sender, EventArgs e)
        {
            // Centers by the form's outer width, borders included: width 376 with the 264-wide
            // panel gives x = 56.
            this.panel_Buttons.Location = new Point((this.Size.Width - this.panel_Buttons.Size.Width) / 2, this.panel_Buttons.Location.Y);
        }
        #endregion Event - form
        #region utility
        private static SizeF getMaxSize(List<string> list, Graphics g, Font font)
        {
            // A null or empty list gives SizeF.Empty, so the Message setter falls back to
            // MinimumSize.Width because 80 + 0 is below it.
            if ((list == null) || (list.Count == 0)) return SizeF.Empty;
            SizeF maxSize;
            // Keeps the widest line's size; the height returned is that line's height, not a total
            // for all lines.
            maxSize = g.MeasureString(list[0], font);
            SizeF tmpSize = SizeF.Empty;
            for (int i = 1; i < list.Count; i++)
            {
                tmpSize = g.MeasureString(list[i], font);
                if (tmpSize.Width > maxSize.Width)
                {
                    maxSize = tmpSize;
                }
            }
            return maxSize;
        }
        /// <summary>
        /// Splits on '\n' only, so "ab\r\ncd" gives "ab\r" and "cd"; "a\n\nb" keeps an empty middle
        /// entry, while a trailing '\n' adds no empty last entry.
        /// </summary>
        private static List<string> getLineColect(string s)
        {
            char token = '\n';
            List<string> c = new List<string>();
            // An empty message gives an empty list, which leads to the minimum width.
            if (s == "")
            {
                return c;
            }
            int pos = -1;
            do
            {
                pos = s.IndexOf(token);
                if (pos >= 0)
                {
                    c.Add(s.Substring(0, pos));
                    s = s.Substring(pos + 1);
                }
                else if (s != "")
                {
                    c.Add(s);
                }
            } while (pos >= 0);
            return c;
        }
        #endregion
        #region Event Handler
        public void EndLogOut(Worker.Events.CallbackEvent e)
        {
            return;
        }
        #endregion
        #region dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container when it exists, then lets Form release
            // the window.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion Methods
    }
}
