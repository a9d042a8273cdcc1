namespace SupportLibrary.Forms
{
    partial class ExMessageBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_Icon;
        private System.Windows.Forms.Panel panel_Buttons;
        private System.Windows.Forms.Button bt_No;
        private System.Windows.Forms.Button bt_Yes;
        private System.Windows.Forms.Label lb_Message;
        private System.Windows.Forms.Button bt_Ok;
        private System.Windows.Forms.Button bt_Ignore;
        private System.Windows.Forms.Button bt_Abort;
        private System.Windows.Forms.Button bt_Retry;
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Buttons = new System.Windows.Forms.Panel();
            this.bt_Retry = new System.Windows.Forms.Button();
            this.bt_Ignore = new System.Windows.Forms.Button();
            this.bt_Abort = new System.Windows.Forms.Button();
            this.bt_No = new System.Windows.Forms.Button();
            this.bt_Ok = new System.Windows.Forms.Button();
            this.bt_Yes = new System.Windows.Forms.Button();
            this.lb_Message = new System.Windows.Forms.Label();
            this.panel_Icon = new System.Windows.Forms.Panel();
            this.panel_Buttons.SuspendLayout();
            this.SuspendLayout();
            //
            // panel_Buttons
            //
            this.panel_Buttons.BackColor = System.Drawing.Color.Transparent;
            this.panel_Buttons.Controls.Add(this.bt_Retry);
            this.panel_Buttons.Controls.Add(this.bt_Ignore);
            this.panel_Buttons.Controls.Add(this.bt_Abort);
            this.panel_Buttons.Controls.Add(this.bt_No);
            this.panel_Buttons.Controls.Add(this.bt_Ok);
            this.panel_Buttons.Controls.Add(this.bt_Yes);
            this.panel_Buttons.Location = new System.Drawing.Point(62, 59);
            this.panel_Buttons.Name = "panel_Buttons";
            this.panel_Buttons.Size = new System.Drawing.Size(264, 35);
            this.panel_Buttons.TabIndex = 9;
            //
            // bt_Retry
            //
            this.bt_Retry.Location = new System.Drawing.Point(95, 5);
            this.bt_Retry.Name = "bt_Retry";
            this.bt_Retry.Size = new System.Drawing.Size(75, 23);
            this.bt_Retry.TabIndex = 14;
            this.bt_Retry.Text = "Thử lại";
            this.bt_Retry.UseVisualStyleBackColor = true;
            //
            // bt_Ignore
            //
            this.bt_Ignore.Location = new System.Drawing.Point(176, 5);
            this.bt_Ignore.Name = "bt_Ignore";
            this.bt_Ignore.Size = new System.Drawing.Size(75, 23);
            this.bt_Ignore.TabIndex = 13;
            this.bt_Ignore.Text = "Bỏ qua";
            this.bt_Ignore.UseVisualStyleBackColor = true;
            //
            // bt_Abort
            //
            this.bt_Abort.Location = new System.Drawing.Point(14, 5);
            this.bt_Abort.Name = "bt_Abort";
            this.bt_Abort.Size = new System.Drawing.Size(75, 23);
            this.bt_Abort.TabIndex = 12;
            this.bt_Abort.Text = "Hủy bỏ";
            this.bt_Abort.UseVisualStyleBackColor = true;
            //
            // bt_No
            //
            this.bt_No.Location = new System.Drawing.Point(122, 5);
            this.bt_No.Name = "bt_No";
            this.bt_No.Size = new System.Drawing.Size(75, 23);
            this.bt_No.TabIndex = 4;
            this.bt_No.Text = "Không";
            this.bt_No.UseVisualStyleBackColor = true;
            //
            // bt_Ok
            //
            this.bt_Ok.Location = new System.Drawing.Point(95, 5);
            this.bt_Ok.Name = "bt_Ok";
            this.bt_Ok.Size = new System.Drawing.Size(75, 23);
            this.bt_Ok.TabIndex = 11;
            this.bt_Ok.Text = "OK";
            this.bt_Ok.UseVisualStyleBackColor = true;
            //
            // bt_Yes
            //
            this.bt_Yes.Location = new System.Drawing.Point(41, 5);
            this.bt_Yes.Name = "bt_Yes";
            this.bt_Yes.Size = new System.Drawing.Size(75, 23);
            this.bt_Yes.TabIndex = 3;
            this.bt_Yes.Text = "Có";
            this.bt_Yes.UseVisualStyleBackColor = true;
            //
            // lb_Message
            //
            this.lb_Message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_Message.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lb_Message.Location = new System.Drawing.Point(59, 5);
            this.lb_Message.MinimumSize = new System.Drawing.Size(167, 43);
            this.lb_Message.Name = "lb_Message";
            this.lb_Message.Size = new System.Drawing.Size(306, 51);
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
            // ExMessageBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 101);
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

        }

        #endregion
    }
}
