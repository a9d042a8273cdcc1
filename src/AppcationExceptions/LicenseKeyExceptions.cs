using System;

namespace AppcationExceptions.LicenseKeyExceptions
{
    /// <summary>
    /// The licence-key rows could not be read from the database.
    /// </summary>
    public class SelectNotFoundException : Exception
    {
    }
}
