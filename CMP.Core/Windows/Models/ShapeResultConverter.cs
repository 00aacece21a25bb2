using CMP.Core.Windows.Enums;

namespace CMP.Core.Windows.Models
{
    public class ShapeResultConverter
    {
        public string ShapeID { get; set; }
        public RedirectShapeResult RedirectShapeResult { get; set; }
        public ShapeResultExpression Expression { get; set; } = new ShapeResultExpression();
    }
}
