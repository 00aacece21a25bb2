using System.Collections.Generic;
using CMP.Core.Enums;

namespace CMP.Core.Models.Camera
{
    public class Camera
    {
        public string Name { get; set; }
        public int Number { get; set; }
        public CameraType CameraType { get; set; }
        /// <summary>
        /// Device index, image folder, video file or camera id, by CameraType.
        /// </summary>
        public string Source { get; set; }
        public List<CameraScene> Scenes { get; set; } = new List<CameraScene>();

        public override string ToString()
        {
            return $"{Number}-{Name}";
        }
    }
}
