/*
 * Shows message boxes as modal over an owner window. The three-argument overload passes OK as the
 * buttons, and both overloads hand the call to the Windows Forms MessageBox.
 */
using System.Windows.Forms;

namespace PSTUploadApplication.Classes.CustomForms
{
    /// <summary>
    /// Message box shown over its owner window.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }
    }
}
