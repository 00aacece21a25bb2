using System;
using System.Windows.Forms;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The base dialog: fixed, a 30 px header and 1 px padding (content at (1,31)).
    /// </summary>
    public class dlgBase : Form
    {
        public dlgBase()
        {
        }

        public void TranslateForm()
        {
            throw new NotImplementedException();
        }
    }
}
