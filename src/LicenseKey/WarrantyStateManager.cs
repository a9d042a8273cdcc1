using System;
using ConfigSupport;
using DllProductCodeGenerator;
using SupportLibrary.Commons;

namespace SupportLibrary.LicenseKey
{
    /// <summary>
    /// The warranty state is the last day the warranty runs, kept in the configuration under
    /// WARRANTY.
    /// </summary>
    public class WarrantyStateManager
    {
        /// <summary>
        /// The last day of the warranty: the registration day plus the warranty months.
        /// </summary>
        public DateTime warranty(ProductCode code)
        {
            return code.RegisterDate.Date.AddMonths(code.WarrantyMonths);
        }

        public void SaveWarrantyState(DateTime state)
        {
            ConfigManager config = ConfigManager.getConfiguration();
            config.AddConfig(Constants.WARRANTY_CONFIG_NAME, state);
            config.Save();
        }

        /// <summary>
        /// Whether the stored warranty still runs today; false where none is stored.
        /// </summary>
        public bool Test()
        {
            object state = ConfigManager.getConfiguration().getConfig(Constants.WARRANTY_CONFIG_NAME);
            return state is DateTime && DateTime.Today <= (DateTime)state;
        }
    }
}
