using System;

namespace Entities.Commons
{
    /// <summary>
    /// The backup schedule: every DaySwap days at Hour:Minute, into the folder Dir.
    /// </summary>
    [Serializable]
    public class BackupInfo
    {
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int DaySwap { get; set; }
        public string Dir { get; set; }
    }

    /// <summary>
    /// The last backup written: its file and its day.
    /// </summary>
    [Serializable]
    public class LastBackupInfo
    {
        private DateTime date;

        public string FileBackup { get; set; }

        public DateTime getDate()
        {
            return date;
        }

        public void setDate(DateTime value)
        {
            date = value;
        }
    }

    /// <summary>
    /// What the backup tools connect with.
    /// </summary>
    public class ConnectInfo
    {
        public string Server { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public string DBName { get; set; }
        public int Port { get; set; }
    }
}
