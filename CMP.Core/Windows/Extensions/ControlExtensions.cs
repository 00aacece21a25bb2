using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CMP.Core.Windows.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>
        /// English is the only language shipped: the text itself, formatted with args when there are any.
        /// </summary>
        public static string T(this string text, params object[] args)
        {
            if (args == null || args.Length == 0)
                return text;
            return string.Format(text, args);
        }

        /// <summary>
        /// Runs action on the control's UI thread. From another thread it is posted (BeginInvoke) rather than awaited,
        /// so a Parallel.ForEach worker never waits for a UI thread that is itself waiting for the loop.
        /// </summary>
        public static void EmptyAction(this Control control, Action<Control> action)
        {
            if (control.InvokeRequired)
                control.BeginInvoke(action, control);
            else
                action(control);
        }

        public static void ParameterAction<TParam>(this Control control, TParam parameter, Action<Control, TParam> action)
        {
            control.EmptyAction(c => action(c, parameter));
        }

        public static void CloseFormAction(this Form form)
        {
            form.EmptyAction(f => ((Form)f).Close());
        }

        /// <summary>
        /// Disposes the child controls.
        /// </summary>
        public static void DisposeContentOnly(this Control control)
        {
            foreach (var c in control.Controls.Cast<Control>().ToList())
                c.Dispose();
        }

        /// <summary>
        /// The MD5 hash of the UTF-8 text as lower-case hex.
        /// </summary>
        public static string MD5(this string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }
}
