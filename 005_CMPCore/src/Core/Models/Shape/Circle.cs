namespace CMP.Core.Models.Shape
{
    /// <summary>
    /// Points: the centre and a point on the rim.
    /// </summary>
    public class Circle : ShapeBase
    {
    }
}
