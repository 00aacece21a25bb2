using System;
using System.Windows.Forms;

namespace CMP.Core.Windows.Controls
{
    public class ExtendedButton : Button
    {
        public ExtendedButton()
        {
        }

        /// <summary>
        /// The flat square look of the shape buttons.
        /// </summary>
        public bool IsShapeButton
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
    }
}
