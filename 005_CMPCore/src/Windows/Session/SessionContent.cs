using System.Collections.Generic;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Models;

namespace CMP.Core.Windows.Session
{
    /// <summary>
    /// What session.cmp and a project file hold.
    /// </summary>
    public class SessionContent
    {
        public List<Camera> Cameras { get; set; } = new List<Camera>();
        public List<CMPRole> ComparisonRoles { get; set; } = new List<CMPRole>();
    }
}
