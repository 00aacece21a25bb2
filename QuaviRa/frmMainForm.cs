/*
 * Runs the main window: it lays out a menu bar, a panel of camera tiles and a status strip, and
 * wires menu buttons to project file actions, camera management and the comparison window. The
 * tiles are rebuilt from Session.Content.Cameras whenever the session reloads, and single cameras
 * are added or removed in place, with the session written after each change. Commands from
 * CommunicationManager and log entries from DebugLogHelper arrive as events and are handed to UI
 * code through ParameterAction. Command events are ignored until OnShown has opened the comparison
 * window and started communication, and OnClosed unhooks every static event that Init subscribed.
 */
using CMP.Core.Enums;
using CMP.Core.Events;
using CMP.Core.Helpers;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Communication;
using CMP.Core.Windows.Communication.Enums;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Forms;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Models;
using CMP.Core.Windows.Session;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Camera = CMP.Core.Models.Camera.Camera;

namespace QuaviRa
{
    /// <summary>
    /// Main window; it subscribes to static events on DebugLogHelper, CommunicationManager, Session
    /// and WorkingFileHelper, and only the first three are unsubscribed in OnClosed.
    /// </summary>
    public class frmMainForm : CMP.Core.Windows.Forms.frmBase
    {
        /// <summary>
        /// Stays false until OnShown has finished its startup sequence, so communication commands
        /// that arrive earlier are dropped rather than queued.
        /// </summary>
        private bool startReceiveEvents;
        /// <summary>
        /// The single comparison window; ComparsionMode reuses it while it is alive and replaces it
        /// once it is disposed.
        /// </summary>
        private QuaviRa.Forms.frmComparison frm;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanelMain;
        private FlowLayoutPanel flowLayoutPanelCameras;
        private StatusStrip statusStrip1;
        private Timer timerRefreshMemory;
        private ToolStripStatusLabel toolStripStatusLabelFilePathText;
        private ToolStripStatusLabel toolStripStatusLabelFilePath;
        private ToolStripStatusLabel toolStripStatuslblCommand;
        private ToolStripSplitButton toolStripSplitbtnTakePhotos;
        private MenuButtonsList menuButtonsList1;

        /// <summary>
        /// InitializeComponent must run first, because Translate, Style and Init all read the
        /// controls it creates; Init comes last because it loads cameras and hooks events that
        /// update those controls.
        /// </summary>
        public frmMainForm()
        {
            InitializeComponent();
            Translate();
            Style();
            Init();            
        }
        private void Style()
        {
            // Each entry pairs a menu label with the handler it runs, a color and an icon.
            menuButtonsList1.MenuButtons = new List<MenuButtonsList.MenuButton>()
            {
                new MenuButtonsList.MenuButton("New", CreateNewProject, ColorHelper.FlatOrange, ResourceHelper.Add_New_32),
                new MenuButtonsList.MenuButton("Open", OpenNewProject, ColorHelper.FlatBlue, ResourceHelper.Folder_Open_32),
                new MenuButtonsList.MenuButton("Save", SaveProject, ColorHelper.FlatGreen, ResourceHelper.Save_32),
                new MenuButtonsList.MenuButton("Save as ...", SaveProjectAs, ColorHelper.FlatPurpu, ResourceHelper.Save_As_32),
                new MenuButtonsList.MenuButton("Settings", ApplicationSettings, ColorHelper.FlatTurquas, ResourceHelper.Tools_01_32),
                new MenuButtonsList.MenuButton("Data log", LogFiles, ColorHelper.FlatBlack, ResourceHelper.Data_Information_32),
                new MenuButtonsList.MenuButton("New Camera",NewCamera,ColorHelper.FlatOrange,ResourceHelper.Video_Camera_32),
                new MenuButtonsList.MenuButton("Comparison Mode",()=>{ComparsionMode();},ColorHelper.FlatRed,ResourceHelper.Compare_32)
            };
            toolStripSplitbtnTakePhotos.Image = ResourceHelper.Video_Camera_32;
        }        
        private void Translate()
        {
            this.TranslateForm();
            this.Text = VersionHelper.ProductName;
            toolStripStatusLabelFilePathText.Text = "File path".T() + ": ";
            // Replaces the designer text with its translation and reuses the same string as the
            // tooltip.
            toolStripSplitbtnTakePhotos.ToolTipText = toolStripSplitbtnTakePhotos.Text = toolStripSplitbtnTakePhotos.Text.T();
        }
        /// <summary>
        /// Enables the memory timer and hooks session, file path, log and communication events,
        /// then shows the current file path and builds the camera tiles from the session as it is
        /// now.
        /// </summary>
        private void Init()
        {
            ShowMinimizeBox();
            ShowSupportButton();
            DebugLogHelper.LogHandler += DebugLogHelper_LogHandler;
            CommunicationManager.CommunicationHandler += CommunicationManager_CommunicationHandler;
            flowLayoutPanelCameras.BackgroundImage = VersionHelper.VersionBackground;
            timerRefreshMemory.Enabled = true;
            Session.SessionLoading += Session_CamerasLoading;
            Session.SessionLoaded += Session_CamerasLoaded;            
            // The sender of FilePathChanged carries the new path, so it is turned into a string; a
            // null sender becomes null and shows the no-file message.
            WorkingFileHelper.FilePathChanged += (s, e) =>
            {
                setFilePath(s?.ToString());
            };
            setFilePath(WorkingFileHelper.FilePath);
            LoadCameras();            
        }
        /// <summary>
        /// Handles two command types. OpenFile saves the current file if it changed, without
        /// asking, and then opens the named file from the projects directory. Compare opens or
        /// activates the comparison window for the given role. Both record the command in the
        /// status strip.
        /// </summary>
        private void CommunicationManager_CommunicationHandler(object sender, CMP.Core.Windows.Communication.Events.CommunicationEventArgs e)
        {
            if (!startReceiveEvents)
                return;
            if(e.Type==CommunicationEventType.OpenFile)
            {
                this.ParameterAction(e.FileName, (x, fname) =>
                {
                    toolStripStatuslblCommand.Text = " "+"Open file command".T() + ": " + fname;
                    if (WorkingFileHelper.IsFileChanged())
                        WorkingFileHelper.SaveFileTo(WorkingFileHelper.FilePath);
                    OpenProjectFile( fname);
                });
            }
            if(e.Type==CommunicationEventType.Compare)
            {
                this.ParameterAction(e, (x, ee) =>
                {
                    toolStripStatuslblCommand.Text = " " + "Compare command".T() + ": " + ee.Role.Name;
                    ComparsionMode(ee.Role);
                });
            }
        }
        /// <summary>
        /// Forwards a log entry to the log view only when the setting allows it and the entry has a
        /// non-empty message; null entries are dropped.
        /// </summary>
        private void DebugLogHelper_LogHandler(object sender, LogEventArgs e)
        {
            if (!GeneralSettingsHelper.ShowLogWindow)
                return;
            if (e == null)
                return;
            if (string.IsNullOrEmpty(e.Message))
                return;
            this.ParameterAction(e, (c, ee) =>
            {
                dlgLogView.AppendLog(ee);
            });
        }
        /// <summary>
        /// Opens a project named by a command, resolving the name against the projects directory.
        /// Names that resolve outside that directory are refused, and so are files that do not
        /// exist. For example, with directory "Projects", the name "..\a.cmp" resolves beside
        /// Projects, fails IsInsideFolder and is ignored.
        /// </summary>
        private void OpenProjectFile(string fileName)
        {
            var dir = GeneralSettingsHelper.ProjectsDirectory;
            // An attempt to create a missing directory may fail; that failure is swallowed, and
            // the later File.Exists check stops the open.
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch { }
            }
            var filePath = Path.Combine(dir, fileName);
            // An empty directory setting falls back to ".", and GetFullPath resolves relative
            // paths against the process's current directory.
            var baseDir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "." : dir);
            if (!IsInsideFolder(Path.GetFullPath(filePath), baseDir)) return;
            if (!File.Exists(filePath)) return;
            openFile(filePath);
        }
        /// <summary>
        /// Prefix test on full paths, case-insensitive. A trailing separator is added so that
        /// folder "C:\Proj" does not match "C:\Projects\a.cmp".
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            var separator = Path.DirectorySeparatorChar.ToString();
            var prefix = folder.EndsWith(separator) ? folder : folder + separator;
            return path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Updates the status label and window title from a path. A non-empty path is also stored
        /// as the last project path setting. For example, "D:\p\run1.cmp" gives a title of the
        /// product name followed by " - File: run1".
        /// </summary>
        private void setFilePath(string s)
        {
            var fileName=string.Empty;
            if(string.IsNullOrEmpty(s))
            {
                toolStripStatusLabelFilePath.Text = "No file selected, please press 'save' button to save the data.".T();
            }
            else
            {
                fileName = Path.GetFileNameWithoutExtension(s);
                toolStripStatusLabelFilePath.Text = s;
                AppSettingsHelper.Set(CMP.Core.Windows.Enums.SettingOption.LastProjectFilePath, s);
            }            
            this.Text = VersionHelper.ProductName;
            if (fileName != string.Empty)
                this.Text += " - " + "File".T() + ": " + fileName;
        }
        /// <summary>
        /// After a session reload, rebuilds the tiles and then frees the communication manager,
        /// whether or not any cameras were loaded.
        /// </summary>
        private void Session_CamerasLoaded(object sender, EventArgs e)
        {
            LoadCameras((o) =>
            {
                CommunicationManager.Free();
            });
        }
        /// <summary>
        /// Shows the loading state and disables the layout while the tiles are rebuilt, then calls
        /// the callback with true. When the session has no camera list, the callback gets false and
        /// the method returns early.
        /// </summary>
        private void LoadCameras(Action<bool> callBack = null) //load all cameras from session
        {
            this.EmptyAction((f) =>
            {
                Header.IsLoading = true;
                tableLayoutPanelMain.Enabled = false;
                if (Session.Content.Cameras == null)
                {
                    callBack?.Invoke(false);
                    return;
                }
                // The old tiles are disposed before the controls collection is cleared, so
                // clearing does not leave undisposed camera controls behind.
                flowLayoutPanelCameras.DisposeContentOnly();
                flowLayoutPanelCameras.Controls.Clear();
                Session.Content.Cameras.ForEach(x =>                                     //for each camera
                {
                    CameraControl cc = new CameraControl(x);            //create a camera control
                    flowLayoutPanelCameras.Controls.Add(cc);            //add the control int the control list
                    cc.DoubleClicked += Camera_DoubleClicked;           //if user double click on a camera, then configure it
                    cc.DeleteClicked += Camera_DeleteClicked;           //if user click on the delete button of this control, then delete it
                    // Processes pending window messages between tiles so the UI keeps painting
                    // while many cameras load.
                    System.Windows.Forms.Application.DoEvents();
                });
                callBack?.Invoke(true);
                tableLayoutPanelMain.Enabled = true;
                Header.IsLoading = false;
            });
        }
        /// <summary>
        /// Needs access rights. The steps run in this order: dispose the camera's scenes, remove
        /// and unhook the tile, delete the camera from the session, persist the session, and
        /// dispose the tile last.
        /// </summary>
        private void Camera_DeleteClicked(object sender, EventArgs e)                    //if user click on the delete button of this camera, then delete it
        {
            if (!AllowAccess(false))
                return;
            if (sender is CameraControl c)
            {
                c.Camera?.Scenes.ForEach(x =>
                {
                    x.Dispose();
                });
                flowLayoutPanelCameras.Controls.Remove(c);                          //remove the camera control from the list
                c.DoubleClicked -= Camera_DoubleClicked;
                c.DeleteClicked -= Camera_DeleteClicked;
                Session.DeleteCamera(c.Camera);                                         //remove the camera from the session
                Session.WriteSession();                                             //write the Session
                c.Dispose();
            }
        }
        /// <summary>
        /// Cancel starts out true and is cleared only after the shape editor has been shown, so the
        /// sender sees a cancelled event when the tile has no camera or scene.
        /// </summary>
        private void Camera_DoubleClicked(object sender, CancelEventArgs e)              //if user double click on a camera, then configure it
        {
            e.Cancel = true;
            if (!(sender is CameraControl c))
                return;
            Camera camera = c.Camera;
            CameraScene scene = c.CameraScene;
            if (camera == null || scene == null) return;
            new QuaviRa.Forms.frmDefineShapes(camera, scene).ShowDialog();
            e.Cancel = false;
        }
        /// <summary>
        /// Called when a session starts loading; it locks the UI until Session_CamerasLoaded
        /// rebuilds the tiles and restores it.
        /// </summary>
        private void Session_CamerasLoading(object sender, EventArgs e)                  //on camera loading
        {
            this.EmptyAction((f) =>
            {
                Header.IsLoading = true;
                tableLayoutPanelMain.Enabled = false;
            });
        }
        /// <summary>
        /// Closes the session and stops communication and the timer before the base close runs,
        /// then removes the static event subscriptions so the static helpers no longer hold on to
        /// this form.
        /// </summary>
        protected override void OnClosed(EventArgs e)                                    //on close the active form    
        {
            Session.CloseSession();
            CommunicationManager.Stop();
            timerRefreshMemory.Enabled = false;
            base.OnClosed(e);
            CommunicationManager.CommunicationHandler -= CommunicationManager_CommunicationHandler;
            DebugLogHelper.LogHandler -= DebugLogHelper_LogHandler;
            Session.SessionLoading -= Session_CamerasLoading;
            Session.SessionLoaded -= Session_CamerasLoaded; 
        }
        /// <summary>
        /// Returns false only when the user chooses Cancel on the save prompt. Yes saves to the
        /// current path, No keeps the changes unsaved, and an unchanged file returns true without a
        /// prompt.
        /// </summary>
        private bool CheckFileChanged()
        {
            if (WorkingFileHelper.IsFileChanged())
            {
                var dr=dlgMessageBox.ShowMessage("Save Data".T(), "File data was changed, Do you want to save the changes?".T(), MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    WorkingFileHelper.SaveFileTo(WorkingFileHelper.FilePath);
                }
                if (dr == DialogResult.Cancel)
                    return false;
            }            
            return true;
        }
        /// <summary>
        /// Runs after the form first appears; it opens the comparison window, starts communication,
        /// and only then lets command events through.
        /// </summary>
        protected override async void OnShown(EventArgs e)                               //when form shown
        {
            base.OnShown(e);
            // The one-second pause lets the form finish painting before the comparison window opens
            // and the communication channel starts, so a command has a window to handle it.
            await Task.Delay(1000);
            ComparsionMode();                       //open the comparison form
            if (!CommunicationManager.Start())
            {
                DebugLogHelper.LogError("Unable to start communication.");
            }
            // Set even when communication failed to start, so a later start of the channel is not
            // blocked here.
            startReceiveEvents = true;
        }
        /// <summary>
        /// Closing is cancelled by missing access rights, by Cancel on the save prompt, or by any
        /// answer other than Yes to the exit prompt.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!AllowAccess(false))
            {
                e.Cancel = true;
                return;
            }
            if (!CheckFileChanged())
            {
                e.Cancel = true;
                return;
            }
            if (!e.Cancel && dlgMessageBox.ShowMessage("Exit".T(), "Exit the program, are you sure?".T(), MessageBoxButtons.YesNo) != DialogResult.Yes)
                e.Cancel = true;
        }
        /// <summary>
        /// Shows a save dialog for .cmp files. A relative projects directory is resolved against
        /// the application startup folder, and null is returned when the user cancels.
        /// </summary>
        private string GetFilePath(string title)
        {
            var dir = GeneralSettingsHelper.ProjectsDirectory;
            if (!Path.IsPathRooted(dir))
                dir = Path.Combine(Application.StartupPath, dir);
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "Comparison files|*.cmp",
                FileName = "Comparison file",
                Title = title.T(),
                AddExtension = true,
                DefaultExt = ".cmp",
                InitialDirectory = dir
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return saveFileDialog.FileName;
            }
            return null;
        }
        /// <summary>
        /// Open-file counterpart of GetFilePath with the same directory rule; it returns a single
        /// path, or null on cancel.
        /// </summary>
        private string GetOpenFilePath(string title)
        {
            var dir = GeneralSettingsHelper.ProjectsDirectory;
            if (!Path.IsPathRooted(dir))
                dir = Path.Combine(Application.StartupPath, dir);
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Comparison files|*.cmp",
                FileName = "Comparison file",
                Title = title.T(),
                AddExtension = true,
                Multiselect = false,
                DefaultExt = ".cmp",
                InitialDirectory= dir
            };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileName;
            }
            return null;
        }
        /// <summary>
        /// Creates an empty file at the chosen path and records it as the working file, then opens
        /// it through openFile, which records it again with the flag set to true and reloads the
        /// session.
        /// </summary>
        private void CreateNewProject()
        {
            if (!CheckFileChanged())
                return;
            var filePath = GetFilePath("New File");
            if (filePath == null) return;
            FileHelper.CreateFile(filePath, "");
            WorkingFileHelper.SetFilePath(filePath, false);
            openFile(filePath);
        }
        private void OpenNewProject()
        {
            if (!CheckFileChanged())
                return;
            var filePath = GetOpenFilePath("Open Comparison File");
            if (filePath == null) return;
            openFile(filePath);
        }
        /// <summary>
        /// Points the working file at the path and reloads the session; the tiles are rebuilt
        /// through the SessionLoading and SessionLoaded events.
        /// </summary>
        private void openFile(string filePath)
        {
            WorkingFileHelper.SetFilePath(filePath, true);
            Session.ReloadSession();            
        }
        /// <summary>
        /// With no working file, falls through to SaveProjectAs, which sets a path and calls back
        /// here. The save is asynchronous, and its callback reports success or failure in a message
        /// box.
        /// </summary>
        private void SaveProject()
        {
            if (string.IsNullOrEmpty(WorkingFileHelper.FilePath))
            {
                SaveProjectAs();
                return;
            }
            WorkingFileHelper.SaveFileToAsync(WorkingFileHelper.FilePath,(isok)=>
            {
                if(isok)
                    dlgMessageBox.ShowMessage("Save Data".T(), "Data saved successfully".T(), MessageBoxButtons.OK);
                else
                    dlgMessageBox.ShowMessage("Save Data".T(), "Error while saving data".T(), MessageBoxButtons.OK);
            });
        }
        /// <summary>
        /// Cancelling the dialog leaves the working file unchanged and saves nothing.
        /// </summary>
        private void SaveProjectAs()
        {
            var filePath = GetFilePath("Save File As");
            if (filePath == null) return;
            WorkingFileHelper.SetFilePath(filePath, false);
            SaveProject();                        
        }
        private void ApplicationSettings()
        {
            new QuaviRa.Forms.frmSettings().Show();
        }
        private void LogFiles()
        {
            new QuaviRa.Forms.frmLogData().Show();
        }
        /// <summary>
        /// Refuses to add a camera once the session holds MaxCamerasCount cameras. Otherwise the
        /// user picks a type and fills in that type's dialog.
        /// </summary>
        private void NewCamera()                                                    //create new camera
        {
            if(Session.Content.Cameras.Count>=GeneralSettingsHelper.MaxCamerasCount)
            {
                dlgMessageBox.ShowMessage("Add New Camera".T(), string.Format("Unable to add more than {0} cameras".T(),GeneralSettingsHelper.MaxCamerasCount), MessageBoxButtons.OK);
                return;
            }
            dlgSelectCameraType dlg = new dlgSelectCameraType();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                CameraType type = dlg.CameraType;
                Camera camera = null;
                if (type == CameraType.Normal)
                {
                    dlgAddEditNormalCamera dlg2 = new dlgAddEditNormalCamera();
                    if (dlg2.ShowDialog() == DialogResult.OK)
                    {
                        camera = dlg2.Camera;
                        camera.CameraType = CameraType.Normal;
                    }
                }
                if(type == CameraType.Virtual)
                {
                    dlgAddEditVirtualCamera dlg3 = new dlgAddEditVirtualCamera();
                    if (dlg3.ShowDialog() == DialogResult.OK)
                    {
                        camera = dlg3.Camera;
                        camera.CameraType = CameraType.Virtual;
                    }
                }                
                if(type == CameraType.uEye)
                {
                    dlgAddEditUEyeCamera dlg4 = new dlgAddEditUEyeCamera();
                    if (dlg4.ShowDialog() == DialogResult.OK)
                    {
                        camera = dlg4.Camera;
                        camera.CameraType = CameraType.uEye;
                    }
                }
                if(type == CameraType.Canon)
                {
                    dlgAddEditCanonCamera dlg5 = new dlgAddEditCanonCamera();
                    if (dlg5.ShowDialog() == DialogResult.OK)
                    {
                        camera = dlg5.Camera;
                        camera.CameraType = CameraType.Canon;
                    }
                }
                // camera stays null when the type dialog is cancelled or the type matches none of
                // the four branches. A new camera gets one default scene numbered 1, is written to
                // the session, and gets a tile added directly instead of through a full reload.
                if (camera != null)
                {
                    CameraScene scene = new CameraScene
                        ("Scene No.1".T(), 1, null);                                 //set default scene
                    camera.Scenes.Add(scene);
                    Session.AddCamera(camera);                                   //add this camera to the session
                    Session.WriteSession();                                       //write session
                    CameraControl cc = new CameraControl(camera);
                    flowLayoutPanelCameras.Controls.Add(cc);                    //add this camera control to the screen
                    cc.DoubleClicked += Camera_DoubleClicked;                   //if the user double click on this control, then configure it
                    cc.DeleteClicked += Camera_DeleteClicked;                   //if the user click on the delete button, then delete it                    
                }
            }
        }
        /// <summary>
        /// Runs every 1000 ms while the timer is enabled, that is, from Init until OnClosed.
        /// </summary>
        private void timerRefreshMemory_Tick(object sender, EventArgs e)                 //free memory periodically
        {
            MemoryHelper.FreeMemory();
        }
        /// <summary>
        /// Opens the comparison window, or brings it to the front. If Cameras is null, "?.Count ==
        /// 0" is false, so the no-camera message is skipped and the window still opens. The role is
        /// passed only to a newly created window; an existing window is just activated. Exceptions
        /// are shown as a message.
        /// </summary>
        private void ComparsionMode(CMPRole comparisonRole = null)                                    //open comparision window
        {
            if (Session.Content.Cameras?.Count == 0)
            {
                dlgMessageBox.ShowMessage("No cameras".T(), "Please add cameras first".T(), MessageBoxButtons.OK);
                return;
            }                
            try
            {
                if (this.frm == null || frm.IsDisposed || frm.Disposing)
                {
                    this.frm = new QuaviRa.Forms.frmComparison(comparisonRole);
                    frm.EmptyAction(async (f) =>
                    {
                        f.Show();
                        // Waits briefly after Show before Activate so that the new window is
                        // brought to the front once it is displayed.
                        await Task.Delay(100);
                        (f as Form)?.Activate();
                    });
                }
                else
                {
                    frm.EmptyAction((f) =>
                    {
                        (f as Form).Activate();
                    });
                }
            }
            catch (Exception e)
            {
                dlgMessageBox.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// Copies each camera's current capture image onto all of that camera's scenes, then
        /// refreshes the tiles and writes the session. It needs access rights, at least one camera
        /// and a Yes on the confirmation prompt.
        /// </summary>
        private async void toolStripSplitbtnTakePhotos_ButtonClick(object sender, EventArgs e)
        {
            if (!AllowAccess(false))
                return;
            if (Session.Content.Cameras?.Count == 0)
            {
                dlgMessageBox.ShowMessage("No cameras".T(), "Please add cameras first".T(), MessageBoxButtons.OK);
                return;
            }
            var dr = dlgMessageBox.ShowMessage("Change source image".T(), "Are you want to change all the source images to last captured images?".T(), MessageBoxButtons.YesNo);
            if (dr != DialogResult.Yes)
                return;
            // This first pass reads and disposes each capture's Image, and the 500 ms wait comes
            // before the second read that is actually used.
            foreach (var kvp in Session.CamerasVideoCaptures)
            {
                using (var im = kvp.Value?.Image)
                {
                }
            }
            await Task.Delay(500);
            foreach (var kvp in Session.CamerasVideoCaptures)
            {
                using (var im = kvp.Value?.Image)
                {
                    // A camera with no frame keeps its scenes' images.
                    if (im == null) continue;
                    foreach(var scene in kvp.Key.Scenes)
                    {
                        scene.Image = im;
                    }
                }
            }            
            // Tiles show scene images, so each one is refreshed after its scenes change, and the
            // session is persisted afterwards.
            foreach(var c in flowLayoutPanelCameras.Controls)
            {
                if (c is CameraControl cc)
                    cc.RefreshScenes();
            }
            Session.WriteSession();
        }

        /// <summary>
        /// components owns the memory timer, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table has three rows: the menu at 45 px, the camera panel filling the rest, and the
        /// status strip at 30 px. The split button has no drop-down width, so it behaves as a plain
        /// button, and the timer interval is 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelCameras = new System.Windows.Forms.FlowLayoutPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelFilePathText = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFilePath = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatuslblCommand = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitbtnTakePhotos = new System.Windows.Forms.ToolStripSplitButton();
            this.menuButtonsList1 = new CMP.Core.Windows.Controls.MenuButtonsList();
            this.timerRefreshMemory = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelCameras, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.statusStrip1, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.menuButtonsList1, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1024, 738);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // flowLayoutPanelCameras
            // 
            this.flowLayoutPanelCameras.AutoScroll = true;
            this.flowLayoutPanelCameras.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flowLayoutPanelCameras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelCameras.Location = new System.Drawing.Point(0, 45);
            this.flowLayoutPanelCameras.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelCameras.Name = "flowLayoutPanelCameras";
            this.flowLayoutPanelCameras.Size = new System.Drawing.Size(1024, 663);
            this.flowLayoutPanelCameras.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelFilePathText,
            this.toolStripStatusLabelFilePath,
            this.toolStripStatuslblCommand,
            this.toolStripSplitbtnTakePhotos});
            this.statusStrip1.Location = new System.Drawing.Point(0, 708);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1024, 30);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelFilePathText
            // 
            this.toolStripStatusLabelFilePathText.Name = "toolStripStatusLabelFilePathText";
            this.toolStripStatusLabelFilePathText.Size = new System.Drawing.Size(0, 25);
            // 
            // toolStripStatusLabelFilePath
            // 
            this.toolStripStatusLabelFilePath.Name = "toolStripStatusLabelFilePath";
            this.toolStripStatusLabelFilePath.Size = new System.Drawing.Size(0, 25);
            // 
            // toolStripStatuslblCommand
            // 
            this.toolStripStatuslblCommand.Name = "toolStripStatuslblCommand";
            this.toolStripStatuslblCommand.Size = new System.Drawing.Size(0, 25);
            // 
            // toolStripSplitbtnTakePhotos
            // 
            this.toolStripSplitbtnTakePhotos.AutoToolTip = false;
            this.toolStripSplitbtnTakePhotos.DropDownButtonWidth = 0;
            this.toolStripSplitbtnTakePhotos.ForeColor = System.Drawing.Color.Green;
            this.toolStripSplitbtnTakePhotos.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripSplitbtnTakePhotos.Name = "toolStripSplitbtnTakePhotos";
            this.toolStripSplitbtnTakePhotos.Size = new System.Drawing.Size(205, 30);
            this.toolStripSplitbtnTakePhotos.Text = "Define source images for all cameras";
            this.toolStripSplitbtnTakePhotos.ButtonClick += new System.EventHandler(this.toolStripSplitbtnTakePhotos_ButtonClick);
            // 
            // menuButtonsList1
            // 
            this.menuButtonsList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuButtonsList1.Font = new System.Drawing.Font("Arial", 8F);
            this.menuButtonsList1.Location = new System.Drawing.Point(0, 0);
            this.menuButtonsList1.Margin = new System.Windows.Forms.Padding(0);
            this.menuButtonsList1.Name = "menuButtonsList1";
            this.menuButtonsList1.Size = new System.Drawing.Size(1024, 45);
            this.menuButtonsList1.TabIndex = 3;
            // 
            // timerRefreshMemory
            // 
            this.timerRefreshMemory.Interval = 1000;
            this.timerRefreshMemory.Tick += new System.EventHandler(this.timerRefreshMemory_Tick);
            // 
            // frmMainForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "frmMainForm";
            this.Controls.SetChildIndex(this.tableLayoutPanelMain, 0);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
