/*
 * Enumerates the camera kinds; Normal comes first, so it is the default value.
 */
namespace CMP.Core.Enums
{
    public enum CameraType
    {
        Normal,
        Virtual,
        uEye,
        Canon,
        Video_File
    }
}
