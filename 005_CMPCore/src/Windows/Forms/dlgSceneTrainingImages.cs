using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The scene's training images: delete one.
    /// </summary>
    public class dlgSceneTrainingImages : dlgBase
    {
        private readonly CameraScene scene;

        public dlgSceneTrainingImages(CameraScene scene)
        {
            this.scene = scene;
        }

        /// <summary>
        /// True when the scene was changed (the caller writes the session).
        /// </summary>
        public bool DataChanged { get; private set; }
    }
}
