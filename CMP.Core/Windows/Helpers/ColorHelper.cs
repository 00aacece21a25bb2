/*
 * Fixed opaque colours, each built once from red, green and blue; FromArgb with three arguments
 * sets alpha to 255.
 */
using System.Drawing;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// dlgSceneTrainingImages uses FlatRed for its Delete button.
    /// </summary>
    public static class ColorHelper
    {
        public static Color FlatOrange { get; } = Color.FromArgb(230, 126, 34);
        public static Color FlatBlue { get; } = Color.FromArgb(52, 152, 219);
        public static Color FlatGreen { get; } = Color.FromArgb(46, 204, 113);
        public static Color FlatPurpu { get; } = Color.FromArgb(155, 89, 182);
        public static Color FlatTurquas { get; } = Color.FromArgb(26, 188, 156);
        public static Color FlatBlack { get; } = Color.FromArgb(52, 73, 94);
        public static Color FlatRed { get; } = Color.FromArgb(231, 76, 60);
    }
}
