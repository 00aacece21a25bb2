/*
 * Runs comparisons for comparison roles and shows their results, and when communication is over
 * GPIO it also shows a mold status side panel and a live camera preview. The constructor keeps the
 * role to compare and builds the UI, and Init subscribes to session, communication and comparison
 * events and creates one button per configured role. Requests to compare come from the role
 * buttons, from robot StartProcess events and, half a second after showing, from the constructor's
 * role. All of them go through CompareRole, which uses flowLayoutPanelButtons.Enabled as the busy
 * flag that TrainRole and the timer also read. OnClosed stops the timer and removes every handler
 * Init added.
 */
using CMP.Core.Helpers;
using CMP.Core.Interfaces;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Communication;
using CMP.Core.Windows.Communication.Enums;
using CMP.Core.Windows.Communication.Events;
using CMP.Core.Windows.Communication.Models;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Forms;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Models;
using CMP.Core.Windows.Session;
using QuaviRa.Helpers;
using QuaviRa.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuaviRa.Forms
{
    public partial class frmComparison : CMP.Core.Windows.Forms.frmBase
    {
        #region vars

        /// <summary>
        /// Set from each GPIO state event, and read by timer1_Tick to decide whether to sound the
        /// alarm.
        /// </summary>
        private bool Alarm = false;
        /// <summary>
        /// Flips on every one-second timer cycle while Alarm is set, so the alarm sound plays on
        /// every other cycle, about every two seconds.
        /// </summary>
        private bool AlarmToggle = false;

        /// <summary>
        /// Position in Session.CamerasVideoCaptures of the camera shown in the preview, changed by
        /// the Previous and Next buttons.
        /// </summary>
        private int ActiveCameraIndex { get; set; } = 0;
        /// <summary>
        /// Role compared automatically once, from OnShown.
        /// </summary>
        private CMPRole ComparisonRole { get; }

        #endregion vars

        #region c'tor and main

        /// <summary>
        /// InitializeComponent has to run first, because Translate, Style and Init all read or
        /// change the designer's controls.
        /// </summary>
        public frmComparison(CMPRole comparisonRole)
        {
            ComparisonRole = comparisonRole;
            InitializeComponent();
            Translate();
            Style();
            Init();
        }

        private void Init()
        {
            // Only GPIO communication turns on the mold panel and the 50 ms preview timer, so
            // without GPIO there is no camera preview and no alarm sound.
            if (CommunicationManager.Settings.CommunicationMethod == CMPCommunicationMethod.GPIO)
            {
                timer1.Enabled = tblMoldPanel.Visible = true;

                // Labels the eight bits of the GPIO panel with the texts from the mold-over-GPIO
                // settings, bit 0 to bit 7.
                gpioPortPanel1.BitText0 = CommunicationManager.Settings.MoldOverGPIOSettings.BitText0;
                gpioPortPanel1.BitText1 = CommunicationManager.Settings.MoldOverGPIOSettings.BitText1;
                gpioPortPanel1.BitText2 = CommunicationManager.Settings.MoldOverGPIOSettings.BitText2;
                gpioPortPanel1.BitText3 = CommunicationManager.Settings.MoldOverGPIOSettings.BitText3;
                gpioPortPanel1.BitText4 = CommunicationManager.Settings.MoldOverGPIOSettings.BitText4;
                gpioPortPanel1.BitText5 = CommunicationManager.Settings.MoldOverGPIOSettings.BitText5;
                gpioPortPanel1.BitText6 = CommunicationManager.Settings.MoldOverGPIOSettings.BitText6;
                gpioPortPanel1.BitText7 = CommunicationManager.Settings.MoldOverGPIOSettings.BitText7;
            }
            else
            {
                timer1.Enabled = tblMoldPanel.Visible = false;
                // Collapses the right column to zero width, so the hidden mold panel leaves the
                // whole width to the results panel.
                tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.Absolute;
                tableLayoutPanel1.ColumnStyles[1].Width = 0;
            }


            // Every handler added here is removed in OnClosed, so a closed form stops reacting to
            // these events.
            Session.SessionLoading += Session_SessionLoading;
            CommunicationManager.CommunicationHandler += CommunicationManager_CommunicationHandler;

            // These two events only rewrite the message line while a comparison reports its
            // progress.
            ComparisonHelper.ProcessIterationChanged += ComparisonHelper_ProcessIterationChanged;
            ComparisonHelper.ProcessReferanceIndexChanged += ComparisonHelper_ProcessReferanceIndexChanged;
            LoadRolesButtons();
        }


        #endregion c'tor and main

        #region events

        /// <summary>
        /// Rebuilds the message line from the "Comparing …" text saved by CompareRole, the current
        /// iteration, and the scene name and reference index carried in the event's key and value.
        /// </summary>
        private void ComparisonHelper_ProcessReferanceIndexChanged(object sender, KeyValuePair<string, int> e)
        {
            this.EmptyAction(c =>
            {
                labelMessages.Text =
                $"{lblMessageOldText} [{"Iteration number".T()}: {ComparisonHelper.Iteration}], [{"Scene name".T()}: {e.Key}, {"Referance index".T()}: {e.Value}]";
            });
        }

        /// <summary>
        /// Same as the reference-index handler, but with only the iteration number added to the
        /// saved text.
        /// </summary>
        private void ComparisonHelper_ProcessIterationChanged(object sender, EventArgs e)

        {
            this.EmptyAction(c =>
            {
                labelMessages.Text =
                $"{lblMessageOldText} [{"Iteration number".T()}: {ComparisonHelper.Iteration}]";
            });
        }

        /// <summary>
        /// Each event type is checked in turn, and a matching one is handled through
        /// ParameterAction or CloseFormAction.
        /// </summary>
        private void CommunicationManager_CommunicationHandler(object sender, CommunicationEventArgs e)
        {
            if (e.Type == CommunicationEventType.StartProcess)
            {
                this.ParameterAction(e, (x, ee) =>
                {
                    // Requests from the communication layer are logged as robot generated, unlike
                    // role button clicks, which pass UI.
                    CompareRole(ee.Role, LogGeneratedBy.Robot);
                });
            }
            if (e.Type == CommunicationEventType.TrainProcess)
            {
                this.ParameterAction(e, (x, ee) =>
                {
                    TrainRole(ee.Role);
                });
            }
            if (e.Type == CommunicationEventType.ExitProgram)
            {
                this.CloseFormAction();
            }
            // Copies the mold state from the event into the step panel, the three labels and the
            // GPIO bit panel.
            if (e.Type == CommunicationEventType.GPIOStateChanged)
            {
                this.ParameterAction(e, (x, ee) =>
                {
                    this.Alarm = ee.Alarm;
                    moldStepPanel1.SetStatus(ee.MoldStep, ee.RobotMode, ee.Alarm, ee.Reject, ee.Standby, ee.MaintenanceMode);
                    lblStep.Text = $"{"Mold Step".T()}: {ee.MoldStep}";
                    lblPassCount.Text = $"{"Pass Count".T()}: {ee.PassCount}";
                    lblRejectCount.Text = $"{"Reject Count".T()}: {ee.RejectCount}";
                    gpioPortPanel1.Value = ee.GPIOState;

                    // Manual mode can only be chosen while robot mode is off, and it is cleared as
                    // soon as robot mode comes back.
                    chkManualMode.Visible = !ee.RobotMode;

                    if (ee.RobotMode && chkManualMode.Checked)
                    {
                        chkManualMode.Checked = false;
                    }

                    // The handler is detached while Checked is set from the device state, because
                    // chkStandbyMode_CheckedChanged would otherwise ask for a password and send
                    // the state straight back.
                    chkStandbyMode.CheckedChanged -= chkStandbyMode_CheckedChanged;
                    chkStandbyMode.Checked = ee.Standby;
                    if (ee.Standby)
                    {
                        chkStandbyMode.Text = "Stand By Mode Is Active".T();
                    }
                    else
                    {
                        chkStandbyMode.Text = "Stand By Mode".T();
                    }
                    chkStandbyMode.CheckedChanged += chkStandbyMode_CheckedChanged;
                    // Detached for the same reason, so a state read from the device is not sent
                    // back as a MaintenanceModeSendData.
                    chkMaintenance.CheckedChanged -= chkMaintenance_CheckedChanged;
                    chkMaintenance.Checked = ee.MaintenanceMode;
                    chkMaintenance.CheckedChanged += chkMaintenance_CheckedChanged;
                });
            }
            if (e.Type == CommunicationEventType.Status)
            {
                this.ParameterAction(e, (x, ee) =>
                {
                    // Status events replace the whole message line, including any iteration text.
                    labelMessages.Text = ee.Message;
                });
            }
        }

        /// <summary>
        /// Stops the timer first, so no tick runs against a closed form.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            timer1.Enabled = false;
            Session.SessionLoading -= Session_SessionLoading;
            CommunicationManager.CommunicationHandler -= CommunicationManager_CommunicationHandler;
            ComparisonHelper.ProcessIterationChanged -= ComparisonHelper_ProcessIterationChanged;
            ComparisonHelper.ProcessReferanceIndexChanged -= ComparisonHelper_ProcessReferanceIndexChanged;
        }

        private void Session_SessionLoading(object sender, EventArgs e)
        {
            // Loading a session closes this form.
            this.CloseFormAction();
        }

        /// <summary>
        /// Adds one button per comparison role, in list order, and each button keeps its role in
        /// Tag for RoleButton_Click.
        /// </summary>
        private void LoadRolesButtons()
        {
            var items = Session.Content.ComparisonRoles;

            // An empty role list shows a hint, adds no buttons, and skips the "Ready." message.
            if (items?.Count == 0)
            {
                labelMessages.Text = "Please go to settings to define comparison roles.".T();
                return;
            }
            items.ForEach(x =>
            {
                ExtendedButton button = new ExtendedButton()
                {
                    Text = x.ToString(),
                    Tag = x,
                    MinimumSize = new Size(150, 0),
                    AutoSize = true,
                    Height = 32,
                    Font = FontHelper.GetFont(12, FontStyle.Bold)
                };
                button.Click += RoleButton_Click;
                flowLayoutPanelButtons.Controls.Add(button);
            });
            labelMessages.Text = "Ready.".T();
        }

        private void RoleButton_Click(object sender, EventArgs e)
        {
            // Reads the role back from the button's Tag, where LoadRolesButtons stored it.
            var role = (sender as ExtendedButton)?.Tag as CMPRole;
            // Marks the communication layer busy before the compare starts, and CompareRole calls
            // Free when it finishes or when it rejects a null or non-positive role.
            CommunicationManager.ExternalBusy();
            CompareRole(role, LogGeneratedBy.UI);
        }

        private void Style()
        {
            // One bold 12-point font is shared by the counters, the step label and the three mode
            // buttons.
            lblRejectCount.Font = lblPassCount.Font = lblStep.Font = chkStandbyMode.Font = chkMaintenance.Font = chkManualMode.Font = FontHelper.GetFont(12, FontStyle.Bold);
        }

        private void Translate()
        {
            TranslateForm();
            // Adds the working file's name to the title only when a path is set and the name is
            // not empty. For a path ending in "part.xml" the title gets " - File: part", with
            // "File" translated.
            if (string.IsNullOrEmpty(CMP.Core.Windows.Helpers.WorkingFileHelper.FilePath))
                return;
            string fileName = Path.GetFileNameWithoutExtension(CMP.Core.Windows.Helpers.WorkingFileHelper.FilePath);
            if (fileName == string.Empty)
                return;

            Text += " - " + "File".T() + ": " + fileName;
        }

        protected async override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Waits half a second after the form is shown before the comparison for the
            // constructor's role starts.
            await Task.Delay(500);
            CompareRole(ComparisonRole, LogGeneratedBy.Robot);
        }

        private async void TrainRole(CMPRole role)
        {
            // A disabled button panel means a compare or a training is already running, so this
            // request is dropped without calling Free.
            if (!flowLayoutPanelButtons.Enabled)
            {
                return;
            }

            if (role == null || role.Number <= 0)
            {
                CommunicationManager.Free();
                return;
            }

            labelMessages.Text = string.Format("Training [{0}], please wait...".T(), role.Name);
            flowLayoutPanelButtons.Enabled = false;

            ScenesFaultResult scenesFaultResult = null;

            // Training works only on the fault result stored for this role's ID by an earlier
            // comparison.
            if (ComparisonHelper.RoleScenesFaultResult.ContainsKey(role.ID))
            {
                scenesFaultResult = ComparisonHelper.RoleScenesFaultResult[role.ID];
            }

            if (scenesFaultResult != null)
            {
                pb.Visible = true;
                // A role that has already been trained only shows a message for two seconds and is
                // not trained again.
                if (scenesFaultResult.IsTrained)
                {
                    labelMessages.Text = "This role already trained.".T();
                    await Task.Delay(2000);
                }
                else
                {
                    await ComparisonHelper.TrainErrorShapes(scenesFaultResult);
                    SoundPlayerHelper.PlayPassSound();
                }
            }
            else
            {
                labelMessages.Text = "There are no images need to train in this role.".T();
                SoundPlayerHelper.PlayErrorSound();
                await Task.Delay(2000);
            }

            // On every path past the guards, the progress bar, the buttons and the message line
            // are restored and the communication layer is released.
            pb.Visible = false;
            flowLayoutPanelButtons.Enabled = true;
            labelMessages.Text = "Ready.".T();
            CommunicationManager.Free();
        }

        /// <summary>
        /// Keeps the "Comparing …" text, so the iteration and reference-index handlers can add
        /// their progress to it.
        /// </summary>
        string lblMessageOldText = "";
        private async void CompareRole(CMPRole role, LogGeneratedBy generatedBy)
        {
            // flowLayoutPanelButtons.Enabled is the busy flag. A compare that arrives while one is
            // running returns at once.
            if (!flowLayoutPanelButtons.Enabled)
            {
                return;
            }

            if (role == null || role.Number <= 0)
            {
                CommunicationManager.Free();
                return;
            }

            labelMessages.Text = lblMessageOldText = string.Format("Comparing [{0}], please wait...".T(), role.Name);

            // Disposes the previous result controls before removing them from the panel, so they
            // do not linger once they are gone from view.
            flowLayoutPanelResults.DisposeContentOnly();
            flowLayoutPanelResults.Controls.Clear();
            flowLayoutPanelButtons.Enabled = false;
            pb.Visible = true;

            // Turns the IR LED on for the comparison. It is turned off again after the try block,
            // so a failed compare also turns it off.
            CommunicationManager.Send(new IRLedSendData()
            {
                Enable = true
            });

            try
            {
                // The role has to be set before InitForNewComparison, which builds
                // RoleCamerasScenes that is checked next.
                ComparisonHelper.Role = role;

                await ComparisonHelper.InitForNewComparison();

                // An empty RoleCamerasScenes means there is nothing to compare, and it also keeps
                // calculateControlSize from dividing by zero.
                if (ComparisonHelper.RoleCamerasScenes.Count == 0)
                {
                    labelMessages.Text = "There are no scenes and cameras assigned to this role.".T();
                    await Task.Delay(2000);
                }
                else
                {
                    var marging = 2;

                    // Tiles are sized from the scene count with a 2-pixel margin, and the same
                    // margin is passed to Compare.
                    await ComparisonHelper.Compare(
                        calculateControlSize(marging), marging);

                    // Result controls are added in key order, and Application.DoEvents lets the
                    // panel repaint after each one.
                    ComparisonHelper.Controls.OrderBy(x => x.Key).ToList().ForEach(x =>
                    {
                        flowLayoutPanelResults.Controls.Add(x.Value);
                        Application.DoEvents();

                    });


                    // The generatedBy value given by the caller, UI or Robot, is passed to
                    // EndComparsion.
                    await ComparisonHelper.EndComparsion(generatedBy);
                }
            }
            catch (Exception ex)
            {
                // A failed compare (e.g. a converter's expression that does not parse) is logged,
                // and the IR LED, the buttons and the communication layer are released below.
                DebugLogHelper.LogException(ex);
            }
            CommunicationManager.Send(new IRLedSendData()
            {
                Enable = false
            });

            pb.Visible = false;
            flowLayoutPanelButtons.Enabled = true;
            labelMessages.Text = "Ready.".T();
            CommunicationManager.Free();
        }

        /// <summary>
        /// Gives one tile size, so that all of the role's scene results fit in a near-square grid
        /// that fills the results panel.
        /// </summary>
        private Size calculateControlSize(int controlMarging)
        {

            Size parentSize = flowLayoutPanelResults.Size;
            // rows is floor(sqrt(count)); cols is count divided by rows,
            // rounded up. For 5 scenes: rows 2, cols 3, and in a 522x415 panel with margin 2 each
            // tile is 522/3-4 = 170 by 415/2-4 = 203. This is only called after CompareRole has
            // checked that count is above zero, because a zero count would divide by zero.
            var rows = (int)Math.Sqrt(ComparisonHelper.RoleCamerasScenes.Count);
            var cols = (ComparisonHelper.RoleCamerasScenes.Count / rows) + (ComparisonHelper.RoleCamerasScenes.Count % rows > 0 ? 1 : 0);//this is number of columns

            // Each tile loses twice the margin in both width and height, because the margin is
            // applied on both sides.
            return new Size(parentSize.Width / cols - controlMarging * 2, parentSize.Height / rows - controlMarging * 2);
        }

        private void gpioPortPanel1_BitClicked(object sender, BitEventArgs e)
        {
            // Toggle requests are sent only while maintenance or manual mode is checked. Otherwise
            // the user is told to leave robot mode first.
            if (chkMaintenance.Checked || chkManualMode.Checked)
            {
                CommunicationManager.Send(new ToggleBitSendData()
                {
                    BitIndex = e.BitIndex,
                    IsCurrentStateOn = e.CurrentBitState == GPIOBitPanelState.On
                });
            }
            else
            {
                dlgMessageBox.ShowMessage("Please deactivate robot mode, and press manual mode firstly.".T());
            }
        }

        /// <summary>
        /// Counts 50 ms ticks, so reaching 20 marks about one second.
        /// </summary>
        int time = 0;
        /// <summary>
        /// Stops a second ShowCurrentCamera from starting while one is still running.
        /// </summary>
        bool displayingImage = false;

        /// <summary>
        /// On each tick the preview is refreshed unless a compare or training is running. On every
        /// 20th tick the maintenance button's visibility is re-read from the settings, the checked
        /// buttons blink, and the alarm sound is handled.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            time++;
            if (time >= 20)
            {
                time = 0;
                chkMaintenance.Visible = CommunicationManager.Settings.MoldOverGPIOSettings.EnableMaintenanceMode;

                CheckButtonsToggle();

                if (Alarm)
                {
                    if (AlarmToggle)
                        SoundPlayerHelper.PlayAlarmSound();
                    AlarmToggle = !AlarmToggle;
                }
            }
            // No preview refresh happens while the buttons are disabled.
            if (!flowLayoutPanelButtons.Enabled)
            {
                return;
            }

            ShowCurrentCamera();
        }

        /// <summary>
        /// Each call switches the checked color of a checked button between orange and red, so
        /// checked buttons blink about once per second. An unchecked button, or a manual mode
        /// button that is hidden, goes back to orange.
        /// </summary>
        private void CheckButtonsToggle()
        {
            if (chkManualMode.Visible && chkManualMode.Checked && chkManualMode.FlatAppearance.CheckedBackColor == Color.FromArgb(255, 128, 0))
                chkManualMode.FlatAppearance.CheckedBackColor = Color.Red;
            else
                chkManualMode.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 128, 0);

            if (chkStandbyMode.Checked && chkStandbyMode.FlatAppearance.CheckedBackColor == Color.FromArgb(255, 128, 0))
                chkStandbyMode.FlatAppearance.CheckedBackColor = Color.Red;
            else
                chkStandbyMode.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 128, 0);

            if (chkMaintenance.Checked && chkMaintenance.FlatAppearance.CheckedBackColor == Color.FromArgb(255, 128, 0))
                chkMaintenance.FlatAppearance.CheckedBackColor = Color.Red;
            else
                chkMaintenance.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 128, 0);
        }

        private async void ShowCurrentCamera()
        {
            // A call that finds a refresh running only waits briefly and returns, without drawing.
            if (displayingImage)
            {
                await Task.Delay(5);
                return;
            }

            displayingImage = true;

            try
            {
                // Goes through all captures, but only the one whose list position equals
                // ActiveCameraIndex updates the camera label, with its name and frame count, and
                // the image box. An index outside the list matches none of them.
                Parallel.ForEach(Session.CamerasVideoCaptures, kv =>
                {
                    this.EmptyAction(c =>
                    {
                        using (IImage img = kv.Value.Image)
                        {
                            if (
                                ActiveCameraIndex < (Session.CamerasVideoCaptures?.Count ?? 0) &&
                                ActiveCameraIndex >= 0 &&
                                Session.CamerasVideoCaptures.IndexOf(kv) == ActiveCameraIndex)
                            {
                                lblCameraName.Text = $@"{kv.Key.Name}{Environment.NewLine}FR: {kv.Value.FramesCount}";
                                cmpImageBox1.Image = img;
                            }
                        }
                    });
                });
            }
            catch
            {
            }

            try
            {
                // Next is enabled only below the last index and Previous only above zero. With
                // three cameras and index 2, only Previous is enabled.
                btnNextCamera.Enabled = ActiveCameraIndex < (Session.CamerasVideoCaptures?.Count ?? 0) - 1;
                btnPrevCamera.Enabled = ActiveCameraIndex > 0;
            }
            catch
            {
            }

            displayingImage = false;
        }

        private void btnNextCamera_Click(object sender, EventArgs e)
        {
            // Raises the index while it is below the camera count.
            if (ActiveCameraIndex < Session.CamerasVideoCaptures.Count)
                ActiveCameraIndex++;
            ShowCurrentCamera();
        }

        private void btnPrevCamera_Click(object sender, EventArgs e)
        {
            // Lowers the index, but never below zero.
            if (ActiveCameraIndex > 0)
                ActiveCameraIndex--;
            ShowCurrentCamera();
        }

        private void chkStandbyMode_CheckedChanged(object sender, EventArgs e)
        {
            // By the time this handler runs, Checked already holds the value the user just chose.
            bool requestedStandby = chkStandbyMode.Checked;

            // Any change the user makes needs the standby password. A cancelled dialog, returning
            // null, counts as a wrong password.
            string value = dlgGetValue.GetValue("Stand By Mode".T(), "Enter the password".T()
                , "", true);

            // The MD5 of the entered text is compared with the stored StandbyModePsw.
            if (value == null || CommunicationManager.Settings.MoldOverGPIOSettings.StandbyModePsw != value.MD5())
            {
                // Puts the previous state back with the handler detached, so the revert does not
                // ask for the password again.
                chkStandbyMode.CheckedChanged -= chkStandbyMode_CheckedChanged;
                chkStandbyMode.Checked = !requestedStandby;
                chkStandbyMode.CheckedChanged += chkStandbyMode_CheckedChanged;
                dlgMessageBox.ShowMessage("Invalid password".T());
                return;
            }

            if (requestedStandby)
            {
                chkStandbyMode.Text = "Stand By Mode Is Active".T();
            }
            else
            {
                chkStandbyMode.Text = "Stand By Mode".T();
            }

            // The same enter or exit text fills every text column of the CSV row, with a
            // comparison count of zero and an empty result.
            var logText = requestedStandby ? "Enter to stand by mode".T() : "Exit from stand by mode".T();

            CSVFileLogHelper.WriteLog(new LogRow()
            {
                Date = DateTime.Now,
                ComparisonCount = 0,
                FileName = logText,
                ComparisonRoleName = logText,
                GenerateBy = LogGeneratedBy.UI,
                CamerasNumbersNames = logText,
                CamerasScenesNumbersNames = logText,
                ComparisonResult = "",
                ErrorShapesNumbersNames = logText
            });

            // The standby state is sent to the device only after a correct password.
            CommunicationManager.Send(new StandbySendData()
            {
                StandbyMode = chkStandbyMode.Checked
            });
        }

        /// <summary>
        /// Every change the user makes is sent at once. Changes made from GPIO state events are not
        /// sent, because that handler detaches this one first.
        /// </summary>
        private void chkMaintenance_CheckedChanged(object sender, EventArgs e)
        {
            CommunicationManager.Send(new MaintenanceModeSendData()
            {
                MaintenanceMode = chkMaintenance.Checked
            });
        }

        #endregion events
    }
}
