namespace CMP.Core.Windows.Models
{
    public class CMPEmailSettings
    {
        public bool Active { get; set; }
        public bool SendErrorResults { get; set; }
        public int SendResultsEvery { get; set; } = 1;
        public string Email { get; set; }
    }
}
