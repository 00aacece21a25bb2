namespace CMP.Core.Models.Shape
{
    /// <summary>
    /// Points: two opposite corners.
    /// </summary>
    public class Rectangle : ShapeBase
    {
    }
}
