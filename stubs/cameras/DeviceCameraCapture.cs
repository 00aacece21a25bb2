// Stand-in for the camera devices these machines lack (Normal, uEye and Canon cameras): a grey 640x480 frame
// with the camera's name and the frame number drawn, every 100 ms.
using System.Drawing;
using System.Drawing.Imaging;

namespace CMP.Core.Windows.Captures
{
    public class DeviceCameraCapture : CameraCaptureBase
    {
        public DeviceCameraCapture(CMP.Core.Models.Camera.Camera camera) : base(camera)
        {
        }

        protected override Image ReadFrame(int step)
        {
            var image = new Bitmap(640, 480, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 20))
            {
                g.Clear(Color.Gray);
                g.DrawString($"{Camera.Name} #{FramesCount + 1}", font, Brushes.White, 10, 10);
            }
            return image;
        }
    }
}
