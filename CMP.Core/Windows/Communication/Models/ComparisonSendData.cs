/*
 * Data sent after a comparison: the role, whether it failed, each camera paired with its scene,
 * and the results of the shapes in error.
 */
using System.Collections.Generic;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Communication.Interfaces;
using CMP.Core.Windows.Models;

namespace CMP.Core.Windows.Communication.Models
{
    public class ComparisonSendData : ISendData
    {
        public CMPRole Role { get; set; }
        public bool IsError { get; set; }
        public List<KeyValuePair<Camera, CameraScene>> CameraScenes { get; set; }
        public List<ShapeCMPResult> ErrorShapes { get; set; }
    }
}
