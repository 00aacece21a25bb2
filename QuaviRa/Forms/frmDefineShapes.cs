/*
 * Runs a shape-definition window for one camera and one scene. A 50 ms timer copies each captured
 * frame into reused buffers, runs the scene comparison, and draws the scene's shapes over either
 * the live frame or the scene's stored image. It also draws a small overview image with the zoomed
 * region outlined in red. Mouse handlers on the large preview turn presses and drags into point
 * placement, moves and resizes through the shapes control, and drags on the small image recenter
 * the large view. The timer and the async handlers share IsProcessing; handlers wait for it to
 * clear before they read liveImage or change the scene.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CMP.Core.Enums;
using CMP.Core.Extensions;
using CMP.Core.Helpers;
using CMP.Core.Interfaces;
using CMP.Core.Models;
using CMP.Core.Models.Comparison;
using CMP.Core.Models.Shape;
using CMP.Core.Models.Transform;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Forms;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Session;



using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace QuaviRa.Forms
{
  public partial class frmDefineShapes : CMP.Core.Windows.Forms.frmBase
  {
    #region Attributes

    /// <summary>
    /// Frame buffers reused across ticks through CopyFromImageTo(ref ...): liveImage holds the
    /// latest frame, compareImage the copy handed to Scene.Compare, displayImage what the large
    /// preview shows, and liveSmallImage the capture's small frame. OnClosed disposes all four.
    /// </summary>
    IImage liveImage, compareImage, displayImage, liveSmallImage;

    /// <summary>
    /// Set between MouseDown and MouseUp on the small image so that MouseMove keeps recentering the
    /// large view during a drag.
    /// </summary>
    bool smallImageMouseDown;
    /// <summary>
    /// Re-entry guard for movePortViewTo, whose wait loop could otherwise let overlapping mouse
    /// events stack up.
    /// </summary>
    bool isMovingPortView;

    /// <summary>
    /// True while a virtual camera controller window is open; its FormClosed handler clears it, so
    /// a double-click opens at most one controller.
    /// </summary>
    bool VirtualCameraControllerActive;

    /// <summary>
    /// Set only by a left-button press on the large preview, and cleared on release.
    /// </summary>
    bool mouseDown;
    /// <summary>
    /// Re-entry guards for the delayed checkMove and checkCursor calls, so at most one of each is
    /// pending at a time.
    /// </summary>
    bool checkingMove;
    bool checkingCursor;

    /// <summary>
    /// Both points are in original-image coordinates. After each applied move or resize, downPoint
    /// is advanced to lastPoint, so every step applies only the delta since the previous step.
    /// </summary>
    CPoint downPoint = new CPoint();
    CPoint lastPoint = new CPoint();

    #endregion

    #region Properties


    /// <summary>
    /// When true, the live frame is shown with links and rotation applied; when false, the scene's
    /// stored image is shown instead.
    /// </summary>
    bool LivePreview { get; set; }

    CMP.Core.Models.Camera.Camera Camera { get; }

    CMP.Core.Models.Camera.CameraScene Scene { get; }

    /// <summary>
    /// Set for the duration of a timer tick; async handlers poll it in 1 ms steps before they touch
    /// liveImage or the scene.
    /// </summary>
    bool IsProcessing
    {
      get; set;
    }

    /// <summary>
    /// Stays -1 until the comparison callback reports a reference image index; the status label
    /// shows it.
    /// </summary>
    int LastSelectedImageIndex { get; set; } = -1;

    #endregion

    #region Construction
    /// <summary>
    /// The timer stays off here; Init starts it only after the scene has been bound to the shapes
    /// control.
    /// </summary>
    public frmDefineShapes(CMP.Core.Models.Camera.Camera camera, CMP.Core.Models.Camera.CameraScene scene)
    {
      Camera = camera;
      Scene = scene;
      InitializeComponent();
      timerCamera.Enabled = false;
      Translate();
      Style();
      pictureBox1.Image = CMP.Core.Windows.Helpers.VersionHelper.VersionLogo;

      NeedPassword = true;
      DisableCloseEvents = false;
    }

    /// <summary>
    /// Runs from OnShown. After a further 100 ms delay it binds the scene to the shapes control and
    /// then enables the timer, so the first tick always sees a bound control.
    /// </summary>
    private async void Init()
    {
      this.Text += " - " + "Camera".T() + ": " + Camera.Name + " - " + "Scene".T() + ": " + Scene.Name;
      await Task.Delay(100);
      shapesControl.Scene = Scene;
      timerCamera.Enabled = true;
    }

    private void Style()
    {
    }

    void Translate()
    {
      this.TranslateForm();
    }
    #endregion

    #region Methods


    /// <summary>
    /// Both guards make a tick a no-op while the previous tick is still running or after OnClosed
    /// has disabled the timer.
    /// </summary>
    private void timerCamera_Tick(object sender, EventArgs e)
    {
      if (IsProcessing) return;
      if (!timerCamera.Enabled) return;

      checkRecording();

      IsProcessing = true;

      // When no capture matches this camera, the lookup yields a default pair whose Value is null,
      // and the tick only resets IsProcessing.
      var c = CMP.Core.Windows.Session.Session.CamerasVideoCaptures?.SingleOrDefault(x => x.Key == Camera).Value;
      if (c != null)
      {
        // The capture's image is disposed once it has been copied; the copied frame is also
        // offered to any running video recording.
        using (var i = c.Image)
        {
          i.CopyFromImageTo(ref liveImage);
          VideoRecordHelper.TryAddFrame(liveImage);
        }


        // Seeds compareImage from the first frame so that it is never null when the comparison
        // runs.
        if (compareImage == null)
        {
          liveImage.CopyFromImageTo(ref compareImage);
        }

        using (var si = c.SmallImage)
        {
          si.CopyFromImageTo(ref liveSmallImage);
        }

        // The stored maximum follows the current frame size in both directions, not only upward; a
        // 1920x1080 frame sets 1920 and 1080.
        if (liveImage != null && !liveImage.IsEmpty)
        {
          //Update max width
          if (liveImage?.Width > 0 && GeneralSettingsHelper.MaxImageWidth != liveImage?.Width)
            GeneralSettingsHelper.MaxImageWidth = liveImage.Width;
          if (liveImage?.Height > 0 && GeneralSettingsHelper.MaxImageHeight != liveImage?.Height)
            GeneralSettingsHelper.MaxImageHeight = liveImage.Height;


          if (LivePreview)
          {
            liveImage.CopyFromImageTo(ref displayImage);
          }
          else
          {
            // The stored scene image is resized to the live frame size when the sizes differ,
            // because the shapes are drawn using liveImage.Size. For example, a 1280x720 scene
            // image next to a 1920x1080 frame is scaled to 1920x1080.
            using (var sceneImage = Scene?.Image)
            {
              if (sceneImage?.Size != liveImage?.Size)
              {
                using (var resized = sceneImage?.Resize(liveImage.Width, liveImage.Height))
                {
                  resized.CopyFromImageTo(ref displayImage);
                }
              }
              else
              {
                sceneImage.CopyFromImageTo(ref displayImage);
              }

            }
          }

          DisplayImageAndShapes();
          DisplaySmallImageAndShapes();
        }

        // The status line shows the frame size, the capture bit size, the scene's maximum pixel
        // value and the last reference index.
        lblMessage.Text = $@"{"Image resolution".T()}: {liveImage?.Size}, ({c.BitSize}), {"Max pixel value".T()}: {Scene?.ImageData?.PixelMaxValue}, {"Referance index".T()}: {LastSelectedImageIndex} ";
      }

      IsProcessing = false;

    }

    /// <summary>
    /// While recording, the record image alternates between shown and hidden on each tick, so it
    /// blinks.
    /// </summary>
    private void checkRecording()
    {
      if (VideoRecordHelper.IsRecord)
      {
        //Flash record image.
        if (btnRecord.Image == null)
          btnRecord.Image = ResourceHelper.Record;
        else
          btnRecord.Image = null;

      }
      else
      {
        btnRecord.Image = ResourceHelper.Record;
      }


    }

    /// <summary>
    /// Display image and shape with highlighting the selected shape.
    /// </summary>
    private void DisplayImageAndShapes()
    {
      // The comparison is skipped while the scene reports a running task. It works on its own copy
      // of the frame, and its callback records the chosen reference index.
      if (Scene != null && !Scene.IsTaskRuning)
      {
        liveImage.CopyFromImageTo(ref compareImage);  //copy the live image to compare image to handele UI thread CPU and RAM usage. 
        Scene?.Compare(compareImage, GeneralSettingsHelper.SelectGoodReferanceInDefineMode,
          null, GeneralSettingsHelper.DoubleCheckLink,
          GeneralSettingsHelper.ReferanceSelectionMethod, selectedReferanceImageCallBack);


      }

      // The preview control receives the scene's cloned shapes, not the live collection.
      shapePreviewControl1.Shapes = Scene?.ClonedShapes;
      shapePreviewControl1.Shape = shapesControl.SelectedShape;

      using (var scImage = Scene?.Image)
      {
        if (scImage != null && !scImage.IsEmpty)
        {
          // Auto-contrast is called first; the transformations and comparison results fetched next
          // are passed to every Draw call below.
          Scene?.LastShapesAutoContrasts();
          var shapeTransformations = Scene?.LastShapesTransformations();
          var comparisonResults = Scene?.LastShapesComparisonResults();

          //Testing rotation
          if (LivePreview)
          {
            double angle = Scene?.LastRotationValue.Angle ?? 0;
            if (angle != 0d)
            {
              using (var rotatedImage = displayImage.Rotate(Scene.LastRotationValue, System.Drawing.Color.White, rotateALL: true))
              {
                rotatedImage.Draw(liveImage.Size, Scene.Shapes, shapeTransformations, comparisonResults, drawLinks: LivePreview,
                drawShapeName: true, drawNumbers: true, selectedItemID: shapesControl.SelectedShape?.ID, outliersOnly: false);
                imageBoxPreview.Image = rotatedImage;
                return;
              }

            }
          }


          displayImage.Draw(liveImage.Size, Scene.Shapes, shapeTransformations, comparisonResults, drawLinks: LivePreview,
                drawShapeName: true, drawNumbers: true, selectedItemID: shapesControl.SelectedShape?.ID, outliersOnly: false);
          imageBoxPreview.Image = displayImage;
        }

      }
    }

    private void selectedReferanceImageCallBack(string name, int imageIndex)
    {
      LastSelectedImageIndex = imageIndex;
    }

    /// <summary>
    /// Builds the overview: the small frame is resized to the box, shapes are drawn without names,
    /// numbers or links, and the large preview's port view is scaled into box coordinates. The red
    /// outline is drawn only when that rectangle is narrower or shorter than the box, that is, when
    /// the large view shows part of the image. CalculateFactor takes its arguments in the reverse
    /// order from movePortViewTo.
    /// </summary>
    private void DisplaySmallImageAndShapes()
    {
      if (liveImage != null && !liveImage.IsEmpty)
      {
        IImage resized = liveSmallImage?.Resize(imageBoxSmall.Size.Width, imageBoxSmall.Size.Height);

        try
        {
          if (resized != null && !resized.IsEmpty)
          {
            PointF factor = MathHelper.CalculateFactor(imageBoxSmall.Size, liveImage.Size);
            resized.Draw(liveImage.Size, Scene.Shapes, null, null, drawLinks: false, drawShapeName: false,
              drawNumbers: false, selectedItemID: shapesControl.SelectedShape?.ID, outliersOnly: false);

            Rectangle r = imageBoxPreview.PortView.ApplayTransformationToRectangle(new Transformation() { Scale = factor });
            if (r.Width < imageBoxSmall.Size.Width || r.Height < imageBoxSmall.Size.Height)
            {
              resized?.Draw(r, Color.Red);

            }

            imageBoxSmall.Image = resized;
          }
        }
        finally
        {
          resized?.Dispose();
        }


      }

    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Writes the session and stops recording before the timer is disabled. Errors while disposing
    /// the buffers and image boxes are swallowed so the close always completes.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      CMP.Core.Windows.Session.Session.WriteSession();
      CMP.Core.Helpers.VideoRecordHelper.Stop();


      base.OnClosed(e);
      timerCamera.Enabled = false;
      try
      {
        liveImage?.Dispose(); liveImage = null;
        liveSmallImage?.Dispose(); liveSmallImage = null;
        displayImage?.Dispose(); displayImage = null;
        compareImage?.Dispose(); compareImage = null;

      }
      catch { }

      try
      {
        imageBoxPreview?.Dispose();
      }
      catch { }

      try
      {
        imageBoxSmall?.Dispose();


      }
      catch { }
    }

    /// <summary>
    /// Init is delayed 100 ms here and then waits another 100 ms itself before starting the timer.
    /// </summary>
    protected override async void OnShown(EventArgs e)
    {
      base.OnShown(e);
      await Task.Delay(100);
      Init();
    }

    /// <summary>
    /// Yes replaces the main source image, No adds an alternative image, and Cancel aborts. The
    /// handler waits for any running tick before it changes the scene. The 50-image limit message
    /// is shown whenever the count has reached 50, whichever answer was given.
    /// </summary>
    private async void extendedButtonDefineImage_Click(object sender, EventArgs e)
    {
      if (liveImage != null)
      {
        DialogResult res = dlgMessageBox.ShowMessage("Change source image".T(), ("Are you want to change the major source image or add alternative source image?" + Environment.NewLine +
          "[Yes] Change major sorce image. " + Environment.NewLine +
          "[No] Add alternative source image. " + Environment.NewLine +
          "[Cancel] Cancel the operation.").T(), MessageBoxButtons.YesNoCancel);

        if (res == DialogResult.Cancel)
          return;

        while (IsProcessing)
          await Task.Delay(1);

        if (res == DialogResult.Yes)
          Scene.Image = liveImage;

        if (Scene.CountAlternativeImagesData < 50)
        {
          if (res == DialogResult.No)
            Scene.AddAlternativeImage(liveImage);
        }
        else
        {
          dlgMessageBox.ShowMessage("Unable to add more than 50 alternative source images.");
        }

      }
    }
    /// <summary>
    /// The session is written only if the dialog reports that it changed data.
    /// </summary>
    private void ExtendedButtonImages_Click(object sender, EventArgs e)
    {
      dlgSceneImagesReferences frm = new dlgSceneImagesReferences(Scene);
      frm.ShowDialog();
      if (frm.DataChanged)
        CMP.Core.Windows.Session.Session.WriteSession();
    }

    /// <summary>
    /// The new shape is added to the scene and the session is written before the shapes control is
    /// rebound with the shape's number.
    /// </summary>
    private void extendedButtonNewShape_Click(object sender, EventArgs e)
    {
      dlgAddShape frm = new dlgAddShape();
      if (frm.ShowDialog() == DialogResult.OK)
      {
        var s = frm.Shape;
        Scene.AddShape(s);

        CMP.Core.Windows.Session.Session.WriteSession();


        shapesControl.BindData(s.Number);
      }


    }



    /// <summary>
    /// The button text and image show what the next click will do, so they are set from the state
    /// before it flips.
    /// </summary>
    private void extendedButtonPlayPause_Click(object sender, EventArgs e)
    {
      if (LivePreview)
      {
        extendedButtonPlayPause.Text = "Live Preview".T();
        extendedButtonPlayPause.Image = CMP.Core.Windows.Helpers.ResourceHelper.Media_Play_32;

      }
      else
      {
        extendedButtonPlayPause.Text = "Stop Preview".T();
        extendedButtonPlayPause.Image = CMP.Core.Windows.Helpers.ResourceHelper.Media_Pause_32;
      }
      LivePreview = !LivePreview;

    }

    /// <summary>
    /// A second click stops a running recording. Starting one needs a frame, because the recording
    /// size is taken from liveImage.Size at that moment; the timer tick adds the frames afterwards.
    /// </summary>
    private void btnRecord_Click(object sender, EventArgs e)
    {
      if (VideoRecordHelper.IsRecord)
      {
        VideoRecordHelper.Stop();
        return;
      }

      if (liveImage == null)
      {
        CMP.Core.Windows.Forms.dlgMessageBox.ShowMessage("Unable to record video".T());
        return;
      }

      SaveFileDialog dlg = new SaveFileDialog()
      {
        Title = "Save video".T(),
        Filter = "Record Video (*.mp4)|*.mp4",
        DefaultExt = ".mp4",
        FileName = "Record" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".mp4",
        InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
      };

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        VideoRecordHelper.Start(dlg.FileName, liveImage.Size);
      }
    }

    private void shapesControl_DataChanged(object sender, EventArgs e)
    {
    }

    private void imageBoxSmall_MouseDown(object sender, MouseEventArgs e)
    {
      smallImageMouseDown = true;
      movePortViewTo(e.Location);
    }

    private void imageBoxSmall_MouseMove(object sender, MouseEventArgs e)
    {
      if (smallImageMouseDown)
        movePortViewTo(e.Location);
    }

    private void imageBoxSmall_MouseUp(object sender, MouseEventArgs e)
    {
      smallImageMouseDown = false;
    }

    /// <summary>
    /// Waits for any running tick, then multiplies the box point by the size factor. With a factor
    /// of (10,10), a press at (21,15) centers the large view on (210,150).
    /// </summary>
    private async void movePortViewTo(Point p)
    {
      if (isMovingPortView)
        return;

      isMovingPortView = true;

      while (IsProcessing)
        await Task.Delay(1);

      if (liveImage != null)
      {
        if (!liveImage.Size.IsEmpty)
        {
          PointF factor = MathHelper.CalculateFactor(this.liveImage.Size, imageBoxSmall.Size);
          Point pp = new Point((int)(factor.X * p.X), (int)(factor.Y * p.Y)); //multiply to small image.
          imageBoxPreview.CenterView = pp;
        }
      }

      isMovingPortView = false;
    }

    /// <summary>
    /// Works only for video-file cameras. The controller window is placed at the small box's screen
    /// origin.
    /// </summary>
    private void ImageBoxSmall_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (Camera == null) return;
      if (Camera.CameraType != CameraType.Video_File) return;

      if (VirtualCameraControllerActive)
        return;
      var c = CMP.Core.Windows.Session.Session.CamerasVideoCaptures?.SingleOrDefault(x => x.Key == Camera).Value;
      if (c != null)
      {
        Form frm = new dlgVirtualCameraController(c, imageBoxSmall.PointToScreen(new Point(0, 0)));
        frm.Show(this);
        frm.FormClosed += (s, ee) => { VirtualCameraControllerActive = false; };
        VirtualCameraControllerActive = true;
      }
    }

    /// <summary>
    /// The press is converted to original-image coordinates. A selected shape whose points are
    /// unlocked gets a new point; otherwise the press is used to select a shape.
    /// </summary>
    private void imageBoxPreview_MouseDown(object sender, MouseEventArgs e)
    {

      if (e.Button != MouseButtons.Left)
        return;

      mouseDown = true;
      downPoint.Set(imageBoxPreview.CalculatePointToOriginImage(e.Location));
      lastPoint.Set(downPoint);

      if (shapesControl.SelectedShape != null)
      {
        if (shapesControl.SelectedShape.PointsLocked == false)
        {
          shapesControl.ProcessAddUIPoint(downPoint);
        }
        else
        {
          shapesControl.ProcessSelectShape(downPoint);
        }
      }
      else
        shapesControl.ProcessSelectShape(downPoint);
    }

    /// <summary>
    /// Releasing the button locks the points of a non-polygon shape, which finishes it. Polygons
    /// stay unlocked, so later presses keep adding points.
    /// </summary>
    private void imageBoxPreview_MouseUp(object sender, MouseEventArgs e)
    {
      if (mouseDown)
      {
        lastPoint.Set(imageBoxPreview.CalculatePointToOriginImage(e.Location));
        if (shapesControl.SelectedShape != null)
        {
          if (!shapesControl.SelectedShape.PointsLocked)
          {
            if (!(shapesControl.SelectedShape is Polygon))
              shapesControl.ProcessLockPoints();
          }
        }
      }
      mouseDown = false;
    }


    private void imageBoxPreview_MouseMove(object sender, MouseEventArgs e)
    {
      lastPoint.Set(imageBoxPreview.CalculatePointToOriginImage(e.Location));
      checkCursor();
      if (mouseDown)
      {
        checkMove();
      }
    }

    /// <summary>
    /// Runs after a 5 ms delay. An unlocked non-polygon gets the current point added as it is
    /// dragged. A locked shape moves by the delta when the press was inside it; for example, a drag
    /// from (100,50) to (104,53) moves it by (4,3). Otherwise the handle rectangles from
    /// BoundRectangles(10) pick the resize: even indexes change both width and height, 1 and 5
    /// change height only, and 3 and 7 change width only. When several rectangles match, the last
    /// matching index wins.
    /// </summary>
    private async void checkMove()
    {
      if (checkingMove)
        return;

      checkingMove = true;
      await Task.Delay(5);


      if (shapesControl.SelectedShape != null)
      {
        if (!shapesControl.SelectedShape.PointsLocked && !(shapesControl.SelectedShape is Polygon))
          shapesControl.ProcessAddUIPoint(lastPoint);

        if (shapesControl.SelectedShape.PointsLocked == true)
        {
          if (shapesControl.SelectedShape.Contains(downPoint))
          {
            shapesControl.ProcessMoveShape(lastPoint.X - downPoint.X, lastPoint.Y - downPoint.Y);
            downPoint.Set(lastPoint);
          }
          else
          {
            var rectangles = shapesControl.SelectedShape.BoundRectangles(10);
            int change = 0;
            int idx = 0;
            rectangles.ForEach(x =>
            {
              if (x.Contains(downPoint.ToPoint()))
              {
                if (idx % 2 == 0) change = 3;
                else
                {
                  if (idx == 1 || idx == 5) change = 2;
                  if (idx == 3 || idx == 7) change = 1;
                }
              }
              idx++;
            });

            if (change > 0)
            {
              if (change == 1 || change == 3)
                shapesControl.ProcessChangeShapeWidth(downPoint.X, lastPoint.X);
              if (change == 2 || change == 3)
                shapesControl.ProcessChangeShapeHeight(downPoint.Y, lastPoint.Y);
              downPoint.Set(lastPoint);
            }

          }
        }
      }

      checkingMove = false;

    }

    /// <summary>
    /// Runs after a 50 ms delay. It uses the same handle indexes as checkMove: 0 and 4 give the
    /// NWSE cursor, 2 and 6 NESW, 1 and 5 NS, 3 and 7 WE. The pointer inside the shape gives
    /// SizeAll, and any other position resets the cursor to Default.
    /// </summary>
    private async void checkCursor()
    {
      if (checkingCursor)
        return;
      checkingCursor = true;
      await Task.Delay(50);

      bool changeCursor = true;
      if (shapesControl.SelectedShape != null && shapesControl.SelectedShape.PointsLocked)
      {
        if (shapesControl.SelectedShape.Contains(lastPoint))
        {
          imageBoxPreview.Cursor = Cursors.SizeAll;
          changeCursor = false;
        }
        else
        {
          var rectangles = shapesControl.SelectedShape.BoundRectangles(10);
          int change = 0;
          int idx = 0;
          rectangles.ForEach(x =>
          {
            if (x.Contains(lastPoint.ToPoint()))
            {
              if (idx == 0 || idx == 4) change = 3;
              if (idx == 2 || idx == 6) change = 4;
              if (idx == 1 || idx == 5) change = 2;
              if (idx == 3 || idx == 7) change = 1;
            }
            idx++;
          });

          if (change > 0)
          {
            if (change == 1) { imageBoxPreview.Cursor = Cursors.SizeWE; changeCursor = false; }
            if (change == 2) { imageBoxPreview.Cursor = Cursors.SizeNS; changeCursor = false; }
            if (change == 3) { imageBoxPreview.Cursor = Cursors.SizeNWSE; changeCursor = false; }
            if (change == 4) { imageBoxPreview.Cursor = Cursors.SizeNESW; changeCursor = false; }
          }
        }
      }
      if (changeCursor)
        imageBoxPreview.Cursor = Cursors.Default;

      checkingCursor = false;
    }

    private void btnShapesBitsOffset_Click(object sender, EventArgs e)
    {
      dlgViewShapesBitsOffset frm = new dlgViewShapesBitsOffset();
      frm.ShowDialog();
    }

    /// <summary>
    /// The preview control edits a clone, so its grid columns, rows and deleted cells are copied
    /// back to the scene shape with the same ID.
    /// </summary>
    private void shapePreviewControl1_DataChanged(object sender, EventArgs e)
    {

      if (!(sender is IShape s)) return;
      if (shapesControl.SelectedShape == null)
        return;

      var sceneShape = Scene?.Shapes?.SingleOrDefault(x => x.ID == s.ID);
      sceneShape.Columns = s.Columns;
      sceneShape.Rows = s.Rows;
      sceneShape.DeletedCells = s.DeletedCells;
    }

    private void btnRotationShapes_Click(object sender, EventArgs e)
    {
      dlgSceneRotationShapes frm = new dlgSceneRotationShapes(Scene);
      if (frm.ShowDialog() == DialogResult.OK)
      {
        Session.WriteSession();
      }
    }

    /// <summary>
    /// Centers the large view on the newly selected shape, unless that shape is empty.
    /// </summary>
    private void shapesControl_ComboBoxSelectedShapeChanged(object sender, EventArgs e)
    {
      if (shapesControl.SelectedShape != null && !shapesControl.SelectedShape.IsEmpty)
        imageBoxPreview.CenterView = shapesControl.SelectedShape.Center.ToPoint();

      Console.WriteLine("Shape = " + shapesControl?.SelectedShape?.ToString());
    }

    /// <summary>
    /// Waits for any running tick before it adds the current frame. The limit comes from the
    /// general settings instead of a fixed count.
    /// </summary>
    private async void BtnDefineTrainingImage_Click(object sender, EventArgs e)
    {
      if (liveImage != null)
      {
        while (IsProcessing)
          await Task.Delay(1);

        if (Scene.CountTrainingImagesData < GeneralSettingsHelper.MaxTrainingImagesInScene)
          Scene.AddTrainingImage(liveImage);
        else
        {
          dlgMessageBox.ShowMessage("Unable to add more than {0} training images.".T(GeneralSettingsHelper.MaxTrainingImagesInScene));
        }


      }
    }

    /// <summary>
    /// The session is written only when the dialog reports a change.
    /// </summary>
    private void BtnTrainingImages_Click(object sender, EventArgs e)
    {
      dlgSceneTrainingImages frm = new dlgSceneTrainingImages(Scene);
      frm.ShowDialog();
      if (frm.DataChanged)
        CMP.Core.Windows.Session.Session.WriteSession();

    }
    /// <summary>
    /// The session is written only when the dialog reports a change.
    /// </summary>
    private void BtnTrainingShapes_Click(object sender, EventArgs e)
    {
      dlgShapesTrainingImages frm = new dlgShapesTrainingImages(Scene);
      frm.ShowDialog();
      if (frm.DataChanged)
        CMP.Core.Windows.Session.Session.WriteSession();

    }

    #endregion
  }
}
