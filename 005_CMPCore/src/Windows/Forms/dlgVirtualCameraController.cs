using System.Drawing;
using CMP.Core.Windows.Interfaces;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// Play/Pause, Previous and Next for a capture, shown at a screen point.
    /// </summary>
    public class dlgVirtualCameraController : dlgBase
    {
        private readonly ICameraCapture capture;

        public dlgVirtualCameraController(ICameraCapture capture, Point screenLocation)
        {
            this.capture = capture;
        }
    }
}
