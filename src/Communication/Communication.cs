using System;
using System.Windows.Forms;

namespace Communication.Commons
{
    public static class CommonStaticVars
    {
        /// <summary>
        /// The program's main window; the host program sets it.
        /// </summary>
        public static Form MainframeHandle;
    }
}

namespace Communication.Commons.Defines
{
    public static class FunctionCommon
    {
        public static string IntIdToString(int id)
        {
            return id.ToString();
        }
    }
}

namespace Communication.Supports
{
    public class DataSearch<T>
    {
        /// <summary>
        /// Whether text holds key, ignoring case.
        /// </summary>
        public bool CheckString(string key, string text)
        {
            return text != null && text.IndexOf(key, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
