/*
 * Wraps a shape's list of comparison settings, empty by default.
 */
using System.Collections.Generic;
using CMP.Core.Models.Comparison;

namespace CMP.Core.Models.Shape
{
    public class ShapeComparisonSettings
    {
        public List<CMPSetting> Settings { get; set; } = new List<CMPSetting>();
    }
}
