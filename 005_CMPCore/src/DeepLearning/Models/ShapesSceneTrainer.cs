// A plain stand-in for a neural network: the "model" of a (shape, setting) pair is the mean grey crop of the
// shape over the scene's training images and a tolerance.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CMP.Core.Interfaces;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;

namespace CMP.DeepLearning.Models
{
    public class ShapesSceneTrainer
    {
        private readonly CameraScene scene;
        private readonly List<KeyValuePair<IShape, CMPSetting>> shapesTrainingParameters;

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
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stores the model (mean grey crop and tolerance) in each pair's CMPSetting.
        /// </summary>
        public Task Train(TrainingParameters parameters)
        {
            throw new NotImplementedException();
        }
    }
}
