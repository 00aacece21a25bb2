/*
 * Which images to save: all of them, or ErrorSimageImages.
 */
namespace CMP.Core.Windows.Enums
{
    public enum SaveType
    {
        AllImages,
        ErrorSimageImages
    }
}
