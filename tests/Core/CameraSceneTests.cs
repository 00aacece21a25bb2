/*
 * Checks CameraScene.Compare on frames drawn on the fly against a reference taken from an
 * undisturbed frame. Frame draws the scene shifted as a whole by dx and dy, with the ball alone
 * moved by ballDy, and change paints a difference over it. Link, Block and Ball are shapes laid
 * over the mark, the block and the ball. Compare runs one asynchronous comparison and returns the
 * per-shape results, which the tests read by shape number along with the offsets and rotation the
 * scene computed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading.Tasks;
using CMP.Core.Enums;
using CMP.Core.Interfaces;
using CMP.Core.Models;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Models.Shape;
using CMP.DeepLearning.Models;
using Xunit;
using Rectangle = CMP.Core.Models.Shape.Rectangle;

namespace Tests.Core
{
    /// <summary>
    /// CameraScene.Compare on 200x150 frames drawn here: a white mark (under the link shape), a black ball and a light
    /// grey block on dark grey.
    /// </summary>
    public class CameraSceneTests
    {
        /// <summary>
        /// dx and dy move everything drawn, change included, because the transform is set first.
        /// The mark spans 20..50 by 20..40, the ball is a disc of radius 20 centred at (140, 50),
        /// and the block spans 60..110 by 90..120.
        /// </summary>
        internal static IImage Frame(int dx = 0, int dy = 0, int ballDy = 0, Action<Graphics> change = null)
        {
            using (var b = new Bitmap(200, 150, PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(b))
                {
                    g.Clear(Color.FromArgb(90, 90, 90));
                    g.TranslateTransform(dx, dy);
                    g.FillRectangle(Brushes.White, 20, 20, 30, 20);
                    g.FillEllipse(Brushes.Black, 120, 30 + ballDy, 40, 40);
                    g.FillRectangle(Brushes.LightGray, 60, 90, 50, 30);
                    change?.Invoke(g);
                }
                return new BitmapImage(b);
            }
        }

        /// <summary>
        /// Gives the shape its number and one default comparison setting, and adds a point for each
        /// (x, y) pair in xy.
        /// </summary>
        static IShape Shape(IShape s, int number, params int[] xy)
        {
            s.Number = number;
            s.ComparisonSettings.Settings.Add(new CMPSetting());
            for (int i = 0; i < xy.Length; i += 2)
                s.Points.Add(new CPoint() { X = xy[i], Y = xy[i + 1] });
            return s;
        }

        /// <summary>
        /// Link covers the mark with a 10 px margin on every side and Block covers the block with 5
        /// px; Ball is the centre (140, 50) and a point 25 below it, outside the ball's radius of
        /// 20.
        /// </summary>
        internal static IShape Link() => Shape(new Rectangle() { IsLinkShape = true }, 1, 10, 10, 60, 50);
        internal static IShape Block() => Shape(new Rectangle(), 2, 55, 85, 115, 125);
        internal static IShape Ball() => Shape(new Circle(), 3, 140, 50, 140, 75);

        /// <summary>
        /// The reference is an undisturbed Frame(), and the scene number is 1.
        /// </summary>
        internal static CameraScene Scene(params IShape[] shapes)
        {
            using (var image = Frame())
            {
                var scene = new CameraScene("Scene", 1, image);
                shapes.ToList().ForEach(scene.AddShape);
                return scene;
            }
        }

        /// <summary>
        /// Runs one comparison and waits for it; the frame is disposed afterwards, as the callers may.
        /// </summary>
        internal static List<ShapeCMPResult> Compare(CameraScene scene, IImage frame, bool selectGoodReferance = false,
            ReferanceSelectionMethod method = ReferanceSelectionMethod.WholeImage, Action<string, int> selectedReferance = null)
        {
            // done completes in the callback with the scene; the 10 s wait fails the test if the
            // callback never comes.
            var done = new TaskCompletionSource<CameraScene>();
            scene.Compare(frame, selectGoodReferance, (s, big, captured) => done.SetResult(s), true, method, selectedReferance);
            frame.Dispose();
            Assert.True(done.Task.Wait(10000));
            Assert.Same(scene, done.Task.Result);
            return scene.LastShapesComparisonResults();
        }

        /// <summary>
        /// Single requires exactly one result per shape number and throws otherwise.
        /// </summary>
        static bool Error(List<ShapeCMPResult> results, int number) => results.Single(x => x.ShapeNumber == number).Error;

        /// <summary>
        /// Paints a black w by h rectangle, 30 by 25 by default.
        /// </summary>
        static Action<Graphics> Patch(int x, int y, int w = 30, int h = 25) => g => g.FillRectangle(Brushes.Black, x, y, w, h);

        [Fact]
        public void ChangedShapeIsAnErrorAndTheRestIsNot()
        {
            var scene = Scene(Block(), Ball());
            // Patch(65, 92) spans 65..95 by 92..117, which lies inside the block only.
            var results = Compare(scene, Frame(change: Patch(65, 92)));
            Assert.True(Error(results, 2));
            Assert.False(Error(results, 3));
            // With no link shape, both shapes' offsets stay zero.
            Assert.Equal(2, scene.LastShapesTransformations().Count(x => x.Offset == Point.Empty));
            Assert.Equal(0, scene.LastRotationValue.Angle);
            // A clean frame afterwards gives no errors, so one comparison's difference does not
            // carry into the next.
            Assert.DoesNotContain(Compare(scene, Frame()), x => x.Error);
        }

        [Fact]
        public void ClosestReferenceIsChosen()
        {
            var scene = Scene(Block(), Ball());
            using (var a = Frame(change: Patch(125, 40)))
            using (var b = Frame(change: Patch(65, 92)))
            {
                // The alternatives take indices 1 (the patch over the ball) and 2 (the patch over
                // the block), with 0 being the main reference.
                scene.AddAlternativeImage(a);
                scene.AddAlternativeImage(b);
            }
            int index = -1;
            foreach (var method in new[] { ReferanceSelectionMethod.WholeImage, ReferanceSelectionMethod.Shapes })
            {
                // With selection on, both methods pick alternative 2, which has the same patch as
                // the frame, so no shape is an error.
                Assert.DoesNotContain(Compare(scene, Frame(change: Patch(65, 92)), true, method, (name, i) => index = i), x => x.Error);
                Assert.Equal(2, index);
            }
            // With selection off the main reference, index 0, is used, so the patched block is an
            // error.
            Assert.True(Error(Compare(scene, Frame(change: Patch(65, 92)), selectedReferance: (name, i) => index = i), 2));
            Assert.Equal(0, index);
        }

        [Fact]
        public void LinksAlignTheSceneAndRotationShapesGiveTheAngle()
        {
            var link = Link();
            var ball = Ball();
            var scene = Scene(link, Block(), ball);
            // The whole frame moves by (3, -2); the link shape finds that shift and every shape
            // takes it.
            var results = Compare(scene, Frame(3, -2));
            Assert.DoesNotContain(results, x => x.Error);
            Assert.All(scene.LastShapesTransformations(), x => Assert.Equal(new Point(3, -2), x.Offset));

            scene.RotationShapesIds = new List<string>() { link.ID, ball.ID };
            Assert.DoesNotContain(Compare(scene, Frame(3, -2, ballDy: 4)), x => x.Error);
            // The ball's offset (3, 2) is the scene shift plus ballDy 4. The angle is between the
            // lines from the link's centre (35, 30) to the ball's centre (140, 50): 20 down over
            // 105 across before, 24 after. The centre (38, 28) is the link's centre moved by (3,
            // -2).
            Assert.Equal(new Point(3, 2), scene.LastShapesTransformations().Single(x => x.ShapeID == ball.ID).Offset);
            double expected = (Math.Atan2(24, 105) - Math.Atan2(20, 105)) * 180 / Math.PI;
            Assert.Equal(expected, scene.LastRotationValue.Angle, 6);
            Assert.Equal(new PointF(38, 28), scene.LastRotationValue.Center);
        }

        [Fact]
        public void DifferenceInADeletedCellIsIgnored()
        {
            var block = Block();
            // Two columns split the block shape's 55..115 into cell 0 (55..85) and cell 1
            // (85..115); Patch(58, 88, 25) lies in cell 0 and Patch(88, 88, 25) in cell 1.
            block.Columns = 2;
            var scene = Scene(block);
            Assert.True(Error(Compare(scene, Frame(change: Patch(58, 88, 25))), 2));
            block.DeletedCells = new List<int>() { 0 };
            Assert.False(Error(Compare(scene, Frame(change: Patch(58, 88, 25))), 2));
            Assert.True(Error(Compare(scene, Frame(change: Patch(88, 88, 25))), 2));
        }

        [Fact]
        public async Task TrainedSettingPassesLikeFrames()
        {
            var block = Block();
            var setting = block.ComparisonSettings.Settings[0];
            setting.ComparisonMethod = ComparisonMethod.DeepLearning;
            var scene = Scene(Link(), block, Ball(), Shape(new Polygon(), 4, 120, 100, 180, 100, 150, 140));
            // Untrained, the DeepLearning block is an error even on a clean frame.
            Assert.True(Error(Compare(scene, Frame()), 2));

            // Adds four training images, each with a 6 px grey square inside the block at x 70,
            // 78, 86 and 94.
            for (int i = 0; i < 4; i++)
            {
                using (var image = Frame(change: g => g.FillRectangle(Brushes.Gray, 70 + 8 * i, 95, 6, 6)))
                    scene.AddTrainingImage(image);
            }
            // The trainer gets a clone of the block paired with the same setting object that the
            // scene's block holds.
            var trainer = new ShapesSceneTrainer(scene, new List<KeyValuePair<IShape, CMPSetting>>() { new KeyValuePair<IShape, CMPSetting>(block.Clone(), setting) });
            await trainer.BuildTrainingImages();
            await trainer.Train(new TrainingParameters());

            // After training, a similar small grey square passes while the large black patch is
            // still an error.
            Assert.DoesNotContain(Compare(scene, Frame(change: g => g.FillRectangle(Brushes.Gray, 75, 100, 6, 6))), x => x.Error);
            Assert.True(Error(Compare(scene, Frame(change: Patch(65, 92))), 2));
        }
    }
}
