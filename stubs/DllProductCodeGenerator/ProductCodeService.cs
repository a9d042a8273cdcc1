// STAND-IN for the maker's licence codec (DllProductCodeGenerator). It refuses every key:
// encode and decode answer null for any input. Only reading a key file's text is done for real.
using System;
using System.IO;

namespace DllProductCodeGenerator
{
    /// <summary>
    /// What a licence holds, as far as the warranty reads it.
    /// </summary>
    public class ProductCode
    {
        public DateTime RegisterDate { get; set; }
        public int WarrantyMonths { get; set; }
    }

    public class ClientCode
    {
        public string encodedProductCode;
    }

    public class ProductCodeService
    {
        public ClientCode encode(ProductCode code)
        {
            return null;
        }

        public ProductCode decode(string key)
        {
            return null;
        }

        public string getLicenseKeyFromFile(string filepath)
        {
            return File.ReadAllText(filepath);
        }
    }
}
