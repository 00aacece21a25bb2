/*
 * The camera dialog fixed to Virtual; its Source reads Images folder.
 */
using CMP.Core.Enums;

namespace CMP.Core.Windows.Forms
{
    public class dlgAddEditVirtualCamera : dlgAddEditCamera
    {
        public dlgAddEditVirtualCamera() : base(CameraType.Virtual)
        {
        }
    }
}
