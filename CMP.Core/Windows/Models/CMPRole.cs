using System;
using System.Collections.Generic;

namespace CMP.Core.Windows.Models
{
    /// <summary>
    /// A comparison role: the scenes to compare together and the rules that redirect shape results.
    /// </summary>
    public class CMPRole
    {
        public string ID { get; set; } = Guid.NewGuid().ToString();
        public string Name { get; set; }
        public int Number { get; set; }
        public List<string> ScenesIdsToCompare { get; set; } = new List<string>();
        public List<ShapeResultConverter> ShapeResultConverters { get; set; } = new List<ShapeResultConverter>();
        public int ComparisonCount { get; set; }

        public override string ToString()
        {
            return $"{Number}-{Name}";
        }
    }
}
