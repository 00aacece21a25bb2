using System;
using System.Collections.Generic;
using System.Drawing;
using CMP.Core.Enums;
using CMP.Core.Interfaces;
using CMP.Core.Models.Comparison;
using CMP.Core.Models.Transform;
using Newtonsoft.Json;

namespace CMP.Core.Models.Camera
{
    /// <summary>
    /// A reference image of a camera with the shapes drawn on it. Compare runs one comparison at a time on a Task.
    /// </summary>
    public class CameraScene : IDisposable
    {
        [JsonConstructor]
        private CameraScene()
        {
        }

        public CameraScene(string name, int number, IImage image)
        {
            Name = name;
            Number = number;
            Image = image;
        }

        #region Data

        public string ID { get; set; } = Guid.NewGuid().ToString();
        public string Name { get; set; }
        public int Number { get; set; }
        public List<IShape> Shapes { get; set; } = new List<IShape>();
        /// <summary>
        /// The major image (reference index 0).
        /// </summary>
        public SceneImageData ImageData { get; set; }
        /// <summary>
        /// Reference indices 1..n.
        /// </summary>
        public List<SceneImageData> AlternativeImagesData { get; set; } = new List<SceneImageData>();
        public List<SceneImageData> TrainingImagesData { get; set; } = new List<SceneImageData>();
        /// <summary>
        /// The IDs of the two rotation shapes chosen in dlgSceneRotationShapes (empty: no rotation).
        /// </summary>
        public List<string> RotationShapesIds { get; set; } = new List<string>();

        #endregion

        /// <summary>
        /// Get returns a copy (null when none); set stores a copy as the major image.
        /// </summary>
        [JsonIgnore]
        public IImage Image
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        [JsonIgnore]
        public Size ImageSize => ImageData?.Image?.Size ?? Size.Empty;

        [JsonIgnore]
        public int CountAlternativeImagesData => AlternativeImagesData.Count;

        [JsonIgnore]
        public int CountTrainingImagesData => TrainingImagesData.Count;

        [JsonIgnore]
        public int CountShapes => Shapes.Count;

        [JsonIgnore]
        public List<IShape> ClonedShapes => throw new NotImplementedException();

        [JsonIgnore]
        public bool IsTaskRuning { get; private set; }

        [JsonIgnore]
        public RotationValue LastRotationValue { get; private set; } = new RotationValue();

        public void Compare(IImage image, bool selectGoodReferance, Action<CameraScene, IImage, IImage> onCompared, bool doubleCheckLink,
            ReferanceSelectionMethod referanceSelectionMethod, Action<string, int> selectedReferanceImageCallBack)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The auto-contrast gains of the last comparison, by shape ID.
        /// </summary>
        public Dictionary<string, double> LastShapesAutoContrasts()
        {
            throw new NotImplementedException();
        }

        public List<ShapeTransformation> LastShapesTransformations()
        {
            throw new NotImplementedException();
        }

        public List<ShapeCMPResult> LastShapesComparisonResults()
        {
            throw new NotImplementedException();
        }

        public void AddAlternativeImage(IImage image)
        {
            throw new NotImplementedException();
        }

        public void AddShape(IShape shape)
        {
            Shapes.Add(shape);
        }

        public void AddTrainingImage(IImage image, int copies = 1)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            throw new NotImplementedException();
        }

        public override string ToString()
        {
            return $"{Number}-{Name}";
        }
    }
}
