/*
 * Runs one inspection cycle for the current role. Setting Role resolves its camera-scene pairs,
 * and InitForNewComparison resets the previous cycle and waits for or drains camera frames.
 * Compare grabs a frame per scene, repeats tries if configured, applies the role's forced results
 * and builds one result control per scene. EndComparsion decides Ok or Error, may offer
 * retraining, then sends, logs, emails, plays a sound and saves images. All state is static and
 * shared, so these calls must run in this order, and only InitForNewComparison clears what Compare
 * accumulates.
 */
using CMP.DeepLearning.Models;
using CMP.Core.Helpers;
using CMP.Core.Interfaces;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Communication.Interfaces;
using CMP.Core.Windows.Communication;
using CMP.Core.Windows.Communication.Models;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Forms;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Interfaces;
using CMP.Core.Windows.Models;
using CMP.Core.Extensions;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows;
using QuaviRa.Models;
using QuaviRa.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CMPSession = CMP.Core.Windows.Session.Session;

namespace QuaviRa.Helpers
{
    public static class ComparisonHelper
    {
        #region Events

        /// <summary>
        /// Raised at the start of each Compare try, when Iteration holds the tries left including
        /// the current one; the handler runs later on the thread pool and may see a smaller value.
        /// </summary>
        public static event EventHandler ProcessIterationChanged;
        /// <summary>
        /// Carries the scene name and reference index passed to SelectedReferanceImageCallBack
        /// during scene comparison.
        /// </summary>
        public static event EventHandler<KeyValuePair<String, int>> ProcessReferanceIndexChanged;

        /// <summary>
        /// Invokes the event on a thread-pool thread without the caller waiting, so WinForms
        /// subscribers have to marshal to the UI thread themselves.
        /// </summary>
        private static async void OnProcessIterationChanged()
        {
            await Task.Run(() =>
            {
                ProcessIterationChanged?.Invoke(null, EventArgs.Empty);
            });
        }

        private static async void OnProcessReferanceIndexChanged(String sceneName, int referanceIndex)
        {
            await Task.Run(() =>
            {
                ProcessReferanceIndexChanged?.Invoke(null, new KeyValuePair<String, int>(sceneName, referanceIndex));
            });
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// Backing field for Role; assignments go through the setter so RoleCamerasScenes is
        /// rebuilt whenever the role changes.
        /// </summary>
        private static CMPRole role = null;

        /// <summary>
        /// Keyed by role ID; an entry is created in EndComparsion only for a training-eligible
        /// failure, and is disposed and removed at the start of that role's next comparison.
        /// </summary>
        public static Dictionary<string, ScenesFaultResult> RoleScenesFaultResult { get; } = new Dictionary<string, ScenesFaultResult>();

        /// <summary>
        /// Pairs follow the order of role.ScenesIdsToCompare; Compare, EndComparsion and the log
        /// row all iterate this list.
        /// </summary>
        public static List<KeyValuePair<Camera, CameraScene>> RoleCamerasScenes { get; private set; } = new List<KeyValuePair<Camera, CameraScene>>();

        /// <summary>
        /// Every failing shape result of the last Compare across all scenes; EndComparsion clears
        /// it when the operator continues past a trainable error.
        /// </summary>
        public static List<ShapeCMPResult> ErrorShapesResults { get; internal set; } = new List<ShapeCMPResult>();

        /// <summary>
        /// Key is camera number times 100 plus scene number, e.g. camera 2 and scene 7 give 207.
        /// </summary>
        public static List<KeyValuePair<Int32, ComparisonResultControl>> Controls { get; internal set; } = new List<KeyValuePair<Int32, ComparisonResultControl>>();

        public static CMPRole Role
        {
            get { return role; }
            internal set
            {
                // A new list is assigned rather than cleared, so a reference taken from an earlier
                // role keeps its old contents.
                RoleCamerasScenes = new List<KeyValuePair<Camera, CameraScene>>();
                role = value;
                // A null role leaves RoleCamerasScenes empty, and InitForNewComparison then
                // returns at once.
                if (role == null) return;

                // For each wanted scene ID every camera in the session is searched; break only
                // ends the scan of that camera's scenes, so the search continues with the next
                // camera.
                role.ScenesIdsToCompare.ForEach(cs =>
                {
                    foreach (var camera in CMPSession.Content.Cameras)
                    {
                        foreach (var scene in camera.Scenes)
                        {
                            if (scene.ID == cs)
                            {
                                RoleCamerasScenes.Add(new KeyValuePair<Camera, CameraScene>(camera, scene));
                                break;
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Set by Compare when any shape result is in error; stays true until InitForNewComparison
        /// or until the operator continues in EndComparsion.
        /// </summary>
        public static Boolean IsGeneralError { get; internal set; } = false;

        /// <summary>
        /// Tries left in the running Compare, including the one in progress.
        /// </summary>
        public static Int32 Iteration { get; private set; } = 0;

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Must be awaited before Compare: it disposes the previous fault result and result
        /// controls, clears the error state, then waits for fresh camera frames.
        /// </summary>
        public static async Task InitForNewComparison()
        {
            if (Role == null) return;

            if (RoleScenesFaultResult.ContainsKey(Role.ID))
            {
                RoleScenesFaultResult[Role.ID]?.Dispose();
                RoleScenesFaultResult[Role.ID] = null;
                RoleScenesFaultResult.Remove(Role.ID);
            }

            ErrorShapesResults.Clear();
            IsGeneralError = false;
            // The controls hold the previous cycle's images, including the TrainImage that
            // GetScenesTrainImage clones, so that clone has to happen before this runs.
            Controls?.ForEach(x => x.Value.Dispose());
            Controls?.Clear();

            await InitImagesAndDelay();
        }

        private static async Task InitImagesAndDelay()
        {
            // Delay in milliseconds from the communication settings for this role's number, with
            // negative values clamped to 0.
            Int32 delayMs = Math.Max(0, CommunicationManager.Settings.GetDelayBeforeCompareRole(Role.Number));
            // Integer division into 50 ms steps: 175 ms gives 3 steps (about 150 ms), and anything
            // under 50 ms gives 0 and takes the fresh-frame path below.
            Int32 delaySteps = delayMs / 50;
            if (delaySteps == 0)
            {
                // بدون تاخیر – ورودی تازه می‌خواهیم
                foreach (var roleScene in RoleCamerasScenes)
                {
                    var camera = roleScene.Key;
                    // A camera without a capture is skipped.
                    var cameraCapture = CMPSession.CamerasVideoCaptures?.SingleOrDefault(y => y.Key == camera).Value;
                    if (cameraCapture != null)
                    {
                        // Frame counter snapshot; the loop below ends once the capture reports any
                        // newer frame.
                        int oldFramesCount = cameraCapture.FramesCount;
                        int rounds = 0;
                        do
                        {
                            // Reading Image and disposing it at once throws the frame away; the
                            // loop keeps discarding frames until one grabbed after this point is
                            // there, or for 100 rounds when the camera gives none (paused, no images).
                            using (cameraCapture.Image) { }
                            // Each round waits 5 ms, so a camera that delivers nothing costs about
                            // 500 ms before the next camera is handled.
                            await Task.Delay(5);
                        } while (cameraCapture.FramesCount == oldFramesCount && ++rounds < 100);
                    }
                }
            }
            else
            {
                // Delay path: on each 50 ms step every role camera has one frame discarded, so
                // frames arriving during the delay are thrown away.
                int step = 0;
                while (step < delaySteps)
                {
                    foreach (var roleScene in RoleCamerasScenes)
                    {
                        var camera = roleScene.Key;
                        var cameraCapture = CMPSession.CamerasVideoCaptures?.SingleOrDefault(y => y.Key == camera).Value;
                        if (cameraCapture != null)
                        {
                            using (cameraCapture.Image) { }
                        }
                    }
                    await Task.Delay(50);
                    step++;
                }
            }
        }

        /// <summary>
        /// controlSize and controlMarging only set the Size and Margin of each
        /// ComparisonResultControl built at the end.
        /// </summary>
        public static async Task Compare(Size controlSize, Int32 controlMarging)
        {
            var ScenesComparisonResults = new List<SceneComparisonResult>();

            Iteration = 1;

            if (GeneralSettingsHelper.EnableMultiComparing)
            {
                // Clamped to 1..10: a setting of 15 runs 10 tries, and 0 or a negative value runs
                // 1.
                Iteration = Math.Max(1, Math.Min(10, GeneralSettingsHelper.MultiComparingIterations));
            }

            while (Iteration > 0)
            {
                // Not awaited; handlers run alongside the comparison below.
                OnProcessIterationChanged();

                // Only the last try's results survive; earlier tries are disposed here with their
                // images.
                ScenesComparisonResults.ForEach(x => { x.BigImage?.Dispose(); x.Image?.Dispose(); x.TrainImage?.Dispose(); x.Dispose(); });
                ScenesComparisonResults.Clear();
                // Counts only scenes actually handed to scene.Compare; the wait below expects
                // exactly this many callbacks.
                var comparingScenesCount = 0;

                foreach (var roleScene in RoleCamerasScenes)
                {
                    var camera = roleScene.Key;
                    var scene = roleScene.Value;

                    var cameraCapture = CMPSession.CamerasVideoCaptures?.SingleOrDefault(y => y.Key == camera).Value;

                    if (cameraCapture != null)
                    {
                        // Each try reads a new image from the capture and passes it to
                        // scene.Compare without keeping it here.
                        var currentImage = cameraCapture.Image;
                        if (currentImage != null)
                        {
                            comparingScenesCount++;
                            // The callback builds the result from the scene object passed back.
                            // Its camera is found by == against RoleCamerasScenes values, and the
                            // preview Image is 800 px wide with aspect kept, e.g. 1920×1080 gives
                            // 800×450 (800·1080/1920).
                            scene.Compare(currentImage, GeneralSettingsHelper.SelectGoodReferanceInComparisonMode, (sceneCopy, bigImage, capturedImage) =>
                            {
                                //بعد از پایان هر سنز برای جلوگیری از مشکل اجرای مولتی نریشنی این مقدار ران می خورد
                                var sceneComparisonResult = new SceneComparisonResult()
                                {
                                    Scene = sceneCopy,
                                    BigImage = bigImage,
                                    TrainImage = capturedImage,
                                    Camera = RoleCamerasScenes.FirstOrDefault(xx => xx.Value == sceneCopy).Key,
                                    ShapesTransformations = sceneCopy.LastShapesTransformations(),
                                    ShapesComparisonResults = sceneCopy.LastShapesComparisonResults(),
                                    Image = bigImage.Resize(800, 800 * bigImage.Size.Height / bigImage.Size.Width),
                                    Shapes = sceneCopy.Shapes
                                };

                                //multithreading lock
                                lock (ScenesComparisonResults)
                                {
                                    ScenesComparisonResults.Add(sceneComparisonResult);
                                }
                            }, GeneralSettingsHelper.DoubleCheckLink, GeneralSettingsHelper.ReferanceSelectionMethod, SelectedReferanceImageCallBack);
                        }
                    }
                }

                // Busy-waits until every scene sent to Compare has added its result; a scene skipped
                // above (no capture or null image) is not waited for. The count is read under the
                // callbacks' lock, as List.Add counts an item before it stores it.
                while (true)
                {
                    lock (ScenesComparisonResults)
                        if (ScenesComparisonResults.Count == comparingScenesCount) break;
                    await Task.Delay(1);
                }

                // These clones are taken before any converter runs, so each ForceError expression
                // is evaluated against the unforced results, not results changed by earlier
                // converters.
                var allShapesResults = new List<ShapeCMPResult>();
                ScenesComparisonResults.ForEach(x => allShapesResults.AddRange(x.ShapesComparisonResults.Select(y => y.Clone())));
                // Converters run in list order on the live results, so a later converter for the
                // same shape ID overrides an earlier one.
                Role.ShapeResultConverters.ForEach(x =>
                {
                    // ForceOk clears the error on every result with that shape ID in every scene.
                    if (x.RedirectShapeResult == RedirectShapeResult.ForceOk)
                    {
                        ScenesComparisonResults.ForEach(y => y.ShapesComparisonResults.ForEach(z =>
                        {
                            if (z.ShapeID == x.ShapeID)
                                z.ForceSetError(false);
                        }));
                    }

                    // ForceError marks the shape as error when its expression returns false
                    // against the unforced results, and clears the error when it returns true.
                    if (x.RedirectShapeResult == RedirectShapeResult.ForceError)
                    {
                        ScenesComparisonResults.ForEach(y => y.ShapesComparisonResults.ForEach(z =>
                        {
                            if (z.ShapeID == x.ShapeID)
                                z.ForceSetError(x.Expression.Execute(allShapesResults) == false);
                        }));
                    }
                });

                // Stops after the last try, or earlier once every shape in every scene is OK after
                // forcing; otherwise it waits and tries again with new frames.
                Iteration--;
                if (Iteration == 0) break;

                //همه اوکی هستند و بقیه ایترشن رو صرفه جویی می کنیم
                if (ScenesComparisonResults.All(x => x.ShapesComparisonResults.All(y => y.Error == false))) break;
                // Wait clamped to 5..5000 ms: a setting of 0 waits 5 ms, 20000 waits 5000 ms.
                await Task.Delay(Math.Max(5, Math.Min(5000, GeneralSettingsHelper.MultiComparingIterationDelay)));
            }

            //کنترل های نتایج این دور را می سازیم

            ScenesComparisonResults.ForEach(x =>
            {
                // Results are drawn on both the full-size image and the 800 px preview; the two
                // calls differ only in the sixth argument.
                x.BigImage.Draw(x.Scene.ImageSize,
                                                x.Shapes,
                                                x.ShapesTransformations,
                                                x.ShapesComparisonResults,
                                                true,
                                                true, true, null, GeneralSettingsHelper.DrawOnlyErrorShapesOnResult);

                x.Image.Draw(x.Scene.ImageSize,
                                                x.Shapes,
                                                x.ShapesTransformations,
                                                x.ShapesComparisonResults,
                                                true,
                                                false, true, null, GeneralSettingsHelper.DrawOnlyErrorShapesOnResult);

                // Error shapes are collected per scene for the control and globally for
                // EndComparsion; IsGeneralError is only ever set here, never reset.
                var sceneErrorShapesResults = new List<ShapeCMPResult>();
                var isErrorScene = false;
                x.ShapesComparisonResults.ForEach(z =>
                {
                    if (z.Error)
                    {
                        ErrorShapesResults.Add(z);
                        sceneErrorShapesResults.Add(z);
                        isErrorScene = true;
                        IsGeneralError = true;
                    }
                });

                // The control receives the preview, big and train images; they are not disposed
                // here, unlike the images of discarded tries.
                var compareResultControl = new ComparisonResultControl(x.Image,
                                                                       x.BigImage,
                                                                       x.TrainImage,
                                                                       x.Camera.ToString(),
                                                                       x.Scene.ToString(),
                                                                       x.Scene.ID,
                                                                       isErrorScene,
                                                                       sceneErrorShapesResults)
                {
                    Size = controlSize,
                    Margin = new Padding(controlMarging),
                };
                Controls.Add(new KeyValuePair<int, ComparisonResultControl>(x.Camera.Number * 100 + x.Scene.Number, compareResultControl));

                // Disposes the result object itself after its images went to the control.
                x.Dispose();
            });
        }

        /// <summary>
        /// Passed to scene.Compare; forwards each reference choice to ProcessReferanceIndexChanged
        /// without waiting.
        /// </summary>
        private static void SelectedReferanceImageCallBack(String sceneName, Int32 referanceIndex)
        {
            OnProcessReferanceIndexChanged(sceneName, referanceIndex);
        }

        /// <summary>
        /// Writes one JPEG per result control into a per-day subfolder; the date comes from the log
        /// row, so file times match the logged row.
        /// </summary>
        private static void SaveCapturedImages(LogGeneratedBy generatedBy, DateTime date)
        {
            // Comparisons generated by Role always save; other sources save only when working-mode
            // saving is enabled.
            if (generatedBy == LogGeneratedBy.Role || GeneralSettingsHelper.SaveComparisonImagesWorkingMode)
            {
                try
                {
                    var rootPath = GeneralSettingsHelper.CapturedImagesFolderPath;
                    // Folder name uses day-month-year with dashes.
                    var todayPath = Path.Combine(rootPath, date.Date.ToString("dd-MM-yyyy"));
                    if (!Directory.Exists(todayPath)) Directory.CreateDirectory(todayPath);

                    // Controls are processed in parallel; an exception in any of them reaches the
                    // catch below wrapped in an AggregateException and is logged, not rethrown.
                    Parallel.ForEach(Controls, c =>
                    {
                        var value = c.Value;
                        if (value != null)
                        {
                            // A control is skipped only when it is not disposing or disposed, not
                            // in error, and only error images are to be saved; in every other case
                            // its image is written.
                            if (value.Disposing == false &&
                                value.IsDisposed == false &&
                                value.IsError == false &&
                                GeneralSettingsHelper.SaveComparisonImagesType == SaveType.ErrorSimageImages)
                                return;

                            var cameraFullName = value.CameraFullName;
                            var sceneFullName = value.SceneFullName;
                            var time = date.ToString("HH_mm_ss");
                            // Pattern is [HH_mm_ss][camera_scene].jpg, so two saves in the same
                            // second for the same camera and scene target the same path.
                            var fileName = string.Format("[{0}][{1}_{2}].jpg", time, cameraFullName, sceneFullName);
                            var imageFilePath = Path.Combine(todayPath, fileName);
                            // The system image is disposed after saving; the stamped text repeats
                            // the day and the file name.
                            using (Image img = value.BigImage.SystemImage)
                            {
                                img.DrawText(10, 10, "[" + date.Date.ToString("dd-MM-yyyy") + "]" + fileName, Color.FromArgb(242, 52, 14));
                                img.Save(imageFilePath, ImageFormat.Jpeg);
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    DebugLogHelper.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Reads the state left by Compare, so it must follow Compare in the same cycle.
        /// </summary>
        public static async Task EndComparsion(LogGeneratedBy generatedBy)
        {
            var descreption = "";
            if (IsGeneralError)
            {
                // A failed shape counts as trainable when at least one of its failed settings uses
                // a comparison method that needs training.
                var errorShapesNeedTrain = ErrorShapesResults.Where(x => x.SettingsIsErrorsResults.Any(y => y.Value == true && y.Key.ComparisonMethod.IsNeedTrain())).ToList();
                var scenesShapesCount = RoleCamerasScenes.Select(x => x.Value).Sum(x => x.CountShapes);
                // Training is offered only when trainable failures are at most half of all shapes,
                // by integer division: with 10 shapes up to 5 may fail, with 3 shapes only 1.
                if (errorShapesNeedTrain.Any() && errorShapesNeedTrain.Count <= scenesShapesCount / 2)
                {
                    // Keeps only pairs whose scene contains a trainable failed shape.
                    var needTrainScenes = RoleCamerasScenes.Where(x => x.Value.Shapes.Any(y => errorShapesNeedTrain.Any(z => z.ShapeID == y.ID))).ToList();

                    // Train images are cloned from the current result controls, so this must run
                    // before the next InitForNewComparison disposes them.
                    RoleScenesFaultResult[Role.ID] = new ScenesFaultResult()
                    {
                        CamerasScenesNeedTrain = needTrainScenes,
                        ErrorShapesNeedTrain = errorShapesNeedTrain,
                        ScenesTrainImages = GetScenesTrainImage(needTrainScenes),
                    };

                    // Without this setting the error stands and the fault result is only stored.
                    if (GeneralSettingsHelper.ShowTrainDialogAtProductionMode)
                    {
                        var dlg = new dlgCheckTrainShapesWhenError();
                        var dialogResult = dlg.ShowDialog();
                        var trainShapes = dlg.TrainErrorShapes;
                        if (dialogResult == DialogResult.OK)
                        {
                            // Training is awaited here, before the cycle's result is sent or
                            // logged.
                            if (trainShapes)
                            {
                                descreption += "Train".T();
                                await TrainErrorShapes(RoleScenesFaultResult[Role.ID]);
                            }

                            var continuePressedText = "continue pressed".T();
                            // With training chosen the description reads "Train - continue
                            // pressed" (translated); without it, only "continue pressed".
                            descreption = descreption.IsEmpty() ? continuePressedText : descreption + " - " + continuePressedText;
                            // Continuing clears the error, so the cycle is counted, sent and
                            // logged as Ok with the description in parentheses.
                            IsGeneralError = false;
                            ErrorShapesResults.Clear();
                        }
                    }
                }
            }

            // Error cycles add to ComparisonCount only when CountErrorsComparisons is set.
            if (IsGeneralError == false || GeneralSettingsHelper.CountErrorsComparisons)
                Role.ComparisonCount += 1;

            CommunicationManager.Send(new ComparisonSendData()
            {
                Role = Role,
                IsError = IsGeneralError,
                CameraScenes = RoleCamerasScenes,
                ErrorShapes = ErrorShapesResults,
            });

            var resultText = IsGeneralError ? "Error".T() : "Ok".T();
            // Example result text: "(Train - continue pressed) Ok", or plain "Error"; camera,
            // scene and shape names are joined with "| ".
            var logRow = new LogRow()
            {
                Date = DateTime.Now,
                ComparisonCount = Role.ComparisonCount,
                FileName = Path.GetFileNameWithoutExtension(WorkingFileHelper.FilePath),
                ComparisonRoleName = Role.ToString(),
                CamerasNumbersNames = String.Join("| ", RoleCamerasScenes?.Select(x => x.Key?.ToString())),
                CamerasScenesNumbersNames = String.Join("| ", RoleCamerasScenes?.Select(x => x.Value?.ToString())),
                GenerateBy = generatedBy,
                ComparisonResult = descreption.IsEmpty() ? resultText : "(" + descreption + ") " + resultText,
                ErrorShapesNumbersNames = String.Join("| ", ErrorShapesResults.Select(se => string.Format("{0}-{1}", se.ShapeNumber, se.ShapeName))),
            };

            // Not awaited; the email batch may still be sending when this method moves on.
            CheckToSendLogRowsByEmail(IsGeneralError, logRow);

            CSVFileLogHelper.WriteLog(logRow);

            // Persists the session after ComparisonCount changed.
            CMPSession.WriteSession();

            if (GeneralSettingsHelper.PlaySound)
            {
                if (IsGeneralError)
                    SoundPlayerHelper.PlayErrorSound();
                else
                    SoundPlayerHelper.PlayPassSound();
            }

            SaveCapturedImages(generatedBy, logRow.Date);
        }

        /// <summary>
        /// Batches log rows and mails them as a CSV once SendResultsEvery rows have gathered; error
        /// rows join the batch only when SendErrorResults is set.
        /// </summary>
        private static async void CheckToSendLogRowsByEmail(Boolean isError, LogRow logRow)
        {
            AppSettingsHelper.Set(SettingOption.CMP_LOG_ROWS, "[]");
            // Falls back to default settings when none are stored or they parse to null.
            var cmpEmailSettings = AppSettingsHelper.Get(SettingOption.CMP_EMAIL_SETTING, new CMPEmailSettings().ToJson()).FromJson<CMPEmailSettings>() ?? new CMPEmailSettings();
            if (cmpEmailSettings.Active)
            {
                if (isError == false || cmpEmailSettings.SendErrorResults)
                {
                    var currentLogRows = LogRowsHelper.CurrentLogRows;
                    currentLogRows.Add(logRow);
                    var count = cmpEmailSettings.SendResultsEvery;
                    // With SendResultsEvery 5 the fifth accepted row triggers the mail; a value of
                    // 0 or 1 mails every row.
                    if (currentLogRows.Count >= count)
                    {
                        // Save CSV File
                        var path = Path.Combine(Application.StartupPath, "Report.csv");
                        // Report.csv in the application folder is overwritten each time, with the
                        // header taken from the first row.
                        using (StreamWriter tmpFile = new StreamWriter(path))
                        {
                            tmpFile.Write(currentLogRows[0].GetHeader());
                            currentLogRows.ForEach(x => tmpFile.Write(x.ToString()));
                        }
                        // Send EmailHelper
                        var email = cmpEmailSettings.Email;
                        var tbl = path.FromCSVFiletoHTMLTable();
                        await SendEmailHelper.SendAsync(email, "Report".T(), "<h1>" + "Please check the attachment...".T() + "</h1>" + Environment.NewLine + tbl, "", new List<String>() { path });
                        // The batch restarts only after the send returns; if SendAsync throws,
                        // this line is not reached and the rows are kept.
                        LogRowsHelper.CurrentLogRows = new List<LogRow>();
                    }
                    else
                    {
                        // Stores the grown list back so the next call continues the batch.
                        LogRowsHelper.CurrentLogRows = currentLogRows;
                    }
                }
            }
        }

        /// <summary>
        /// Trains each failing scene with its trainable settings and the images captured in the
        /// failed cycle, one scene after another.
        /// </summary>
        public static async Task TrainErrorShapes(ScenesFaultResult scenesFaultResult)
        {
            // Per-scene confirmation appears only when more than one scene needs training and the
            // production train dialog setting is on; any answer other than No trains.
            var showConfirmMessage = scenesFaultResult.CamerasScenesNeedTrain.Count > 1;
            foreach (var c in scenesFaultResult.CamerasScenesNeedTrain)
            {
                var scene = c.Value;
                if (showConfirmMessage && GeneralSettingsHelper.ShowTrainDialogAtProductionMode)
                {
                    var isOK = dlgMessageBox.ShowMessage(scene.ToString(), "Train scene [{0}] for camera [{1}]?".T(scene, c.Key), MessageBoxButtons.YesNo) != DialogResult.No;
                    if (isOK == false) continue;
                }

                // Only shapes of this scene that failed with a trainable method; each gets a clone
                // paired with every setting that needs training, including settings that did not
                // fail.
                var trainErrorShapes = scene.Shapes.Where(x => scenesFaultResult.ErrorShapesNeedTrain.Any(y => y.ShapeID == x.ID)).ToList();
                var shapesTrainingParameters = new List<KeyValuePair<IShape, CMPSetting>>();

                foreach (var shape in trainErrorShapes)
                {
                    foreach (var setting in shape.ComparisonSettings.Settings)
                    {
                        if (setting.ComparisonMethod.IsNeedTrain())
                        {
                            shapesTrainingParameters.Add(new KeyValuePair<IShape, CMPSetting>(shape.Clone(), setting));
                        }
                    }
                }

                foreach (var i in scenesFaultResult.ScenesTrainImages)
                {
                    if (i.Key == scene.ID)
                    {
                        // Adds every stored train image for this scene ID with the value 1 before
                        // the trainer builds its images.
                        scene.AddTrainingImage(i.Value, 1);
                    }
                }

                // Images are built first, then training runs, both awaited before the next scene.
                var shapeSceneTrainer = new ShapesSceneTrainer(scene, shapesTrainingParameters);
                await shapeSceneTrainer.BuildTrainingImages();
                await shapeSceneTrainer.Train(new TrainingParameters());
            }

            // Set even when the operator declined some scenes.
            scenesFaultResult.IsTrained = true;
        }

        /// <summary>
        /// Collects a clone of each result control's train image for the scenes needing training,
        /// keyed by scene ID; several matching controls yield several entries.
        /// </summary>
        private static List<KeyValuePair<String, IImage>> GetScenesTrainImage(List<KeyValuePair<Camera, CameraScene>> needTrainScenes)
        {
            List<KeyValuePair<String, IImage>> result = new List<KeyValuePair<string, IImage>>();
            foreach (var c in needTrainScenes)
            {
                var scene = c.Value;
                foreach (var r in Controls)
                {
                    if (r.Value.SceneId == scene.ID)
                    {
                        // Cloned so the image outlives the control, which InitForNewComparison
                        // disposes.
                        result.Add(new KeyValuePair<string, IImage>(scene.ID, r.Value.TrainImage.Clone()));
                    }
                }
            }
            return result;
        }

        #endregion Public Methods
    }
}
