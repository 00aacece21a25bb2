using CMP.Core.Interfaces;
using Newtonsoft.Json;

namespace CMP.Core.Models.Camera
{
    /// <summary>
    /// One image of a scene (major, alternative or training). In the session file the image is base64 PNG.
    /// </summary>
    public class SceneImageData
    {
        private IImage image;
        private GreyImage grey;

        [JsonConverter(typeof(ImageJsonConverter))]
        public IImage Image
        {
            get { return image; }
            set
            {
                image = value;
                grey = null;
            }
        }

        /// <summary>
        /// The brightest grey value of Image.
        /// </summary>
        public int PixelMaxValue { get; set; }

        /// <summary>
        /// The grey values of Image, read once.
        /// </summary>
        internal GreyImage Grey => grey ?? (grey = new GreyImage(image));
    }
}
