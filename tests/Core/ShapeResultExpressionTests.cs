/*
 * Checks that a shape result expression over shape numbers binds ! tighter than &, and & tighter
 * than |. It also checks that blank text is true, and that an unknown operator, an unclosed
 * bracket or a missing operand throws FormatException.
 */
using System;
using System.Collections.Generic;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Models;
using Xunit;

namespace Tests.Core
{
    public class ShapeResultExpressionTests
    {
        [Fact]
        public void OperatorsTakeTheUsualPrecedenceAndBadTokensThrow()
        {
            // Shape 2 alone has an error result, so it reads false, while 1 and 3 read true. Shape
            // 9 matches no result and must read false for "3 & (2 | !9)" to be true.
            var results = new List<ShapeCMPResult>()
            {
                new ShapeCMPResult() { ShapeNumber = 1 },
                new ShapeCMPResult() { ShapeNumber = 2, SettingsIsErrorsResults = { [new CMPSetting()] = true } },
                new ShapeCMPResult() { ShapeNumber = 3 },
            };
            bool Execute(string text) => new ShapeResultExpression() { Text = text }.Execute(results);

            Assert.True(Execute(" "));
            Assert.True(Execute("1 | 2 & 2"));
            Assert.False(Execute("(1 | 2) & 2"));
            Assert.False(Execute("!1 & 2"));
            Assert.True(Execute("!(1 & 2)"));
            Assert.True(Execute("3 & (2 | !9)"));
            Assert.Throws<FormatException>(() => Execute("1 + 2"));
            Assert.Throws<FormatException>(() => Execute("(1 | 3"));
            Assert.Throws<FormatException>(() => Execute("1 &"));
        }
    }
}
