using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// A shape's crops from the training images and a Train button (ShapesSceneTrainer for every trainable setting of the scene).
    /// </summary>
    public class dlgShapesTrainingImages : dlgBase
    {
        private readonly CameraScene scene;

        public dlgShapesTrainingImages(CameraScene scene)
        {
            this.scene = scene;
        }

        /// <summary>
        /// True when the scene was changed (the caller writes the session).
        /// </summary>
        public bool DataChanged { get; private set; }
    }
}
