using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The scene's major and alternative images: delete one, make one the major.
    /// </summary>
    public class dlgSceneImagesReferences : dlgBase
    {
        private readonly CameraScene scene;

        public dlgSceneImagesReferences(CameraScene scene)
        {
            this.scene = scene;
        }

        /// <summary>
        /// True when the scene was changed (the caller writes the session).
        /// </summary>
        public bool DataChanged { get; private set; }
    }
}
