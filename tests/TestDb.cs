/*
 * Test support that runs SQL against a MySQL test database and drives modal dialogs. Connection
 * details come from environment variables, with defaults when a variable is unset. Reset stores
 * those details under DB_INFO in the shared configuration, then rebuilds the tables from
 * schema.sql. Answer polls open forms on a timer so a test can act on a dialog while the blocking
 * show call waits.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ConfigSupport;
using Entities.SystemInfoEntities;
using MySql.Data.MySqlClient;

namespace SupportLibrary.Tests
{
    /// <summary>
    /// The test database (CLINIC_DB_* settings, database clinic_test by default), made anew from
    /// the schema file, and DB_INFO pointing at it.
    /// </summary>
    static class TestDb
    {
        public static DBInfoEntity Info()
        {
            DBInfoEntity db = new DBInfoEntity();
            db.Server = Setting("CLINIC_DB_SERVER", "localhost");
            // A port value that isn't a number makes int.Parse throw.
            db.Port = int.Parse(Setting("CLINIC_DB_PORT", "3306"));
            db.UserName = Setting("CLINIC_DB_USER", "clinic");
            db.DBPass = Setting("CLINIC_DB_PASS", "clinic");
            db.DBName = Setting("CLINIC_TEST_DB_NAME", "clinic_test");
            return db;
        }

        private static string Setting(string name, string fallback)
        {
            // Only an unset variable falls back; one set to an empty string stays empty.
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        public static void Reset()
        {
            ConfigManager.getConfiguration().AddConfig("DB_INFO", Info());
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            // The drop is sent before the schema text in one command, so the schema's statements
            // find none of these tables.
            Exec("DROP TABLE IF EXISTS configuration, module, module_function, employee, patient, appointment;" + schema);
        }

        public static object Exec(string sql, params object[] values)
        {
            DBInfoEntity db = Info();
            string connection = string.Format("Server={0};Port={1};User Id={2};Password={3};Database={4};CharacterSet=utf8mb4",
                db.Server, db.Port, db.UserName, db.DBPass, db.DBName);
            using (MySqlConnection conn = new MySqlConnection(connection))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                // Values bind in order as @p0, @p1 and so on, so Exec("SELECT name FROM patient
                // WHERE id=@p0", 5) binds 5.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                // Returns the first column of the first row, or null when there are no rows.
                return cmd.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// Clicks through a modal dialog: act runs on the dialog once show has opened it.
    /// </summary>
    static class Dialogs
    {
        public static T Answer<T>(Func<T> show, Action<Form> act)
        {
            // This timer ticks on the UI thread, whose messages the modal dialog's loop keeps
            // handling while show blocks.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.Modal || !form.Visible) continue;
                    // Stopping first keeps later ticks from acting again while act runs.
                    timer.Stop();
                    act(form);
                    return;
                }
            };
            timer.Start();
            try
            {
                return show();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Finds the button by name among nested controls and throws if none matches.
        /// </summary>
        public static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }
    }
}
