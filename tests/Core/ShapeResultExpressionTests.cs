using System;
using System.Collections.Generic;
using System.Linq;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Models;
using Xunit;

namespace Tests.Core
{
    public class ShapeResultExpressionTests
    {
        [Fact]
        public void RoleConvertersForceShapeResults()
        {
            var scene = CameraSceneTests.Scene(CameraSceneTests.Block(), CameraSceneTests.Ball());
            var results = CameraSceneTests.Compare(scene, CameraSceneTests.Frame(change: g => g.FillRectangle(System.Drawing.Brushes.Black, 65, 92, 30, 25)));
            var role = new CMPRole();
            role.ShapeResultConverters.Add(new ShapeResultConverter() { ShapeID = results[0].ShapeID, RedirectShapeResult = RedirectShapeResult.ForceOk });
            role.ShapeResultConverters.Add(new ShapeResultConverter()
            {
                ShapeID = results[1].ShapeID,
                RedirectShapeResult = RedirectShapeResult.ForceError,
                Expression = new ShapeResultExpression() { Text = "2" }
            });

            // As ComparisonHelper.Compare applies them.
            var allShapesResults = results.Select(y => y.Clone()).ToList();
            role.ShapeResultConverters.ForEach(x => results.Where(z => z.ShapeID == x.ShapeID).ToList().ForEach(z =>
            {
                if (x.RedirectShapeResult == RedirectShapeResult.ForceOk)
                    z.ForceSetError(false);
                if (x.RedirectShapeResult == RedirectShapeResult.ForceError)
                    z.ForceSetError(x.Expression.Execute(allShapesResults) == false);
            }));

            Assert.True(allShapesResults[0].Error);
            Assert.False(results[0].Error);
            Assert.True(results[1].Error);
        }

        [Fact]
        public void OperatorsTakeTheUsualPrecedenceAndBadTokensThrow()
        {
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
