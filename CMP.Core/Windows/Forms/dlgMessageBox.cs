/*
 * Thin wrappers over MessageBox.Show. The title comes first here but second in MessageBox.Show.
 */
using System.Windows.Forms;

namespace CMP.Core.Windows.Forms
{
    public static class dlgMessageBox
    {
        public static DialogResult ShowMessage(string message)
        {
            return MessageBox.Show(message);
        }

        public static DialogResult ShowMessage(string title, string message, MessageBoxButtons buttons)
        {
            return MessageBox.Show(message, title, buttons);
        }
    }
}
