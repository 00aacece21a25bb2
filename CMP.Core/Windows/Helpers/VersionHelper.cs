using System.Drawing;
using System.Windows.Forms;

namespace CMP.Core.Windows.Helpers
{
    public static class VersionHelper
    {
        public static string ProductName => Application.ProductName;

        public static Image VersionBackground { get; } = new Bitmap(32, 32);

        public static Image VersionLogo { get; } = new Bitmap(32, 32);
    }
}
