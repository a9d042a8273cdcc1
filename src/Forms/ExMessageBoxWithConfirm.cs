/*
 * Shows a message box that the user can turn off for good. A boolean configuration entry, keyed by
 * the caller's name, decides whether the box appears. If the user ticks the form's check box,
 * false is stored under that name, and later calls return DialogResult.None without showing
 * anything. Each call builds a new form, shows it, saves the choice and then disposes it.
 */
using System.Windows.Forms;
using SupportLibrary.Forms.WithConfirmForm;
using ConfigSupport;

namespace SupportLibrary.Forms
{
    public static class ExMessageBoxWithConfirm
    {
        public static DialogResult Show(string configName,string text,bool adminShow)
        {
            if (!getConfigState(configName))
                return DialogResult.None;
            IMessageBoxWithConfirm frm = getForm(adminShow);
            DialogResult result = frm.Show(text);
            saveConfig(frm, configName);
            ((Form)frm).Dispose();
            return result;
        }

        public static DialogResult Show(string configName, string text, string caption,bool adminShow, IWin32Window handle)
        {
            if (!getConfigState(configName))
                return DialogResult.None;
            IMessageBoxWithConfirm frm = getForm(adminShow);
            DialogResult result = frm.Show(text, caption, handle);
            saveConfig(frm, configName);
            ((Form)frm).Dispose();
            return result;
        }

        private static bool getConfigState(string configName)
        {
            try
            {
                object obj =ConfigManager.getConfiguration().getConfig(configName);
                return (bool)obj;
            }
            catch
            {
                // A setting that is missing, unreadable or not a bool counts as enabled, so the
                // box shows by default.
                return true;
            }
        }

        private static void saveConfig(IMessageBoxWithConfirm frm, string configName)
        {
            if (frm.getCheck() == false)
                return;
            ConfigManager manager = ConfigManager.getConfiguration();
            manager.AddConfig(configName, false);
            manager.Save();
        }

        private static IMessageBoxWithConfirm getForm(bool adminShow)
        {
            // adminShow selects the request variant. Both forms must also derive from Form,
            // because Show casts to Form to call Dispose.
            if (adminShow)
            {
                return new ExMessageBoxRequest();
            }
            return new WithConfirmForm.ExMessageBox();
        }
    }
}
