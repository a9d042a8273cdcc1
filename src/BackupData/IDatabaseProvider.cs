using Entities.Commons;

namespace SupportLibrary.BackupData
{
    /// <summary>
    /// Database operations for backup; each returns a bool result, and backup takes its file path
    /// in a parameter named filerestore_path.
    /// </summary>
    public interface IDatabaseProvider
    {
        bool existDatabase(ConnectInfo connectinfo);

        bool createDatabase(ConnectInfo connectinfo);

        bool restore(ConnectInfo connectinfo,string filerestore_path);

        bool backup(ConnectInfo connectinfo, string filerestore_path);
    }
}
