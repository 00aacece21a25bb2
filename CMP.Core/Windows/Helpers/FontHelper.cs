/*
 * Returns a new Arial font each call; the caller owns it.
 */
using System.Drawing;

namespace CMP.Core.Windows.Helpers
{
    public static class FontHelper
    {
        public static Font GetFont(float size, FontStyle style)
        {
            return new Font("Arial", size, style);
        }
    }
}
