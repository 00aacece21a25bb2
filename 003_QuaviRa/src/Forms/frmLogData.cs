namespace QuaviRa.Forms
{
    /// <summary>
    /// One day's comparison log in a grid, chosen with a date picker.
    /// </summary>
    public class frmLogData : CMP.Core.Windows.Forms.frmBase
    {
        public frmLogData()
        {
        }
    }
}
