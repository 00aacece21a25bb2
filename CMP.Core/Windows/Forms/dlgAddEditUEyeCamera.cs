/*
 * The camera dialog fixed to uEye; its Source reads Camera ID.
 */
using CMP.Core.Enums;

namespace CMP.Core.Windows.Forms
{
    public class dlgAddEditUEyeCamera : dlgAddEditCamera
    {
        public dlgAddEditUEyeCamera() : base(CameraType.uEye)
        {
        }
    }
}
