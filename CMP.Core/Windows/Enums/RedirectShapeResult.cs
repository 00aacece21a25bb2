/*
 * Whether a shape's result is left alone, forced to OK or forced to error.
 */
namespace CMP.Core.Windows.Enums
{
    public enum RedirectShapeResult
    {
        None,
        ForceOk,
        ForceError
    }
}
