using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Windows.Helpers;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// A flat button in the program's colours.
    /// </summary>
    public class ExtendedButton : Button
    {
        private bool isShapeButton;

        public ExtendedButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackColor = ColorHelper.FlatBlue;
            ForeColor = Color.White;
        }

        /// <summary>
        /// The flat square look of the shape buttons: a white face, a thin border and dark text.
        /// </summary>
        public bool IsShapeButton
        {
            get { return isShapeButton; }
            set
            {
                isShapeButton = value;
                BackColor = value ? Color.White : ColorHelper.FlatBlue;
                ForeColor = value ? ColorHelper.FlatBlack : Color.White;
                FlatAppearance.BorderSize = value ? 1 : 0;
            }
        }
    }
}
