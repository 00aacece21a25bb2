using CMP.Core.Interfaces;

namespace CMP.Core.Models.Camera
{
    /// <summary>
    /// One image of a scene (major, alternative or training). In the session file the image is base64 PNG.
    /// </summary>
    public class SceneImageData
    {
        public IImage Image { get; set; }
        /// <summary>
        /// The brightest grey value of Image.
        /// </summary>
        public int PixelMaxValue { get; set; }
    }
}
