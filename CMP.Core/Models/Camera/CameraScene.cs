using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CMP.Core.Enums;
using CMP.Core.Extensions;
using CMP.Core.Helpers;
using CMP.Core.Interfaces;
using CMP.Core.Models.Shape;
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
        /// <summary>
        /// The search range of link and rotation shapes, in pixels.
        /// </summary>
        private const int SearchRange = 20;

        private readonly object imagesLock = new object();
        private readonly object compareLock = new object();
        private int runningTasks;
        private List<ShapeTransformation> lastTransformations = new List<ShapeTransformation>();
        private List<ShapeCMPResult> lastResults = new List<ShapeCMPResult>();
        private Dictionary<string, double> lastAutoContrasts = new Dictionary<string, double>();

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
            get
            {
                lock (imagesLock)
                    return ImageData?.Image?.Clone();
            }
            set
            {
                lock (imagesLock)
                {
                    ImageData?.Image?.Dispose();
                    ImageData = value == null ? null : NewImageData(value);
                }
            }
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
        public List<IShape> ClonedShapes => Shapes.Select(x => x.Clone()).ToList();

        [JsonIgnore]
        public bool IsTaskRuning => runningTasks > 0;

        [JsonIgnore]
        public RotationValue LastRotationValue { get; private set; } = new RotationValue();

        /// <summary>
        /// Compares a copy of image with the best reference on a Task, one comparison at a time, and then calls
        /// onCompared(this, a full-size copy to draw on, the captured frame); both images go to the callback.
        /// </summary>
        public void Compare(IImage image, bool selectGoodReferance, Action<CameraScene, IImage, IImage> onCompared, bool doubleCheckLink,
            ReferanceSelectionMethod referanceSelectionMethod, Action<string, int> selectedReferanceImageCallBack)
        {
            // What the comparison reads is taken here, on the caller's thread, so the caller may go on changing
            // the image, the shapes and the references.
            var size = ImageSize;
            var captured = !size.IsEmpty && image.Size != size ? image.Resize(size.Width, size.Height) : image.Clone();
            var references = new List<GreyImage>();
            lock (imagesLock)
            {
                if (ImageData != null)
                {
                    references.Add(ImageData.Grey);
                    references.AddRange(AlternativeImagesData.Select(x => x.Grey));
                }
            }
            var shapes = ClonedShapes;
            var rotationShapesIds = RotationShapesIds.ToList();

            Interlocked.Increment(ref runningTasks);
            Task.Run(() =>
            {
                try
                {
                    lock (compareLock)
                    {
                        if (references.Count > 0)
                            Compare(new GreyImage(captured), references, shapes, rotationShapesIds, selectGoodReferance, doubleCheckLink,
                                referanceSelectionMethod, selectedReferanceImageCallBack);
                        else
                            SetLastResults(new List<ShapeTransformation>(), new List<ShapeCMPResult>(), new Dictionary<string, double>(), new RotationValue());

                        if (onCompared == null)
                            captured.Dispose();
                        else
                            onCompared(this, captured.Clone(), captured);
                    }
                }
                catch (Exception ex)
                {
                    DebugLogHelper.LogException(ex);
                }
                finally
                {
                    Interlocked.Decrement(ref runningTasks);
                }
            });
        }

        private void Compare(GreyImage captured, List<GreyImage> references, List<IShape> shapes, List<string> rotationShapesIds,
            bool selectGoodReferance, bool doubleCheckLink, ReferanceSelectionMethod referanceSelectionMethod, Action<string, int> selectedReferanceImageCallBack)
        {
            var size = new Size(captured.Width, captured.Height);
            var regions = shapes.ToDictionary(x => x.ID, x => new ShapeRegion(x, size));

            // The reference: the one closest to the frame, over the whole image or inside the shapes.
            int index = 0;
            if (selectGoodReferance && references.Count > 1)
            {
                double best = double.MaxValue;
                for (int i = 0; i < references.Count; i++)
                {
                    if (references[i].Width != size.Width || references[i].Height != size.Height)
                        continue;
                    double d = referanceSelectionMethod == ReferanceSelectionMethod.WholeImage
                        ? MeanDifference(references[i], captured)
                        : MeanDifference(references[i], captured, regions.Values);
                    if (d < best)
                    {
                        best = d;
                        index = i;
                    }
                }
            }
            selectedReferanceImageCallBack?.Invoke(Name, index);
            var reference = references[index];

            // Alignment: link and rotation shapes are searched around their place; the scene moves by the mean
            // offset of the links used.
            var offsets = new Dictionary<string, Point>();
            var linkOffsets = new List<Point>();
            var lostLinks = new HashSet<string>();
            foreach (var shape in shapes.Where(x => x.IsLinkShape || rotationShapesIds.Contains(x.ID)))
            {
                offsets[shape.ID] = regions[shape.ID].FindOffset(reference, captured, SearchRange, out double difference);
                if (!shape.IsLinkShape)
                    continue;
                if (doubleCheckLink && difference > shape.ComparisonSettings.Settings.Select(x => x.Threshold).DefaultIfEmpty(new CMPSetting().Threshold).Min())
                    lostLinks.Add(shape.ID);
                else
                    linkOffsets.Add(offsets[shape.ID]);
            }
            var sceneOffset = linkOffsets.Count == 0 ? Point.Empty
                : new Point((int)Math.Round(linkOffsets.Average(x => x.X)), (int)Math.Round(linkOffsets.Average(x => x.Y)));

            // Rotation: the turn of the line joining the two rotation shapes, about the first one's found centre.
            var rotation = new RotationValue();
            var rotationShapes = rotationShapesIds.Select(id => shapes.FirstOrDefault(x => x.ID == id)).Where(x => x != null && !x.IsEmpty).ToList();
            if (rotationShapes.Count == 2)
            {
                CPoint a = rotationShapes[0].Center, b = rotationShapes[1].Center;
                Point oa = offsets[rotationShapes[0].ID], ob = offsets[rotationShapes[1].ID];
                double angle = Math.Atan2(b.Y + ob.Y - a.Y - oa.Y, b.X + ob.X - a.X - oa.X) - Math.Atan2(b.Y - a.Y, b.X - a.X);
                rotation.Angle = Math.IEEERemainder(angle * 180 / Math.PI, 360);
                rotation.Center = new PointF(a.X + oa.X, a.Y + oa.Y);
            }

            // Each shape, each setting: the cells of the shape at its place plus its offset.
            var transformations = new List<ShapeTransformation>();
            var results = new List<ShapeCMPResult>();
            var autoContrasts = new Dictionary<string, double>();
            foreach (var shape in shapes)
            {
                var region = regions[shape.ID];
                var offset = offsets.ContainsKey(shape.ID) ? offsets[shape.ID] : sceneOffset;
                transformations.Add(new ShapeTransformation() { ShapeID = shape.ID, Offset = offset });
                var result = new ShapeCMPResult() { ShapeID = shape.ID, ShapeNumber = shape.Number, ShapeName = shape.Name };
                results.Add(result);

                var gains = region.CellGains(reference, captured, offset, out double gain);
                autoContrasts[shape.ID] = gain;
                foreach (var setting in shape.ComparisonSettings.Settings)
                {
                    if (lostLinks.Contains(shape.ID))
                    {
                        result.SettingsIsErrorsResults[setting] = true;
                        continue;
                    }

                    var settingGains = setting.AutoContrast ? gains : null;
                    if (setting.ComparisonMethod.IsNeedTrain())
                    {
                        var model = setting.ModelMeanImage;
                        result.SettingsIsErrorsResults[setting] = model == null || model.Length != region.Bounds.Width * region.Bounds.Height ||
                            region.CellDifferences(model, region.Bounds.Location, region.Bounds.Width, captured, offset, settingGains).Any(x => x > setting.ModelTolerance);
                    }
                    else
                    {
                        result.SettingsIsErrorsResults[setting] =
                            region.CellDifferences(reference.Pixels, Point.Empty, reference.Width, captured, offset, settingGains).Any(x => x > setting.Threshold);
                    }
                }
            }

            SetLastResults(transformations, results, autoContrasts, rotation);
        }

        private void SetLastResults(List<ShapeTransformation> transformations, List<ShapeCMPResult> results, Dictionary<string, double> autoContrasts, RotationValue rotation)
        {
            lastTransformations = transformations;
            lastResults = results;
            lastAutoContrasts = autoContrasts;
            LastRotationValue = rotation;
        }

        private static double MeanDifference(GreyImage a, GreyImage b)
        {
            long sum = 0;
            for (int i = 0; i < a.Pixels.Length; i++)
                sum += Math.Abs(a.Pixels[i] - b.Pixels[i]);
            return (double)sum / a.Pixels.Length;
        }

        private static double MeanDifference(GreyImage a, GreyImage b, IEnumerable<ShapeRegion> regions)
        {
            long sum = 0;
            int count = 0;
            foreach (var region in regions)
                region.AddDifferences(a, b, 0, 0, 1, ref sum, ref count);
            return count == 0 ? 0 : (double)sum / count;
        }

        /// <summary>
        /// The auto-contrast gains of the last comparison, by shape ID: the reference's mean grey of the shape over
        /// the frame's.
        /// </summary>
        public Dictionary<string, double> LastShapesAutoContrasts()
        {
            return new Dictionary<string, double>(lastAutoContrasts);
        }

        /// <summary>
        /// A copy of the last comparison's offsets, one per shape.
        /// </summary>
        public List<ShapeTransformation> LastShapesTransformations()
        {
            return lastTransformations.Select(x => new ShapeTransformation() { ShapeID = x.ShapeID, Offset = x.Offset }).ToList();
        }

        /// <summary>
        /// A copy of the last comparison's results, one per shape.
        /// </summary>
        public List<ShapeCMPResult> LastShapesComparisonResults()
        {
            return lastResults.Select(x => x.Clone()).ToList();
        }

        public void AddAlternativeImage(IImage image)
        {
            lock (imagesLock)
                AlternativeImagesData.Add(NewImageData(image));
        }

        public void AddShape(IShape shape)
        {
            Shapes.Add(shape);
        }

        /// <summary>
        /// Adds copies of image to the training images.
        /// </summary>
        public void AddTrainingImage(IImage image, int copies = 1)
        {
            for (int i = 0; i < copies; i++)
                TrainingImagesData.Add(NewImageData(image));
        }

        private static SceneImageData NewImageData(IImage image)
        {
            var data = new SceneImageData() { Image = image.Clone() };
            data.PixelMaxValue = data.Grey.Max();
            return data;
        }

        public void Dispose()
        {
            lock (imagesLock)
            {
                ImageData?.Image?.Dispose();
                ImageData = null;
                AlternativeImagesData.ForEach(x => x.Image?.Dispose());
                AlternativeImagesData.Clear();
                TrainingImagesData.ForEach(x => x.Image?.Dispose());
                TrainingImagesData.Clear();
            }
        }

        public override string ToString()
        {
            return $"{Number}-{Name}";
        }
    }
}
