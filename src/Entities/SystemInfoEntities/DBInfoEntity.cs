using System;

namespace Entities.SystemInfoEntities
{
    /// <summary>
    /// The program's database, kept in the configuration as DB_INFO.
    /// </summary>
    [Serializable]
    public class DBInfoEntity
    {
        public string Server { get; set; }
        public string UserName { get; set; }
        public string DBPass { get; set; }
        public string DBName { get; set; }
        public int Port { get; set; }
    }
}
