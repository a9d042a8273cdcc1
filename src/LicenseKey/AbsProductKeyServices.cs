/*
 * Declares the licence-key operations a concrete service must provide. Four Save overloads take a
 * decoded code, a raw key, or both, and the last also takes modules and functions. Three decode
 * methods read a key from a string, a file or the database. It holds no state of its own.
 */
using System.Collections.Generic;
using DllProductCodeGenerator;
using Entities;

namespace SupportLibrary.LicenseKey
{
    /// <summary>
    /// Saving and decoding the program's licence key.
    /// </summary>
    public abstract class AbsProductKeyServices
    {
        public abstract void Save(ProductCode code);

        public abstract void Save(string key);

        public abstract void Save(ProductCode code, string key);

        public abstract void Save(ProductCode code, string key, IList<ModuleEntity> listModule, IList<FunctionEntity> listFunction);

        public abstract ProductCode DecodeFromString(string key);

        public abstract ProductCode DecodeFromFile(string filepath);

        public abstract ProductCode DecodeFromDB();

        public abstract string getLicenseKeyFromFile(string filepath);
    }
}
