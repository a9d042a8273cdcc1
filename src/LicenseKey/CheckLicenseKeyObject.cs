/*
 * Declares a public class with a parameterless constructor and a parameterless ShowRegisterDialog
 * method.
 */
using System.Windows.Forms;

namespace SupportLibrary.LicenseKey
{
    public class CheckLicenseKeyObject
    {
        public CheckLicenseKeyObject()
        {
        }

        public void ShowRegisterDialog()
        {

        }
    }
}
