/*
 * Enables visual styles and runs frmMainForm's message loop on an STA thread until that form
 * closes.
 */
using System;
using System.Windows.Forms;

namespace QuaviRa
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmMainForm());
        }
    }
}
