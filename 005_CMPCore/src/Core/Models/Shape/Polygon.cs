namespace CMP.Core.Models.Shape
{
    /// <summary>
    /// Points: the vertices.
    /// </summary>
    public class Polygon : ShapeBase
    {
    }
}
