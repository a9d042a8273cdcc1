/*
 * Schedules and runs database backups and restores, using connection and backup settings read from
 * the shared ConfigManager. A one-minute timer compares the BACKUP_INFO schedule with the
 * LAST_BACKUP_INFO record and, when a backup is due, hands the work to Worker.CommandExecute;
 * manual callers use HandBackup or Restore directly. Backup(file) writes the dump under
 * processLock and then saves a new LAST_BACKUP_INFO, which the next tick reads. The State
 * property, guarded by its own lock, marks a scheduled run in progress so that later ticks skip
 * while it lasts.
 */
using System;
using Worker.Delegates;
using System.IO;
using ConfigSupport;
using Worker.Events;
using Entities.Commons;

namespace SupportLibrary.BackupData
{
    public class BackupManager
    {
        private static BackupManager handle = null;
            
        private IDatabaseProvider datapovider = new DatabaseProvider();
        private BackupProcessState state = BackupProcessState.Stopped;
        private object stateLock = new object();
        public BackupProcessState State
        {
            get
            {
                lock (stateLock)
                {
                    return state;
                }
            }
            set
            {
                lock (stateLock)
                {
                    state = value;
                }
            }
        }
        
        private object processLock = new object();
    
        private System.Timers.Timer timer = null;

        /// <summary>
        /// Private, so the only instance comes from getBackupManager. The timer starts at once and
        /// fires every 60000 ms (once a minute), which lets the tick handler match an exact hour
        /// and minute.
        /// </summary>
        private BackupManager()
        {
            timer = new System.Timers.Timer();
            timer.Interval = 60000;
            timer.Enabled = true;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
        }

        public void Enable(bool enable)
        {
            this.timer.Enabled = enable;
        }

        /// <summary>
        /// With no LAST_BACKUP_INFO, a backup runs only on a tick whose hour and minute equal the
        /// configured ones. Otherwise the due time is the stored day plus DaySwap days plus Hour
        /// and Minute. For example, last day D with DaySwap 1, Hour 2 and Minute 30 gives D+1 at
        /// 02:30, and every tick from then on triggers a run until a newer record is saved.
        /// </summary>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Entities.Commons.BackupInfo info = ConfigManager.getConfiguration().getConfig("BACKUP_INFO") as Entities.Commons.BackupInfo;
            if (info==null){
                // Without schedule settings the timer is switched off and stays off until
                // Enable(true) is called.
                this.Enable(false);
                return;
            }
            DateTime dtnow = System.DateTime.Now;
            
            LastBackupInfo linfo = ConfigManager.getConfiguration().getConfig("LAST_BACKUP_INFO") as LastBackupInfo;
            if (linfo == null && info.Hour == dtnow.Hour && info.Minute == dtnow.Minute)
            {
                this.WorkerBackup();
                return;
            }
            if (linfo == null) return;
            DateTime dtlast = linfo.getDate();
            // Truncating to midnight leaves the configured Hour and Minute as the only time of day
            // in the due time.
            dtlast = dtlast.Date;
            DateTime allowdate = dtlast.AddDays(info.DaySwap);
            allowdate = allowdate.AddHours(info.Hour);
            allowdate = allowdate.AddMinutes(info.Minute);
            if (allowdate <= dtnow){
                this.WorkerBackup();
            }
        }

        public void WorkerBackup()
        {
            // Skips while a scheduled run is active; the Running state itself is set inside
            // Backup().
            if (this.State == BackupProcessState.Running) return;
            Worker.CommandExecute.Execute(new BackupDelegate(Backup), new CallbackDelagate(EndBackup), null);
        }

        public void EndBackup(CallbackEvent e)
        {
        }
        

        /// <summary>
        /// Checks State but never sets it, so overlap with other Backup(file) calls is prevented
        /// only by processLock.
        /// </summary>
        public void HandBackup(string file)
        {
            if (this.State == BackupProcessState.Running) return;
            Backup(file);
        }
        public static BackupManager getBackupManager()
        {
            if (handle==null){
                handle = new BackupManager();
            }
            return handle;
        }

        public void Restore(string sourcefile)
        {
            FileInfo finfo = new FileInfo(sourcefile);
            if (!finfo.Exists) return;
            ConnectInfo info = getConnectInfo();
            if (info == null) return;
            datapovider.restore(info, sourcefile);
        }

        /// <summary>
        /// Returns null when DB_INFO is absent, and every caller treats that as a reason to do
        /// nothing.
        /// </summary>
        private ConnectInfo getConnectInfo()
        {
            Entities.SystemInfoEntities.DBInfoEntity dbinfo = ConfigSupport.ConfigManager.getConfiguration().getConfig("DB_INFO")
                as Entities.SystemInfoEntities.DBInfoEntity;
            if (dbinfo == null) return null;
            ConnectInfo info = new ConnectInfo();
            info.DBName = dbinfo.DBName;
            info.Pass = dbinfo.DBPass;
            info.Port = dbinfo.Port;
            info.Server = dbinfo.Server;
            info.User = dbinfo.UserName;            
            return info;
        }

        /// <summary>
        /// Holds processLock for the whole dump so that two backups never run at once. It returns
        /// silently if DB_INFO is missing or the drive root does not exist, and it creates missing
        /// folders under an existing root. If the provider throws, StoreBackupInfo is skipped and
        /// the previous backup stays recorded as the last one.
        /// </summary>
        public void Backup(string file)
        {
            lock (processLock)
            {
                ConnectInfo info = getConnectInfo();
                if (info == null) return;
                FileInfo finfo = new FileInfo(file);
                if (!finfo.Directory.Root.Exists)
                {
                    return;
                }
                if (!finfo.Directory.Exists) 
                {
                    Directory.CreateDirectory(finfo.Directory.FullName);
                }
                this.datapovider.backup(info, file);                
                StoreBackupInfo(file);            
            }
        }

        private void StoreBackupInfo(string filebackup)
        {
            // Only the date is stored; the timer adds the configured hour and minute to it.
            DateTime dnow = DateTime.Now.Date;
            LastBackupInfo lastinfo = new LastBackupInfo();
            lastinfo.FileBackup = filebackup;
            lastinfo.setDate(dnow);
            ConfigManager config = ConfigManager.getConfiguration();
            config.AddConfig("LAST_BACKUP_INFO", lastinfo);
            config.Save();
        }

        /// <summary>
        /// Sets State to Running before reading settings so that ticks arriving meanwhile return
        /// early. Every exit, including a rethrown exception, sets it back to Stopped.
        /// </summary>
        public void Backup()
        {
            if (this.State == BackupProcessState.Running) return;
            this.State = BackupProcessState.Running;
            BackupInfo info = ConfigSupport.ConfigManager.getConfiguration().getConfig("BACKUP_INFO") as BackupInfo;
            if (info == null)
            {
                this.State = BackupProcessState.Stopped;
                return;
            }
            try
            {
                this.Backup(getBackupFileName(info.Dir));
            }
            catch 
            {
                this.State = BackupProcessState.Stopped;
                throw ;
            }            
            this.State = BackupProcessState.Stopped;
        }

        /// <summary>
        /// Builds dir\backup_quatevo_db_dd-MM-yyyy.sql. If that file exists, it tries "(1)", "(2)"
        /// and so on before the extension and returns the first free name.
        /// </summary>
        private string getBackupFileName(string dir)
        {
            string pattern = "dd-MM-yyyy";
            string extensionfile = ".sql";
            DateTime dnow = System.DateTime.Now.Date;
            string fpattern = dir + "\\backup_quatevo_db_";
            string filebackup = fpattern + dnow.ToString(pattern) + extensionfile;
            FileInfo finfo =new FileInfo(filebackup);
            if (finfo.Exists)
            {
                for (int i = 1; ; i++)
                {
                    filebackup = fpattern + dnow.ToString(pattern) + "(" + i.ToString() +")"+ extensionfile;
                    finfo = new FileInfo(filebackup);
                    if (!finfo.Exists)
                    {
                        break;
                    }
                }
            }
            return filebackup;
        }
    }
}
