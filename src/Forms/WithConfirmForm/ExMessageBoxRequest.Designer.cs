using System;

namespace SupportLibrary.Forms.WithConfirmForm
{
    partial class ExMessageBoxRequest
    {
        private System.Windows.Forms.Label lb_Message;
        private System.Windows.Forms.Button bt_Ignore;
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.Panel panel_Buttons;
        private System.Windows.Forms.Panel panel_Icon;
        private System.Windows.Forms.CheckBox cb_Check;
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExMessageBoxRequest));
            this.lb_Message = new System.Windows.Forms.Label();
            this.bt_Ignore = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.panel_Buttons = new System.Windows.Forms.Panel();
            this.panel_Icon = new System.Windows.Forms.Panel();
            this.cb_Check = new System.Windows.Forms.CheckBox();
            this.panel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_Message
            // 
            this.lb_Message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_Message.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lb_Message.Location = new System.Drawing.Point(75, 5);
            this.lb_Message.MinimumSize = new System.Drawing.Size(167, 43);
            this.lb_Message.Name = "lb_Message";
            this.lb_Message.Size = new System.Drawing.Size(291, 43);
            this.lb_Message.TabIndex = 2;
            this.lb_Message.Text = "Bạn muốn gửi thông tin đăng ký các module\r\ntới nhà cung câp?";
            this.lb_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bt_Ignore
            // 
            this.bt_Ignore.Location = new System.Drawing.Point(3, 7);
            this.bt_Ignore.Name = "bt_Ignore";
            this.bt_Ignore.Size = new System.Drawing.Size(75, 23);
            this.bt_Ignore.TabIndex = 3;
            this.bt_Ignore.Text = "Đồng ý";
            this.bt_Ignore.UseVisualStyleBackColor = true;
            this.bt_Ignore.Click += new System.EventHandler(this.bt_Ignore_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Location = new System.Drawing.Point(84, 7);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_Cancel.TabIndex = 4;
            this.bt_Cancel.Text = "Hủy bỏ";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // panel_Buttons
            // 
            this.panel_Buttons.BackColor = System.Drawing.Color.Transparent;
            this.panel_Buttons.Controls.Add(this.bt_Cancel);
            this.panel_Buttons.Controls.Add(this.bt_Ignore);
            this.panel_Buttons.Location = new System.Drawing.Point(120, 65);
            this.panel_Buttons.Name = "panel_Buttons";
            this.panel_Buttons.Size = new System.Drawing.Size(167, 35);
            this.panel_Buttons.TabIndex = 6;
            // 
            // panel_Icon
            // 
            this.panel_Icon.BackgroundImage = global::SupportLibrary.Properties.Resources.info;
            this.panel_Icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel_Icon.Location = new System.Drawing.Point(12, 9);
            this.panel_Icon.Name = "panel_Icon";
            this.panel_Icon.Size = new System.Drawing.Size(50, 50);
            this.panel_Icon.TabIndex = 7;
            // 
            // cb_Check
            // 
            this.cb_Check.AutoSize = true;
            this.cb_Check.Location = new System.Drawing.Point(98, 48);
            this.cb_Check.Name = "cb_Check";
            this.cb_Check.Size = new System.Drawing.Size(182, 17);
            this.cb_Check.TabIndex = 12;
            this.cb_Check.Text = "Không hiển thị thông báo lần sau";
            this.cb_Check.UseVisualStyleBackColor = true;
            // 
            // ExMessageBoxRequest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 103);
            this.Controls.Add(this.cb_Check);
            this.Controls.Add(this.panel_Icon);
            this.Controls.Add(this.panel_Buttons);
            this.Controls.Add(this.lb_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExMessageBoxRequest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Xác nhận thông tin đăng ký";
            this.Resize += new System.EventHandler(this.ExMessageBox_Resize);
            this.panel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
