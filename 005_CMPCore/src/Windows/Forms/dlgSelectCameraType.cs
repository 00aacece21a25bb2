using CMP.Core.Enums;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// Normal, Virtual, uEye or Canon.
    /// </summary>
    public class dlgSelectCameraType : dlgBase
    {
        public dlgSelectCameraType()
        {
        }

        public CameraType CameraType { get; private set; }
    }
}
