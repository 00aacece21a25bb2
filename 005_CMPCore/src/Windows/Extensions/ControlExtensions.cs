using System;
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
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs action on the control's UI thread (Invoke when required).
        /// </summary>
        public static void EmptyAction(this Control control, Action<Control> action)
        {
            throw new NotImplementedException();
        }

        public static void ParameterAction<TParam>(this Control control, TParam parameter, Action<Control, TParam> action)
        {
            throw new NotImplementedException();
        }

        public static void CloseFormAction(this Form form)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Disposes the child controls.
        /// </summary>
        public static void DisposeContentOnly(this Control control)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The MD5 hash of the UTF-8 text as lower-case hex.
        /// </summary>
        public static string MD5(this string text)
        {
            throw new NotImplementedException();
        }
    }
}
