/*
 * The camera dialog fixed to the Canon type, labelled Camera ID.
 */
using CMP.Core.Enums;

namespace CMP.Core.Windows.Forms
{
    public class dlgAddEditCanonCamera : dlgAddEditCamera
    {
        public dlgAddEditCanonCamera() : base(CameraType.Canon)
        {
        }
    }
}
