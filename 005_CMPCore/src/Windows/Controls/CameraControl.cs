using System;
using System.ComponentModel;
using System.Windows.Forms;
using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// The camera's name, a delete button and its scenes as thumbnails; CameraScene is the clicked one.
    /// </summary>
    public class CameraControl : UserControl
    {
        public CameraControl(Camera camera)
        {
            Camera = camera;
        }

        public event EventHandler<CancelEventArgs> DoubleClicked;
        public event EventHandler DeleteClicked;

        public Camera Camera { get; }

        public CameraScene CameraScene { get; private set; }

        public void RefreshScenes()
        {
            throw new NotImplementedException();
        }
    }
}
