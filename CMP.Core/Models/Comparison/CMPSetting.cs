using CMP.Core.Enums;

namespace CMP.Core.Models.Comparison
{
    /// <summary>
    /// One comparison of a shape. DeepLearning settings also hold the model ShapesSceneTrainer stores.
    /// </summary>
    public class CMPSetting
    {
        /// <summary>
        /// 0-255: a cell is in error when its mean absolute grey difference is above it.
        /// </summary>
        public int Threshold { get; set; } = 30;
        public bool AutoContrast { get; set; }
        public ComparisonMethod ComparisonMethod { get; set; }
        /// <summary>
        /// The trained model's mean grey crop of the shape's Bounds, row by row; null: not trained.
        /// </summary>
        public byte[] ModelMeanImage { get; set; }
        public double ModelTolerance { get; set; }

        /// <summary>
        /// A copy that shares the model crop (training replaces it, never changes it).
        /// </summary>
        public CMPSetting Clone()
        {
            return (CMPSetting)MemberwiseClone();
        }
    }
}
