/*
 * Writes database settings taken from environment variables, with fallbacks, into the shared
 * configuration and saves them. It then opens a bare main window and registers that window and a
 * request-form callback in the library's static hooks. Once the window is shown, it runs the one
 * job named by the first argument. Jobs cover message boxes, the appointment report, backup and
 * restore, and saving or decoding a licence key, and each prints its result to the console. A job
 * that throws is printed and sets the exit code to 1. The window then closes itself, which ends
 * Application.Run and returns that code.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CommonVariables;
using Communication.Commons;
using ConfigSupport;
using DllProductCodeGenerator;
using Entities.Commons;
using Entities.SystemInfoEntities;
using SupportLibrary.BackupData;
using SupportLibrary.Forms;
using SupportLibrary.LicenseKey;
using SupportLibrary.Reports;

namespace Example
{
    /// <summary>
    /// Does the host program's part: the database settings, the main window and the request form,
    /// then runs the job its arguments name and prints what comes back.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Set before Application.Run; it owns the dialogs the jobs open, and BeginInvoke goes
        /// through it to close the program.
        /// </summary>
        private static Form main;

        [STAThread]
        static int Main(string[] args)
        {
            DBInfoEntity db = new DBInfoEntity();
            db.Server = Setting("CLINIC_DB_SERVER", "localhost");
            // int.Parse throws FormatException for a non-numeric CLINIC_DB_PORT, and that happens
            // before the job handler, so it is not caught there.
            db.Port = int.Parse(Setting("CLINIC_DB_PORT", "3306"));
            db.UserName = Setting("CLINIC_DB_USER", "clinic");
            db.DBPass = Setting("CLINIC_DB_PASS", "clinic");
            db.DBName = Setting("CLINIC_DB_NAME", "clinic");
            ConfigManager config = ConfigManager.getConfiguration();
            // The database services read DB_INFO from this same configuration instance when they
            // connect, so it must be stored before any job runs.
            config.AddConfig("DB_INFO", db);
            config.Save();

            main = new Form();
            main.Text = "SupportLibrary example";
            main.Size = new Size(360, 120);
            // The library reads both hooks, so they are set before any job can open a dialog or
            // ask for the request form.
            CommonStaticVars.MainframeHandle = main;
            EnvironmentVars.ShowRequestForm = ShowRequestForm;

            int exitCode = 0;
            // Jobs run from Shown so the message loop is already running and the main window
            // exists when modal dialogs open.
            main.Shown += delegate
            {
                try
                {
                    Run(args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex);
                    exitCode = 1;
                }
                // Close is posted to the message loop rather than called inside the Shown handler;
                // closing the main window ends Application.Run.
                main.BeginInvoke(new Action(main.Close));
            };
            Application.Run(main);
            // Captured by the Shown delegate: 0 unless a job threw.
            return exitCode;
        }

        private static string Setting(string name, string fallback)
        {
            // Only an unset variable falls back; a variable set to an empty value is returned as
            // it is.
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        private static void ShowRequestForm()
        {
            Console.WriteLine("request form shown");
            Form request = new Form();
            request.Text = "Request form";
            request.Controls.Add(new Label { Text = "The host program's request form.", AutoSize = true, Location = new Point(12, 12) });
            // Modal and owned by the main window, so the calling job waits until it is closed.
            request.ShowDialog(main);
        }

        private static void Run(string[] args)
        {
            // With no arguments the job is empty and falls to the usage text.
            string job = args.Length > 0 ? args[0] : "";
            switch (job)
            {
                case "msgbox":
                    Console.WriteLine(ShowMessage(args));
                    break;
                case "confirm":
                    // Jobs that read args[1] or args[2] throw IndexOutOfRangeException when those
                    // are missing; Main's handler prints it and exits with 1.
                    Console.WriteLine(ExMessageBoxWithConfirm.Show(args[1], args[2], false));
                    break;
                case "request":
                    Console.WriteLine(ExMessageBoxWithConfirm.Show(args[1], args[2], "Xác nhận", true, main));
                    break;
                case "report":
                    // ShowDialog blocks, so "report closed" is printed only after the form is
                    // closed.
                    new AppointmentReportForm().ShowDialog(main);
                    Console.WriteLine("report closed");
                    break;
                case "backup":
                    BackupManager.getBackupManager().HandBackup(args[1]);
                    // Read back from the configuration under LAST_BACKUP_INFO, so this line
                    // depends on HandBackup having stored that entry.
                    LastBackupInfo last = (LastBackupInfo)ConfigManager.getConfiguration().getConfig("LAST_BACKUP_INFO");
                    Console.WriteLine("backup written: " + last.FileBackup + " on " + last.getDate().ToString("dd-MM-yyyy"));
                    break;
                case "restore":
                    BackupManager.getBackupManager().Restore(args[1]);
                    Console.WriteLine("restored from " + args[1]);
                    break;
                case "schedule":
                    Console.WriteLine("backup written: " + Schedule(args[1]));
                    break;
                case "savekey":
                    new ProductKeyServices().Save(args[1]);
                    Console.WriteLine("key saved");
                    break;
                case "decode":
                    ProductKeyServices services = new ProductKeyServices();
                    // "--db" decodes the key held in the database, "--file" reads the file named
                    // in args[2], and any other value is decoded as the key itself; for example
                    // "decode --file key.txt" takes the second branch.
                    ProductCode code = args[1] == "--db" ? services.DecodeFromDB()
                        : args[1] == "--file" ? services.DecodeFromFile(args[2]) : services.DecodeFromString(args[1]);
                    // A null code is reported as a refused key instead of being dereferenced.
                    Console.WriteLine(code == null ? "decoded: null (the key is refused)" : "decoded: " + code.RegisterDate + ", " + code.WarrantyMonths + " months");
                    break;
                default:
                    Console.WriteLine("jobs: msgbox TEXT [CAPTION BUTTONS ICON] | confirm NAME TEXT | request NAME TEXT | report | backup FILE | restore FILE | schedule DIR | savekey KEY | decode KEY|--file F|--db");
                    break;
            }
        }

        /// <summary>
        /// The argument count picks the overload: "msgbox Hi" uses the text only, and "msgbox Hi
        /// Title YesNo" parses "YesNo" case-insensitively into buttons. A bare "msgbox" passes both
        /// count checks and fails on args[3]. An unknown button or icon name makes Enum.Parse throw
        /// ArgumentException.
        /// </summary>
        private static DialogResult ShowMessage(string[] args)
        {
            if (args.Length == 2) return ExMessageBox.Show(args[1]);
            if (args.Length == 3) return ExMessageBox.Show(args[1], args[2]);
            MessageBoxButtons buttons = (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), args[3], true);
            if (args.Length == 4) return ExMessageBox.Show(args[1], args[2], buttons);
            MessageBoxIcon icon = (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), args[4], true);
            // Only the five-argument form passes the main window as owner.
            return ExMessageBox.Show(main, args[1], args[2], buttons, icon);
        }

        /// <summary>
        /// Schedules a backup into dir for the next minute and waits until the timer has written it.
        /// </summary>
        private static string Schedule(string dir)
        {
            // One minute ahead: at 14:59:30 the next minute is 15:00:30, giving Hour 15 and Minute
            // 0.
            DateTime next = DateTime.Now.AddMinutes(1);
            BackupInfo info = new BackupInfo();
            info.Dir = dir;
            info.DaySwap = 0;
            info.Hour = next.Hour;
            info.Minute = next.Minute;
            // Stored in memory only; the configuration is not saved to its file here.
            ConfigManager.getConfiguration().AddConfig("BACKUP_INFO", info);
            Directory.CreateDirectory(dir);
            // Snapshot of the existing .sql files, so a file written later can be told apart from
            // them.
            string[] before = Directory.GetFiles(dir, "*.sql");
            BackupManager manager = BackupManager.getBackupManager();
            // Enabled only after BACKUP_INFO has been stored and the folder exists.
            manager.Enable(true);
            Console.WriteLine("scheduled for " + next.ToString("HH:mm") + ", waiting");
            // Polls once a second with no timeout. It returns only when there is a new .sql file
            // and the manager's State is Stopped; Array.Find then gives the first file missing
            // from the snapshot.
            while (true)
            {
                Thread.Sleep(1000);
                string[] now = Directory.GetFiles(dir, "*.sql");
                if (now.Length > before.Length && manager.State == BackupProcessState.Stopped)
                    return Array.Find(now, f => Array.IndexOf(before, f) < 0);
            }
        }
    }
}
