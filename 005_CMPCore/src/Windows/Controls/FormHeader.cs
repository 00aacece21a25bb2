using System;
using System.Windows.Forms;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// The 30 px header of frmBase and dlgBase: the form's Text, a loading mark while IsLoading and the Support button.
    /// </summary>
    public class FormHeader : Panel
    {
        private bool isLoading;

        public bool IsLoading
        {
            get { return isLoading; }
            set { throw new NotImplementedException(); }
        }
    }
}
