/*
 * Lists the two comparison methods; IsNeedTrain reports only DeepLearning as needing training.
 */
namespace CMP.Core.Enums
{
    public enum ComparisonMethod
    {
        PixelDifference,
        DeepLearning
    }
}
