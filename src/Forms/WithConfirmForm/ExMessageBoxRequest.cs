/*
 * Confirmation dialog whose width is fitted to its message before it is shown modally. Each Show
 * overload splits the text into lines, measures the widest line in the label's font, sets the form
 * width to that width plus EXTRA_WIDTH, then assigns the text and calls ShowDialog. Resizing
 * recenters the button panel, and getCheck reports the checkbox state after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SupportLibrary.Forms.WithConfirmForm
{
    partial class ExMessageBoxRequest : Form, IMessageBoxWithConfirm
    {
        private const int EXTRA_WIDTH = 80;
        public string Message
        {
            get { return lb_Message.Text; }
            set
            {
                lb_Message.Text = value;
            }
        }
        public ExMessageBoxRequest()
        {
            InitializeComponent();
            this.DialogResult = DialogResult.No;
        }
        /// <summary>
        /// Closes this dialog first, then asks the main frame, through its handle, to run
        /// ShowRequestForm.
        /// </summary>
        private void bt_Ignore_Click(object sender, EventArgs e)
        {
            this.Close();            
            Worker.MessageNotifier.CreateMessage(Communication.Commons.CommonStaticVars.MainframeHandle, new
                ShowRequestFormDelegate(CommonVariables.EnvironmentVars.ShowRequestForm),null);
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        public DialogResult Show(string text, string caption, IWin32Window handle)
        {
            // Text that is empty or only whitespace returns DialogResult.None without showing
            // anything. For example, a widest line of 300 px gives a form 380 px wide; the height
            // stays the same.
            if (text.Trim() == "") return DialogResult.None;
            this.Text = caption;
            this.StartPosition = FormStartPosition.CenterScreen;
            System.Drawing.Graphics g = this.CreateGraphics();            
            System.Drawing.SizeF size = getMaxSize(getLineColect(text), g, this.lb_Message.Font);
            g.Dispose();
            this.Size = new System.Drawing.Size(EXTRA_WIDTH + (int)size.Width, this.Size.Height);
            this.Message = text;
            return this.ShowDialog(handle);
        }
        public DialogResult Show(string text)
        {
            if (text.Trim() == "") return DialogResult.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            System.Drawing.Graphics g = this.CreateGraphics();
            System.Drawing.SizeF size = getMaxSize(getLineColect(text), g, this.lb_Message.Font);
            g.Dispose();
            this.Size = new System.Drawing.Size(EXTRA_WIDTH + (int)size.Width, this.Size.Height);
            this.Message = text;
            return this.ShowDialog();
        }
        /// <summary>
        /// Keeps the whole SizeF of the widest line, though callers use only its Width; a null or
        /// empty list gives SizeF.Empty.
        /// </summary>
        private static System.Drawing.SizeF getMaxSize(List<string> list,System.Drawing.Graphics g,System.Drawing.Font font)
        {
            if (list == null || list.Count==0) return System.Drawing.SizeF.Empty;
            System.Drawing.SizeF size = g.MeasureString(list[0],font);
            System.Drawing.SizeF tmpsize = System.Drawing.SizeF.Empty;
            for (int i = 1; i < list.Count; i++)
            {
                tmpsize = g.MeasureString(list[i],font);
                if (tmpsize.Width > size.Width)
                {
                    size = tmpsize;
                }
            }
            return size;
   
        }
        /// <summary>
        /// Splits on '\n' only, so a '\r' before it stays on the measured line. Empty lines in the
        /// middle are kept, but a trailing empty piece is dropped: "a\n\nb" gives "a", "", "b",
        /// while "ab\n" gives only "ab".
        /// </summary>
        private static List<string> getLineColect(string s)
        {
            char token = '\n';
            List<string> list = new List<string>();
            if (s == "")
            {
                return list;
            }
            int pos = -1;
            do
            {
                pos = s.IndexOf(token);
                if (pos >= 0)
                {
                    list.Add(s.Substring(0, pos));
                    s = s.Substring(pos + 1);  
                }
                else
                {
                    if (s != "")
                    {
                        list.Add(s);
                    }
                }
            } while (pos >= 0);
            return list;
        }        

        /// <summary>
        /// Centers the button panel horizontally and keeps its vertical position; a form width of
        /// 380 with a panel width of 167 gives X = 106.
        /// </summary>
        private void ExMessageBox_Resize(object sender, EventArgs e)
        {
            panel_Buttons.Location = new System.Drawing.Point((this.Size.Width - this.panel_Buttons.Size.Width) / 2, panel_Buttons.Location.Y);
        }

        public bool getCheck()
        {
            return this.cb_Check.Checked;
        }
    }
}
