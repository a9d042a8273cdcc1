/*
 * Exercises BackupManager against a test database: hand backups and restores, the timer's
 * schedule, file naming, the one-at-a-time rule and the error codes of failures. The shared
 * BackupManager and ConfigManager singletons are steered through the config entries BACKUP_INFO,
 * LAST_BACKUP_INFO and DB_INFO. Tick calls the private timer handler by reflection, so a scheduled
 * check happens exactly when a test wants it. Backups polls the output folder until the expected
 * files exist and the manager is back to Stopped.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using AppcationExceptions;
using ConfigSupport;
using Entities.Commons;
using SupportLibrary.BackupData;
using Xunit;

namespace SupportLibrary.Tests
{
    public class BackupTests
    {
        /// <summary>
        /// Both are singletons, so a config entry set here stays set for later tests unless the
        /// test puts it back.
        /// </summary>
        private readonly BackupManager manager = BackupManager.getBackupManager();
        private readonly ConfigManager config = ConfigManager.getConfiguration();
        /// <summary>
        /// A new folder per test instance, so Backups counts only this test's files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "backup-test-" + Guid.NewGuid().ToString("N"));

        public BackupTests()
        {
            // xUnit builds a new instance for each test, so every test starts from these two
            // patient rows.
            TestDb.Reset();
            TestDb.Exec("INSERT INTO patient (PatientId, FullName) VALUES (7, 'Nguyễn Văn An'), (8, 'Trần Thị Bình')");
        }

        /// <summary>
        /// Calls timer_Elapsed with a null sender and null arguments.
        /// </summary>
        private void Tick()
        {
            typeof(BackupManager).GetMethod("timer_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, new object[] { null, null });
        }

        /// <summary>
        /// The backup files in dir, oldest first, once count of them are written (or the wait is
        /// over: 15 s, or 2 s where no new one is due).
        /// </summary>
        private string[] Backups(int count, int tenths = 150)
        {
            // Polls every 100 ms, so tenths is in tenths of a second: 150 waits up to 15 s and 20
            // up to 2 s.
            for (int i = 0; i < tenths; i++)
            {
                if (Directory.Exists(dir) && Directory.GetFiles(dir).Length >= count && manager.State == BackupProcessState.Stopped) break;
                Thread.Sleep(100);
            }
            // Ordering by length puts backup_…sql before its (1) and (2) variants; a missing
            // folder gives an empty array.
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f.Length).ToArray() : new string[0];
        }

        private BackupInfo Schedule(int hour, int minute, int daySwap)
        {
            BackupInfo info = new BackupInfo { Dir = dir, Hour = hour, Minute = minute, DaySwap = daySwap };
            config.AddConfig("BACKUP_INFO", info);
            return info;
        }

        private void Last(DateTime day)
        {
            LastBackupInfo last = new LastBackupInfo();
            last.setDate(day);
            config.AddConfig("LAST_BACKUP_INFO", last);
        }

        [Fact]
        public void Hand_backup_then_restore_brings_changed_rows_back()
        {
            // Neither a nor b exists yet, so HandBackup has to create the whole path.
            string file = Path.Combine(dir, "a", "b", "hand.sql");
            manager.HandBackup(file);
            Assert.Contains("CREATE TABLE `patient`", File.ReadAllText(file));
            // A hand backup also records its file and today's date as the last backup.
            LastBackupInfo last = (LastBackupInfo)config.getConfig("LAST_BACKUP_INFO");
            Assert.Equal(file, last.FileBackup);
            Assert.Equal(DateTime.Today, last.getDate());

            // One row is changed and the other deleted, so the restore must overwrite one and
            // re-insert the other.
            TestDb.Exec("UPDATE patient SET FullName = 'x' WHERE PatientId = 7; DELETE FROM patient WHERE PatientId = 8");
            manager.Restore(file);
            Assert.Equal("Nguyễn Văn An", TestDb.Exec("SELECT FullName FROM patient WHERE PatientId = 7"));
            Assert.Equal("Trần Thị Bình", TestDb.Exec("SELECT FullName FROM patient WHERE PatientId = 8"));
        }

        [Fact]
        public void Restore_into_a_dropped_database_creates_it_and_brings_the_rows_back()
        {
            string file = Path.Combine(dir, "drop.sql");
            manager.HandBackup(file);
            // Dropping the whole database checks that a restore recreates it, not just its tables.
            TestDb.Exec("DROP DATABASE " + TestDb.Info().DBName);
            manager.Restore(file);
            Assert.Equal("Trần Thị Bình", TestDb.Exec("SELECT FullName FROM patient WHERE PatientId = 8"));
        }

        [Fact]
        public void Backup_and_restore_keep_the_text_under_a_console_code_page_other_than_UTF8()
        {
            string file = Path.Combine(dir, "codepage.sql");
            System.Text.Encoding output = Console.OutputEncoding, input = Console.InputEncoding;
            try
            {
                // Code page 1258 puts a console encoding other than UTF-8 in effect for both
                // directions; Console settings are process-wide, so finally restores them.
                Console.OutputEncoding = Console.InputEncoding = System.Text.Encoding.GetEncoding(1258);
                manager.HandBackup(file);
                Assert.Contains("(7,'Nguyễn Văn An')", File.ReadAllText(file));

                TestDb.Exec("UPDATE patient SET FullName = 'x' WHERE PatientId = 7");
                // A restore that takes 5 s or more fails the test, catching a mysql left waiting
                // on its input.
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                manager.Restore(file);
                Assert.True(watch.ElapsedMilliseconds < 5000, "mysql was left waiting for more input");
                Assert.Equal("Nguyễn Văn An", TestDb.Exec("SELECT FullName FROM patient WHERE PatientId = 7"));
            }
            finally
            {
                Console.OutputEncoding = output;
                Console.InputEncoding = input;
            }
        }

        [Fact]
        public void Timer_runs_the_first_backup_only_at_its_time_then_DaySwap_days_after_the_last()
        {
            // Without a last backup, the first scheduled run waits for the set hour and minute.
            config.AddConfig("LAST_BACKUP_INFO", null);
            DateTime now = DateTime.Now;
            // Twelve hours from now, wrapped by % 24: at 15:xx the hour is 3, so this tick writes
            // nothing.
            Schedule((now.Hour + 12) % 24, now.Minute, 2);
            Tick();
            Assert.Empty(Backups(1, 20));

            now = DateTime.Now;
            Schedule(now.Hour, now.Minute, 2);
            Tick();
            Assert.Single(Backups(1));

            // The last backup was yesterday and DaySwap is 2, so no new file is due.
            Last(DateTime.Today.AddDays(-1));
            Tick();
            Assert.Single(Backups(2, 20));

            // Two days ago meets DaySwap 2, so a second file appears.
            Last(DateTime.Today.AddDays(-2));
            Tick();
            Assert.Equal(2, Backups(2).Length);

            // Without BACKUP_INFO the tick leaves the private timer disabled; Enable(true) turns
            // it back on.
            config.AddConfig("BACKUP_INFO", null);
            Tick();
            FieldInfo timer = typeof(BackupManager).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.False(((System.Timers.Timer)timer.GetValue(manager)).Enabled);
            manager.Enable(true);
            Assert.True(((System.Timers.Timer)timer.GetValue(manager)).Enabled);
        }

        [Fact]
        public void Backups_of_one_day_take_the_next_free_name_and_none_starts_while_one_runs()
        {
            Schedule(0, 0, 1);
            manager.Backup();
            manager.Backup();
            manager.Backup();
            string[] names = Backups(3);
            // For example backup_…_dd-MM-yyyy.sql, then the same name with (1) and then (2) before
            // .sql.
            string first = "_" + DateTime.Today.ToString("dd-MM-yyyy") + ".sql";
            Assert.StartsWith("backup_", names[0]);
            Assert.EndsWith(first, names[0]);
            Assert.Equal(names[0].Replace(".sql", "(1).sql"), names[1]);
            Assert.Equal(names[0].Replace(".sql", "(2).sql"), names[2]);

            // While the state is Running, Backup, WorkerBackup and HandBackup all write nothing,
            // so the count stays at three and Backups waits its full 2 s.
            manager.State = BackupProcessState.Running;
            try
            {
                manager.Backup();
                manager.WorkerBackup();
                manager.HandBackup(Path.Combine(dir, "hand.sql"));
                Assert.Equal(3, Backups(4, 20).Length);
            }
            finally
            {
                manager.State = BackupProcessState.Stopped;
            }
        }

        /// <summary>
        /// Returns the ErrorCode of the CommonException that the action must throw.
        /// </summary>
        private static int Code(Action action)
        {
            return Assert.Throws<CommonException>(action).ErrorCode;
        }

        [Fact]
        public void Failures_give_their_error_codes_and_nothing_is_written_without_DB_INFO()
        {
            string bin = Path.Combine(Path.GetDirectoryName(typeof(BackupManager).Assembly.Location), "bin");
            string file = Path.Combine(dir, "codes.sql");
            manager.HandBackup(file);
            object dbInfo = config.getConfig("DB_INFO");
            try
            {
                File.Move(Path.Combine(bin, "mysqldump.exe"), Path.Combine(bin, "mysqldump.off"));
                File.Move(Path.Combine(bin, "mysql.exe"), Path.Combine(bin, "mysql.off"));
                // Once renamed, the tools can't be found in bin: backup fails with 9 and restore
                // with 10.
                Assert.Equal(9, Code(() => manager.HandBackup(Path.Combine(dir, "x.sql"))));
                Assert.Equal(10, Code(() => manager.Restore(file)));
                File.Move(Path.Combine(bin, "mysqldump.off"), Path.Combine(bin, "mysqldump.exe"));
                File.Move(Path.Combine(bin, "mysql.off"), Path.Combine(bin, "mysql.exe"));

                File.WriteAllText(Path.Combine(dir, "bad.sql"), "THIS IS NOT SQL;");
                // A file that is not SQL makes the restore fail with code 14.
                Assert.Equal(14, Code(() => manager.Restore(Path.Combine(dir, "bad.sql"))));

                Entities.SystemInfoEntities.DBInfoEntity wrong = TestDb.Info();
                wrong.DBPass = "wrong";
                config.AddConfig("DB_INFO", wrong);
                // A wrong database password makes the backup fail with code 15.
                Assert.Equal(15, Code(() => manager.HandBackup(Path.Combine(dir, "y.sql"))));

                // Without DB_INFO a hand backup neither throws nor writes a file.
                config.AddConfig("DB_INFO", null);
                manager.HandBackup(Path.Combine(dir, "none.sql"));
                Assert.False(File.Exists(Path.Combine(dir, "none.sql")));
            }
            finally
            {
                // Puts back DB_INFO and any executable still renamed, even after a failed
                // assertion.
                config.AddConfig("DB_INFO", dbInfo);
                if (File.Exists(Path.Combine(bin, "mysqldump.off"))) File.Move(Path.Combine(bin, "mysqldump.off"), Path.Combine(bin, "mysqldump.exe"));
                if (File.Exists(Path.Combine(bin, "mysql.off"))) File.Move(Path.Combine(bin, "mysql.off"), Path.Combine(bin, "mysql.exe"));
            }
        }
    }
}
