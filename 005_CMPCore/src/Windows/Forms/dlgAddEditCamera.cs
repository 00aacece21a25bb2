using CMP.Core.Enums;
using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The dialog the four dlgAddEdit*Camera share: Name, Number and Source, with a label that fits the type.
    /// </summary>
    public class dlgAddEditCamera : dlgBase
    {
        protected readonly CameraType cameraType;

        protected dlgAddEditCamera(CameraType cameraType)
        {
            this.cameraType = cameraType;
        }

        /// <summary>
        /// The camera typed in, after OK.
        /// </summary>
        public Camera Camera { get; protected set; }
    }
}
