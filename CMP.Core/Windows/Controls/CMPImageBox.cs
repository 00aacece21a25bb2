using System;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Interfaces;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// Shows a copy of an IImage, zoomed with the wheel or the buttons; FullImage fits it. Until the first zoom the image
    /// is fitted too. Points and views are in original-image pixels.
    /// </summary>
    public class CMPImageBox : UserControl
    {
        private readonly ExtendedButton buttonZoomIn;
        private readonly ExtendedButton buttonZoomOut;
        private readonly ExtendedButton buttonFullImage;
        private Image picture;
        private bool fullImage;
        private bool zoomable = true;
        private float scale;
        private PointF origin;

        public CMPImageBox()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.DimGray;
            buttonZoomIn = AddButton("+", 0, () => Zoom(new Point(ClientSize.Width / 2, ClientSize.Height / 2), 1.25F));
            buttonZoomOut = AddButton("-", 1, () => Zoom(new Point(ClientSize.Width / 2, ClientSize.Height / 2), 0.8F));
            buttonFullImage = AddButton("[ ]", 2, () => FullImage = true);
        }

        /// <summary>
        /// Set stores a copy, in 32 bits: Mono's double buffer draws nothing of a 24-bit image at 1:1.
        /// </summary>
        public IImage Image
        {
            set
            {
                picture?.Dispose();
                using (var image = value?.SystemImage)
                    picture = image == null ? null : new Bitmap(image);
                Invalidate();
            }
        }

        public bool FullImage
        {
            get { return fullImage; }
            set { fullImage = value; Invalidate(); }
        }

        public bool ShowFullImageButton
        {
            set { buttonFullImage.Visible = value; }
        }

        public bool ShowZoomButtons
        {
            set { buttonZoomIn.Visible = buttonZoomOut.Visible = zoomable = value; }
        }

        /// <summary>
        /// The visible region in original-image pixels.
        /// </summary>
        public Rectangle PortView
        {
            get
            {
                if (picture == null)
                    return Rectangle.Empty;
                View(out var s, out var o);
                var view = new Rectangle((int)o.X, (int)o.Y, (int)(ClientSize.Width / s), (int)(ClientSize.Height / s));
                return Rectangle.Intersect(view, new Rectangle(Point.Empty, picture.Size));
            }
        }

        /// <summary>
        /// Centres the view on a point in original-image pixels (no effect while the whole image is shown).
        /// </summary>
        public Point CenterView
        {
            set
            {
                View(out var s, out _);
                origin = new PointF(value.X - ClientSize.Width / s / 2, value.Y - ClientSize.Height / s / 2);
                Invalidate();
            }
        }

        /// <summary>
        /// A point of this control in original-image pixels.
        /// </summary>
        public Point CalculatePointToOriginImage(Point p)
        {
            View(out var s, out var o);
            return new Point((int)Math.Floor(o.X + p.X / s), (int)Math.Floor(o.Y + p.Y / s));
        }

        /// <summary>
        /// The scale (control pixels per image pixel) and the image point at the control's top-left corner: an image
        /// smaller than the view is centred, a larger one is kept inside the view.
        /// </summary>
        private void View(out float s, out PointF o)
        {
            if (picture == null || ClientSize.Width == 0 || ClientSize.Height == 0)
            {
                s = 1;
                o = PointF.Empty;
                return;
            }
            s = fullImage || scale <= 0 ? Math.Min((float)ClientSize.Width / picture.Width, (float)ClientSize.Height / picture.Height) : scale;
            float w = ClientSize.Width / s, h = ClientSize.Height / s;
            o = new PointF(w >= picture.Width ? (picture.Width - w) / 2 : Math.Max(0, Math.Min(origin.X, picture.Width - w)),
                h >= picture.Height ? (picture.Height - h) / 2 : Math.Max(0, Math.Min(origin.Y, picture.Height - h)));
        }

        /// <summary>
        /// Zooms by factor keeping the image point under p in place.
        /// </summary>
        private void Zoom(Point p, float factor)
        {
            if (picture == null)
                return;
            View(out var s, out var o);
            scale = s * factor;
            fullImage = false;
            origin = new PointF(o.X + p.X / s - p.X / scale, o.Y + p.Y / s - p.Y / scale);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (zoomable)
                Zoom(e.Location, e.Delta > 0 ? 1.25F : 0.8F);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (picture == null)
                return;
            View(out var s, out var o);
            var source = RectangleF.Intersect(new RectangleF(o.X, o.Y, ClientSize.Width / s, ClientSize.Height / s), new RectangleF(0, 0, picture.Width, picture.Height));
            e.Graphics.DrawImage(picture, new RectangleF((source.X - o.X) * s, (source.Y - o.Y) * s, source.Width * s, source.Height * s), source, GraphicsUnit.Pixel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                picture?.Dispose();
            base.Dispose(disposing);
        }

        private ExtendedButton AddButton(string text, int index, Action onClick)
        {
            var button = new ExtendedButton { Text = text, Size = new Size(28, 24), Location = new Point(2 + index * 30, 2), TabStop = false };
            button.Click += (s, e) => onClick();
            Controls.Add(button);
            return button;
        }
    }
}
