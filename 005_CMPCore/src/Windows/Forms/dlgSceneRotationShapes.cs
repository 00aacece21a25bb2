using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// Picks the scene's two rotation shapes (CameraScene.RotationShapesIds); OK when changed.
    /// </summary>
    public class dlgSceneRotationShapes : dlgBase
    {
        private readonly CameraScene scene;

        public dlgSceneRotationShapes(CameraScene scene)
        {
            this.scene = scene;
        }
    }
}
