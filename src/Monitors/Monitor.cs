/*
 * One shared instance appends a tab-separated line, with a timestamp, the change and what changed,
 * to a log beside the program. It does so for each licence-key insert or update, given either a
 * configuration row or a decoded product code.
 */
using System;
using System.IO;
using DllProductCodeGenerator;
using Entities;

namespace Monitors
{
    /// <summary>
    /// Records each licence-key change, one line a change (when, which change, what) in a log
    /// file beside the running program.
    /// </summary>
    public class Monitor
    {
        /// <summary>
        /// Created when the class loads; the private constructor means getMonitor's instance is the
        /// only one.
        /// </summary>
        private static readonly Monitor handle = new Monitor();

        private readonly string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "licensekey_monitor.log");

        private Monitor()
        {
        }

        public static Monitor getMonitor()
        {
            return handle;
        }

        public void CreateInsertLicenseKey(ConfigurationEntity entity)
        {
            Write("INSERT LicenseKey", describe(entity));
        }

        public void CreateUpdateLicenseKey(ConfigurationEntity entity)
        {
            Write("UPDATE LicenseKey", describe(entity));
        }

        public void CreateInsertLicenseKey(ProductCode code)
        {
            Write("INSERT LicenseKey", describe(code));
        }

        public void CreateUpdateLicenseKey(ProductCode code)
        {
            Write("UPDATE LicenseKey", describe(code));
        }

        private static string describe(ConfigurationEntity entity)
        {
            // Gives name=value, for example "KEY=abc".
            return entity.ConfigurationName + "=" + entity.ConfigurationValue;
        }

        private static string describe(ProductCode code)
        {
            // Gives for example "ProductCode RegisterDate=yyyy-MM-dd WarrantyMonths=12", with the
            // date written in that pattern.
            return "ProductCode RegisterDate=" + code.RegisterDate.ToString("yyyy-MM-dd") + " WarrantyMonths=" + code.WarrantyMonths;
        }

        private void Write(string change, string what)
        {
            // Locks on the single instance so appends from different threads don't interleave
            // within the file.
            lock (this)
            {
                File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + change + "\t" + what + Environment.NewLine);
            }
        }
    }
}
