using System;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Interfaces;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// Shows a copy of an IImage, zoomed with the wheel or the buttons; FullImage fits it.
    /// </summary>
    public class CMPImageBox : UserControl
    {
        public CMPImageBox()
        {
        }

        /// <summary>
        /// Set stores a copy.
        /// </summary>
        public IImage Image
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool FullImage
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool ShowFullImageButton
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool ShowZoomButtons
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The visible region in original-image pixels.
        /// </summary>
        public Rectangle PortView => throw new NotImplementedException();

        /// <summary>
        /// Centres the view on a point in original-image pixels.
        /// </summary>
        public Point CenterView
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// A point of this control in original-image pixels.
        /// </summary>
        public Point CalculatePointToOriginImage(Point p)
        {
            throw new NotImplementedException();
        }
    }
}
