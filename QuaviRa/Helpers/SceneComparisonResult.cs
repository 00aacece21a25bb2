/*
 * Carries the outcome of comparing one camera scene: the camera and scene, per-shape
 * transformations and comparison results, the shapes and three images, all assignable only from
 * inside the assembly.
 */
#nullable enable
using CMP.Core.Interfaces;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Models.Transform;
using System;
using System.Collections.Generic;

namespace QuaviRa.Helpers
{
    /// <summary>
    /// Dispose releases only the transformation and comparison results; the camera, scene, shapes
    /// and the images are left alive for their other holders.
    /// </summary>
    public class SceneComparisonResult : IDisposable
    {
        public CMP.Core.Models.Camera.Camera? Camera { get; internal set; }
        public CMP.Core.Models.Camera.CameraScene? Scene { get; internal set; }
        public List<ShapeTransformation>? ShapesTransformations { get; internal set; }
        public List<ShapeCMPResult>? ShapesComparisonResults { get; internal set; }

        public IImage? Image { get; internal set; }
        public IImage? BigImage { get; internal set; }
        public IImage? TrainImage { get; internal set; }

        public List<IShape>? Shapes { get; internal set; }

        public void Dispose()
        {
            // A null list is skipped, so disposing an unfilled result is harmless.
            ShapesTransformations?.ForEach(xx =>
            {
                xx.Dispose();
            });
            // Clearing the reference makes a repeated Dispose skip these items instead of
            // disposing them twice, and readers then see null rather than disposed objects.
            ShapesTransformations = null;


            ShapesComparisonResults?.ForEach(xx =>
            {
                xx.Dispose();
            });
            // The same guard applies to the comparison results.
            ShapesComparisonResults = null;

        }
    }
}
