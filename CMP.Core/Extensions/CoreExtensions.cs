/*
 * Two small checks written as extension methods: a comparison method needs training only when it
 * is DeepLearning, and a string counts as empty when it is null or zero-length.
 */
using CMP.Core.Enums;

namespace CMP.Core.Extensions
{
    public static class CoreExtensions
    {
        public static bool IsNeedTrain(this ComparisonMethod method)
        {
            return method == ComparisonMethod.DeepLearning;
        }

        public static bool IsEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }
    }
}
