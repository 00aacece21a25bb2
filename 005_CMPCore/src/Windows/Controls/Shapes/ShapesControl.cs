using System;
using System.Windows.Forms;
using CMP.Core.Interfaces;
using CMP.Core.Models;
using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Controls.Shapes
{
    /// <summary>
    /// A combo of the scene's shapes, delete and lock buttons and a PropertyGrid for the selected shape and its settings.
    /// Points are in original-image pixels.
    /// </summary>
    public class ShapesControl : UserControl
    {
        public ShapesControl()
        {
        }

        public event EventHandler DataChanged;
        public event EventHandler ComboBoxSelectedShapeChanged;

        public CameraScene Scene
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public IShape SelectedShape => throw new NotImplementedException();

        /// <summary>
        /// Rebinds the scene's shapes and selects the one numbered shapeNumber.
        /// </summary>
        public void BindData(int shapeNumber)
        {
            throw new NotImplementedException();
        }

        public void ProcessAddUIPoint(CPoint p)
        {
            throw new NotImplementedException();
        }

        public void ProcessSelectShape(CPoint p)
        {
            throw new NotImplementedException();
        }

        public void ProcessLockPoints()
        {
            throw new NotImplementedException();
        }

        public void ProcessMoveShape(int dx, int dy)
        {
            throw new NotImplementedException();
        }

        public void ProcessChangeShapeWidth(int oldX, int newX)
        {
            throw new NotImplementedException();
        }

        public void ProcessChangeShapeHeight(int oldY, int newY)
        {
            throw new NotImplementedException();
        }
    }
}
