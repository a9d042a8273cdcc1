/*
 * Drives ExMessageBox and ExMessageBoxWithConfirm through their real forms. Dialogs.Answer runs a
 * Show call and hands the open form to a callback, which reads controls or clicks a named button;
 * Answer returns what Show returned. The tests cover each overload's buttons, caption, text and
 * icon, and the width rule. They also cover the confirm box's ticked choice, kept in ConfigManager
 * and in config.dat, and the request box, whose agreement runs EnvironmentVars.ShowRequestForm on
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CommonVariables;
using Communication.Commons;
using ConfigSupport;
using SupportLibrary.Forms;
using Xunit;

namespace SupportLibrary.Tests
{
    public class MessageBoxTests
    {
        /// <summary>
        /// Names of the visible buttons in panel_Buttons, sorted so a layout compares without
        /// depending on control order.
        /// </summary>
        private static List<string> VisibleButtons(Form form)
        {
            List<string> names = new List<string>();
            foreach (Control button in form.Controls.Find("panel_Buttons", true)[0].Controls)
                if (button.Visible) names.Add(button.Name);
            names.Sort();
            return names;
        }

        [Fact]
        public void Show_returns_the_button_clicked_with_caption_message_and_icon()
        {
            string caption = null, message = null;
            Image icon = null;
            DialogResult result = Dialogs.Answer(() => ExMessageBox.Show("Xóa lịch hẹn?", "Xác nhận", MessageBoxButtons.YesNo, MessageBoxIcon.Question), form =>
            {
                caption = form.Text;
                message = form.Controls.Find("lb_Message", true)[0].Text;
                icon = form.Controls.Find("panel_Icon", true)[0].BackgroundImage;
                // Clicking bt_No closes the box, so Show returns No.
                Dialogs.Click(form, "bt_No");
            });
            Assert.Equal(DialogResult.No, result);
            Assert.Equal("Xác nhận", caption);
            Assert.Equal("Xóa lịch hẹn?", message);
            Assert.NotNull(icon);
        }

        [Fact]
        public void Each_overload_shows_its_button_layout_and_the_close_box_gives_Cancel()
        {
            List<string> layout = null;
            // Each call gives a new callback that records the layout and clicks the first name in
            // sorted order, such as bt_Abort for AbortRetryIgnore.
            Func<Action<Form>> remember = () => form => { layout = VisibleButtons(form); Dialogs.Click(form, layout[0]); };

            Assert.Equal(DialogResult.Abort, Dialogs.Answer(() => ExMessageBox.Show("a", "c", MessageBoxButtons.AbortRetryIgnore), remember()));
            Assert.Equal(new[] { "bt_Abort", "bt_Ignore", "bt_Retry" }, layout);
            // The message-only and message-and-caption overloads both show only bt_Ok.
            Assert.Equal(DialogResult.OK, Dialogs.Answer(() => ExMessageBox.Show("a"), remember()));
            Assert.Equal(new[] { "bt_Ok" }, layout);
            Assert.Equal(DialogResult.OK, Dialogs.Answer(() => ExMessageBox.Show("a", "c"), remember()));
            Assert.Equal(new[] { "bt_Ok" }, layout);
            Assert.Equal(DialogResult.Ignore, Dialogs.Answer(() => ExMessageBox.Show("a", "c", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error),
                form => Dialogs.Click(form, "bt_Ignore")));

            using (Form owner = new Form())
            {
                owner.Show();
                // Closing the form rather than pressing a button gives Cancel, here with an owner
                // window.
                Assert.Equal(DialogResult.Cancel, Dialogs.Answer(() => ExMessageBox.Show(owner, "a", "c", MessageBoxButtons.YesNo, MessageBoxIcon.Warning),
                    form => form.Close()));
            }
        }

        [Fact]
        public void The_form_widens_to_its_longest_line_and_keeps_the_buttons_centred()
        {
            // A line of 120 W characters widens the form past 400 px.
            string longLine = new string('W', 120);
            int width = 0;
            Point panel = Point.Empty;
            Dialogs.Answer(() => ExMessageBox.Show("short\n" + longLine + "\nshort", "c", MessageBoxButtons.OK), form =>
            {
                width = form.Width;
                Control buttons = form.Controls.Find("panel_Buttons", true)[0];
                panel = buttons.Location;
                // The button panel is centred: its X is (form width − panel width) / 2.
                Assert.Equal((form.Width - buttons.Width) / 2, panel.X);
                // The form's width is the measured width of its longest line plus 80 px.
                using (Graphics g = form.CreateGraphics())
                    Assert.Equal(80 + (int)g.MeasureString(longLine, form.Controls.Find("lb_Message", true)[0].Font).Width, form.Width);
                form.Close();
            });
            Assert.True(width > 400);

            Dialogs.Answer(() => ExMessageBox.Show("ok"), form => { width = form.Width; form.Close(); });
            // A short message keeps the form at 264 px.
            Assert.Equal(264, width);
        }

        [Fact]
        public void Confirm_box_ticked_is_not_shown_again_and_unticked_shows_again()
        {
            // A new name on each run, so an answer saved earlier can't hide the box.
            string name = "CONFIRM_" + Guid.NewGuid().ToString("N");
            int shown = 0;
            Action<Form> untick = form => { shown++; Dialogs.Click(form, "bt_Ok"); };
            Action<Form> tick = form => { shown++; ((CheckBox)form.Controls.Find("cb_Check", true)[0]).Checked = true; Dialogs.Click(form, "bt_Ok"); };

            Assert.Equal(DialogResult.OK, Dialogs.Answer(() => ExMessageBoxWithConfirm.Show(name, "Nhắc lịch", false), untick));
            // Left unticked, OK stores nothing under the name.
            Assert.Null(ConfigManager.getConfiguration().getConfig(name));
            Assert.Equal(DialogResult.OK, Dialogs.Answer(() => ExMessageBoxWithConfirm.Show(name, "Nhắc lịch", "c", false, null), tick));
            Assert.Equal(2, shown);
            // Ticked, the name is stored as false in ConfigManager and in config.dat, a
            // BinaryFormatter Dictionary<string, object>.
            Assert.Equal(false, ConfigManager.getConfiguration().getConfig(name));
            using (Stream file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.dat")))
                Assert.Equal(false, ((Dictionary<string, object>)new BinaryFormatter().Deserialize(file))[name]);

            // Once the name is stored, Show returns None without showing the form, so shown stays
            // at 2.
            Assert.Equal(DialogResult.None, Dialogs.Answer(() => ExMessageBoxWithConfirm.Show(name, "Nhắc lịch", false), untick));
            Assert.Equal(2, shown);
        }

        [Fact]
        public void Request_box_agreed_runs_the_request_form_on_the_main_window_and_cancelled_does_not()
        {
            int requests = 0;
            int uiThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
            using (Form main = new Form())
            {
                main.Show();
                // ShowRequestForm checks the thread it runs on and counts each run.
                CommonStaticVars.MainframeHandle = main;
                EnvironmentVars.ShowRequestForm = () => { Assert.Equal(uiThread, System.Threading.Thread.CurrentThread.ManagedThreadId); requests++; };
                string name = "REQUEST_" + Guid.NewGuid().ToString("N");

                // A message made only of spaces returns None without any callback.
                Assert.Equal(DialogResult.None, ExMessageBoxWithConfirm.Show(name, "  ", "c", true, main));

                // Cancel starts no request; DoEvents runs any queued call before the count is
                // checked.
                Dialogs.Answer(() => ExMessageBoxWithConfirm.Show(name, "Gửi đăng ký?", "c", true, main), form => Dialogs.Click(form, "bt_Cancel"));
                Application.DoEvents();
                Assert.Equal(0, requests);

                // Agreeing with bt_Ignore starts the request later on the UI thread, so the loop
                // pumps messages for up to 50 × 20 ms = 1 s.
                Dialogs.Answer(() => ExMessageBoxWithConfirm.Show(name, "Gửi đăng ký?", true), form => Dialogs.Click(form, "bt_Ignore"));
                for (int i = 0; i < 50 && requests == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal(1, requests);
            }
        }
    }
}
