using System;
using System.Collections.Generic;
using CMP.Core.Interfaces;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;

namespace QuaviRa.Models
{
    /// <summary>
    /// What a failed comparison of a role leaves for training. Dispose releases the train images.
    /// </summary>
    public class ScenesFaultResult : IDisposable
    {
        public List<KeyValuePair<Camera, CameraScene>> CamerasScenesNeedTrain { get; set; }
        public List<ShapeCMPResult> ErrorShapesNeedTrain { get; set; }
        /// <summary>
        /// Scene ID -> the captured frame.
        /// </summary>
        public List<KeyValuePair<string, IImage>> ScenesTrainImages { get; set; }
        public bool IsTrained { get; set; }

        public void Dispose()
        {
            ScenesTrainImages?.ForEach(x => x.Value?.Dispose());
            ScenesTrainImages = null;
        }
    }
}
