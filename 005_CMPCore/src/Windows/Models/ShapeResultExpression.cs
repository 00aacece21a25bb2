using System;
using System.Collections.Generic;
using CMP.Core.Models.Comparison;

namespace CMP.Core.Windows.Models
{
    /// <summary>
    /// Text such as "3 &amp; (5 | !7)": a number n is true when the shape numbered n is in the results without error;
    /// ! &amp; | and parentheses with the usual precedence; empty text is true.
    /// </summary>
    public class ShapeResultExpression
    {
        public string Text { get; set; } = "";

        public bool Execute(List<ShapeCMPResult> allShapesResults)
        {
            throw new NotImplementedException();
        }
    }
}
