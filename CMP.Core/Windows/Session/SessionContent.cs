using System.Collections.Generic;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Models;
using Newtonsoft.Json;

namespace CMP.Core.Windows.Session
{
    /// <summary>
    /// What session.cmp and a project file hold; a list that a file gives as null stays empty.
    /// </summary>
    public class SessionContent
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Camera> Cameras { get; set; } = new List<Camera>();
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<CMPRole> ComparisonRoles { get; set; } = new List<CMPRole>();
    }
}
