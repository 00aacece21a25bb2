namespace CMP.Core.Enums
{
    /// <summary>
    /// Where the reference images are compared with the captured frame when the best one is chosen.
    /// </summary>
    public enum ReferanceSelectionMethod
    {
        WholeImage,
        Shapes
    }
}
