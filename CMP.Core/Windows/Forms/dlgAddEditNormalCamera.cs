/*
 * The camera dialog fixed to Normal; its Source reads Device index.
 */
using CMP.Core.Enums;

namespace CMP.Core.Windows.Forms
{
    public class dlgAddEditNormalCamera : dlgAddEditCamera
    {
        public dlgAddEditNormalCamera() : base(CameraType.Normal)
        {
        }
    }
}
