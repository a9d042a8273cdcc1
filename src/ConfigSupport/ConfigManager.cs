/*
 * Keeps one shared dictionary of named settings. It is loaded from config.dat beside the program
 * when getConfiguration is first called, and Save writes the whole dictionary back. AddConfig
 * changes memory only, so a value is lost unless some later caller saves. Every stored value has
 * to be serializable by BinaryFormatter for Save to succeed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ConfigSupport
{
    /// <summary>
    /// The program's settings: named [Serializable] values kept in one file beside the running
    /// program, read on the first call of getConfiguration and written back by Save.
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// Created lazily under handleLock, so concurrent first calls still build only one
        /// instance.
        /// </summary>
        private static ConfigManager handle = null;
        private static readonly object handleLock = new object();

        private readonly string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.dat");
        private Dictionary<string, object> entries = new Dictionary<string, object>();

        private ConfigManager()
        {
            // With no file the dictionary stays empty, and the file is created by the first Save.
            if (!File.Exists(file)) return;
            using (Stream stream = File.OpenRead(file))
            {
                // Replaces the empty dictionary with the one read from the file.
                entries = (Dictionary<string, object>)new BinaryFormatter().Deserialize(stream);
            }
        }

        public static ConfigManager getConfiguration()
        {
            lock (handleLock)
            {
                if (handle == null)
                {
                    handle = new ConfigManager();
                }
                return handle;
            }
        }

        public object getConfig(string name)
        {
            lock (entries)
            {
                object value;
                // An unknown name gives null instead of throwing, so callers must check or cast
                // carefully.
                return entries.TryGetValue(name, out value) ? value : null;
            }
        }

        public void AddConfig(string name, object value)
        {
            lock (entries)
            {
                // The indexer overwrites a value already stored under that name.
                entries[name] = value;
            }
        }

        public void Save()
        {
            lock (entries)
            {
                // File.Create truncates any existing file before the dictionary is written.
                using (Stream stream = File.Create(file))
                {
                    new BinaryFormatter().Serialize(stream, entries);
                }
            }
        }
    }
}
