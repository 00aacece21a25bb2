namespace QuaviRa.Forms
{
    /// <summary>
    /// The general, communication and email settings and the comparison roles.
    /// </summary>
    public class frmSettings : CMP.Core.Windows.Forms.frmBase
    {
        public frmSettings()
        {
        }
    }
}
