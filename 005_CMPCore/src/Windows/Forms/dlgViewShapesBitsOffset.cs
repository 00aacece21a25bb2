namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// Each shape of the session with camera, scene, byte and bit of the TCP result.
    /// </summary>
    public class dlgViewShapesBitsOffset : dlgBase
    {
        public dlgViewShapesBitsOffset()
        {
        }
    }
}
