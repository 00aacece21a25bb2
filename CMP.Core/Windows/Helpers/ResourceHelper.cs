/*
 * Shared 32x32 bitmaps used as icons, each created once when the class is first used and returned
 * by every read.
 */
using System.Drawing;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// Icons: blank placeholder bitmaps.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// Each property returns the same Image instance to every caller, so one caller disposing
        /// it breaks it for all others.
        /// </summary>
        public static Image Add_New_32 { get; } = new Bitmap(32, 32);
        public static Image Folder_Open_32 { get; } = new Bitmap(32, 32);
        public static Image Save_32 { get; } = new Bitmap(32, 32);
        public static Image Save_As_32 { get; } = new Bitmap(32, 32);
        public static Image Tools_01_32 { get; } = new Bitmap(32, 32);
        public static Image Data_Information_32 { get; } = new Bitmap(32, 32);
        public static Image Video_Camera_32 { get; } = new Bitmap(32, 32);
        public static Image Compare_32 { get; } = new Bitmap(32, 32);
        public static Image Record { get; } = new Bitmap(32, 32);
        public static Image Media_Play_32 { get; } = new Bitmap(32, 32);
        public static Image Media_Pause_32 { get; } = new Bitmap(32, 32);
    }
}
