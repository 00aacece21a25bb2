using System.Collections.Generic;
using System.Windows.Forms;
using CMP.Core.Interfaces;
using CMP.Core.Models.Comparison;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// A comparison result image in a red or green frame with the camera and scene names; it owns the images.
    /// </summary>
    public class ComparisonResultControl : UserControl
    {
        private readonly IImage image;
        private readonly List<ShapeCMPResult> errorShapesResults;

        public ComparisonResultControl(IImage image, IImage bigImage, IImage trainImage, string cameraFullName, string sceneFullName,
            string sceneId, bool isError, List<ShapeCMPResult> errorShapesResults)
        {
            this.image = image;
            BigImage = bigImage;
            TrainImage = trainImage;
            CameraFullName = cameraFullName;
            SceneFullName = sceneFullName;
            SceneId = sceneId;
            IsError = isError;
            this.errorShapesResults = errorShapesResults;
        }

        public IImage BigImage { get; }
        public IImage TrainImage { get; }
        public string CameraFullName { get; }
        public string SceneFullName { get; }
        public string SceneId { get; }
        public bool IsError { get; }
    }
}
