using Entities.Commons;

namespace SupportLibrary.BackupData
{
    /// <summary>
    /// Database operations for backup; each returns a bool result.
    /// </summary>
    public interface IDatabaseProvider
    {
        bool existDatabase(ConnectInfo connectinfo);

        bool createDatabase(ConnectInfo connectinfo);

        bool restore(ConnectInfo connectinfo,string filerestore_path);

        bool backup(ConnectInfo connectinfo, string filebackup_path);
    }
}
