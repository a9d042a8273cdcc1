using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SupportLibrary.Forms.WithConfirmForm
{
    partial class ExMessageBox : Form , IMessageBoxWithConfirm
    {
        private const int EXTRA_WIDTH = 80;
        private System.Windows.Forms.Panel panel_Icon;
        private System.Windows.Forms.Panel panel_Buttons;
        private System.Windows.Forms.Label lb_Message;        
        private System.Windows.Forms.Button bt_Ok;
        private System.Windows.Forms.CheckBox cb_Check;
        protected string Message
        {
            get { return lb_Message.Text; }
            set {
                lb_Message.Text = value;
                System.Drawing.Graphics g = this.CreateGraphics();
                System.Drawing.SizeF size = getMaxSize(getLineColect(Message), g, this.lb_Message.Font);
                g.Dispose();
                this.Size = new System.Drawing.Size(Math.Max(this.MinimumSize.Width, EXTRA_WIDTH + (int)size.Width), this.Size.Height);
            }
        }

        private System.ComponentModel.IContainer components = null;

        public ExMessageBox()
        {
            InitializeComponent();
            this.DialogResult = DialogResult.OK;
        }
        public DialogResult Show(string text)
        {
            this.Text = "";
            this.Message = text;
            this.ShowDialog();
            return this.DialogResult;
        }
        public DialogResult Show(string text, string caption, IWin32Window handle)
        {
            this.Text = caption;
            this.Message = text;
            this.ShowDialog(handle);
            return this.DialogResult;
        }

        private void bt_Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ExMessageBox_SizeChanged(object sender, EventArgs e)
        {
            panel_Buttons.Location = new System.Drawing.Point((this.Size.Width - this.panel_Buttons.Size.Width) / 2, panel_Buttons.Location.Y); 
        }
        private static System.Drawing.SizeF getMaxSize(List<string> list, System.Drawing.Graphics g, System.Drawing.Font font)
        {
            if (list == null || list.Count == 0) return System.Drawing.SizeF.Empty;
            System.Drawing.SizeF size = g.MeasureString(list[0], font);
            System.Drawing.SizeF tmpsize = System.Drawing.SizeF.Empty;
            for (int i = 1; i < list.Count; i++)
            {
                tmpsize = g.MeasureString(list[i], font);
                if (tmpsize.Width > size.Width)
                {
                    size = tmpsize;
                }
            }
            return size;

        }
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

        public bool getCheck()
        {
            return this.cb_Check.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.panel_Buttons = new System.Windows.Forms.Panel();
            this.bt_Ok = new System.Windows.Forms.Button();
            this.lb_Message = new System.Windows.Forms.Label();
            this.panel_Icon = new System.Windows.Forms.Panel();
            this.cb_Check = new System.Windows.Forms.CheckBox();
            this.panel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Buttons
            // 
            this.panel_Buttons.BackColor = System.Drawing.Color.Transparent;
            this.panel_Buttons.Controls.Add(this.bt_Ok);
            this.panel_Buttons.Location = new System.Drawing.Point(62, 64);
            this.panel_Buttons.Name = "panel_Buttons";
            this.panel_Buttons.Size = new System.Drawing.Size(264, 35);
            this.panel_Buttons.TabIndex = 9;
            // 
            // bt_Ok
            // 
            this.bt_Ok.Location = new System.Drawing.Point(95, 5);
            this.bt_Ok.Name = "bt_Ok";
            this.bt_Ok.Size = new System.Drawing.Size(75, 23);
            this.bt_Ok.TabIndex = 11;
            this.bt_Ok.Text = "OK";
            this.bt_Ok.UseVisualStyleBackColor = true;
            this.bt_Ok.Click += new System.EventHandler(this.bt_Ok_Click);
            // 
            // lb_Message
            // 
            this.lb_Message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_Message.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lb_Message.Location = new System.Drawing.Point(59, 2);
            this.lb_Message.MinimumSize = new System.Drawing.Size(167, 43);
            this.lb_Message.Name = "lb_Message";
            this.lb_Message.Size = new System.Drawing.Size(306, 43);
            this.lb_Message.TabIndex = 8;
            this.lb_Message.Text = "Bạn muốn gửi thông tin đăng ký các module\r\ntới nhà cung câp?";
            this.lb_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_Icon
            // 
            this.panel_Icon.BackgroundImage = global::SupportLibrary.Properties.Resources.info;
            this.panel_Icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_Icon.Location = new System.Drawing.Point(21, 12);
            this.panel_Icon.Name = "panel_Icon";
            this.panel_Icon.Size = new System.Drawing.Size(32, 32);
            this.panel_Icon.TabIndex = 10;
            // 
            // cb_Check
            // 
            this.cb_Check.AutoSize = true;
            this.cb_Check.Location = new System.Drawing.Point(76, 46);
            this.cb_Check.Name = "cb_Check";
            this.cb_Check.Size = new System.Drawing.Size(182, 17);
            this.cb_Check.TabIndex = 11;
            this.cb_Check.Text = "Không hiển thị thông báo lần sau";
            this.cb_Check.UseVisualStyleBackColor = true;
            // 
            // ExMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 101);
            this.Controls.Add(this.cb_Check);
            this.Controls.Add(this.panel_Icon);
            this.Controls.Add(this.panel_Buttons);
            this.Controls.Add(this.lb_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(264, 126);
            this.Name = "ExMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.SizeChanged += new System.EventHandler(this.ExMessageBox_SizeChanged);
            this.panel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
