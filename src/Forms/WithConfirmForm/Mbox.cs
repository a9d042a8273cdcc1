/*
 * Declares an internal message-box interface that returns a WinForms DialogResult, plus two
 * parameterless void delegate types.
 */
using System.Windows.Forms;

namespace SupportLibrary.Forms.WithConfirmForm
{
    internal interface IMessageBoxWithConfirm
    {
        bool getCheck();
        DialogResult Show(string text);
        /// <summary>
        /// Overload that also takes a caption and an owner window.
        /// </summary>
        DialogResult Show(string text, string caption, IWin32Window handle);
    }

    internal delegate void NonParam();

    public delegate void ShowRequestFormDelegate();

}
