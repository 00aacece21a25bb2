// A plain stand-in for a neural network: the "model" of a (shape, setting) pair is the mean grey crop of the
// shape's bounds over the scene's training images and a tolerance on the mean absolute difference of a cell.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CMP.Core.Interfaces;
using CMP.Core.Models;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Models.Shape;

namespace CMP.DeepLearning.Models
{
    public class ShapesSceneTrainer
    {
        private readonly CameraScene scene;
        private readonly List<KeyValuePair<IShape, CMPSetting>> shapesTrainingParameters;
        private List<GreyImage> trainingImages = new List<GreyImage>();
        private List<List<byte[]>> crops = new List<List<byte[]>>();

        public ShapesSceneTrainer(CameraScene scene, List<KeyValuePair<IShape, CMPSetting>> shapesTrainingParameters)
        {
            this.scene = scene;
            this.shapesTrainingParameters = shapesTrainingParameters;
        }

        /// <summary>
        /// Crops each (shape, setting) pair's shape from every training image of the scene.
        /// </summary>
        public Task BuildTrainingImages()
        {
            var size = scene.ImageSize;
            var images = scene.TrainingImagesData.Select(x => x.Image).ToList();
            return Task.Run(() =>
            {
                trainingImages = images.Select(x => GreyImage.Of(x, size)).ToList();
                crops = shapesTrainingParameters.Select(p => trainingImages.Select(x => Crop(x, p.Key.Bounds)).ToList()).ToList();
            });
        }

        /// <summary>
        /// Stores the model (mean grey crop and tolerance) in each pair's CMPSetting.
        /// </summary>
        public Task Train(TrainingParameters parameters)
        {
            return Task.Run(() =>
            {
                for (int i = 0; i < shapesTrainingParameters.Count; i++)
                {
                    if (crops[i].Count == 0)
                        continue;
                    var shape = shapesTrainingParameters[i].Key;
                    var setting = shapesTrainingParameters[i].Value;
                    var mean = new byte[crops[i][0].Length];
                    for (int p = 0; p < mean.Length; p++)
                        mean[p] = (byte)Math.Round(crops[i].Average(x => x[p]));

                    var region = new ShapeRegion(shape, scene.ImageSize);
                    double largest = trainingImages.Max(x => region.CellDifferences(mean, region.Bounds.Location, region.Bounds.Width, x, System.Drawing.Point.Empty, null).DefaultIfEmpty(0).Max());
                    setting.ModelTolerance = largest * parameters.ToleranceFactor + parameters.MinimumTolerance;
                    setting.ModelMeanImage = mean;
                }
            });
        }

        /// <summary>
        /// The grey values of bounds in image, row by row; pixels outside the image are 0.
        /// </summary>
        private static byte[] Crop(GreyImage image, System.Drawing.Rectangle bounds)
        {
            var crop = new byte[bounds.Width * bounds.Height];
            for (int y = 0; y < bounds.Height; y++)
            {
                for (int x = 0; x < bounds.Width; x++)
                {
                    int ix = bounds.X + x, iy = bounds.Y + y;
                    if (ix >= 0 && iy >= 0 && ix < image.Width && iy < image.Height)
                        crop[y * bounds.Width + x] = image.Pixels[iy * image.Width + ix];
                }
            }
            return crop;
        }
    }
}
