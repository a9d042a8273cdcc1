using System;
using ConfigSupport;
using Entities;

namespace CommonVariables
{
    public static class EnvironmentVars
    {
        /// <summary>
        /// Shows the host program's request form; the host sets it.
        /// </summary>
        public static Action ShowRequestForm;

        /// <summary>
        /// The clinic's details from CLINIC_INFO, or empty ones where none are set.
        /// </summary>
        public static ClinicInfoEntity getClinicInfo()
        {
            ClinicInfoEntity info = ConfigManager.getConfiguration().getConfig("CLINIC_INFO") as ClinicInfoEntity;
            return info ?? new ClinicInfoEntity();
        }
    }
}
