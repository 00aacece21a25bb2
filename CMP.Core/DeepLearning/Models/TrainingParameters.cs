// Part of the plain stand-in for a neural network (see ShapesSceneTrainer): the parameters of its "training".
namespace CMP.DeepLearning.Models
{
    /// <summary>
    /// Tolerance = largest mean absolute difference of a crop to the mean * ToleranceFactor + MinimumTolerance.
    /// </summary>
    public class TrainingParameters
    {
        public double ToleranceFactor { get; set; } = 1.5;
        public double MinimumTolerance { get; set; } = 10;
    }
}
