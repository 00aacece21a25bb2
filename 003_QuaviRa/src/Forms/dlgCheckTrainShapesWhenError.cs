namespace QuaviRa.Forms
{
    /// <summary>
    /// A message, a "Train error shapes" check box and OK/Cancel.
    /// </summary>
    public class dlgCheckTrainShapesWhenError : CMP.Core.Windows.Forms.dlgBase
    {
        public dlgCheckTrainShapesWhenError()
        {
        }

        public bool TrainErrorShapes { get; private set; }
    }
}
