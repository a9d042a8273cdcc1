/*
 * Shared strings: Vietnamese messages for a missing file and for a license key absent from the
 * database, plus a configuration name.
 */
namespace SupportLibrary.Commons
{
    public class Constants
    {
        public const string FILE_NOT_EXIT = "File không tồn tại!";
        public const string NOT_EXIT_LICENSEKEY_IN_DB = "Không tìm thấy license key trong cơ sở dữ liệu!";

        public const string WARRANTY_CONFIG_NAME = "WARRANTY";

    }
}
