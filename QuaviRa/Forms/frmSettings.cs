/*
 * Edits copies of the general, communication and email settings in property grids, and a copy of
 * the session's comparison roles on a Roles tab, and puts them all back only on Save. Init copies
 * each object by a JSON round trip, so nothing live changes until btnSave_Click, and closing
 * without Save drops every edit. On the Roles tab, role is the object whose values the controls
 * show. StoreRole writes the controls into it and ShowRole fills them from another, and every
 * change of selection, add or save runs StoreRole first so edits are kept. Scenes are matched to
 * checklist items by index through the scenes list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Communication;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Models;
using CMP.Core.Windows.Session;

namespace QuaviRa.Forms
{
    /// <summary>
    /// The general, communication and email settings and the comparison roles. The grids edit copies of the settings and
    /// roles; Save puts them in place, stores the settings, writes the session and closes.
    /// </summary>
    public class frmSettings : CMP.Core.Windows.Forms.frmBase
    {
        /// <summary>
        /// These three are the copies made in Init; the grids edit them, and Save makes them the
        /// live settings.
        /// </summary>
        private GeneralSettings generalSettings;
        private CommunicationSettings communicationSettings;
        private CMPEmailSettings emailSettings;
        /// <summary>
        /// These are the passwords as loaded, kept so Save can tell whether the grid value was
        /// retyped and needs hashing.
        /// </summary>
        private string adminPassword;
        private string standbyPassword;
        /// <summary>
        /// A copy of the session's roles; the list box holds these objects, and Save merges them
        /// back into the session by ID.
        /// </summary>
        private List<CMPRole> roles;
        /// <summary>
        /// The session's scenes, in the order of checkedListBoxScenes.
        /// </summary>
        private readonly List<CameraScene> scenes = new List<CameraScene>();
        /// <summary>
        /// The role shown on the right of the Roles tab.
        /// </summary>
        private CMPRole role;

        private TableLayoutPanel tableLayoutPanel1;
        private TabControl tabControl1;
        private TabPage tabPageGeneral;
        private TabPage tabPageCommunication;
        private TabPage tabPageEmail;
        private TabPage tabPageRoles;
        private PropertyGrid propertyGridGeneral;
        private PropertyGrid propertyGridCommunication;
        private PropertyGrid propertyGridEmail;
        private TableLayoutPanel tableLayoutPanelRoles;
        private ListBox listBoxRoles;
        private FlowLayoutPanel flowLayoutPanelRoleButtons;
        private ExtendedButton btnAddRole;
        private ExtendedButton btnRemoveRole;
        private Label lblRoleName;
        private TextBox txtRoleName;
        private Label lblRoleNumber;
        private NumericUpDown numRoleNumber;
        private Label lblScenes;
        private CheckedListBox checkedListBoxScenes;
        private Label lblConverters;
        private DataGridView dataGridViewConverters;
        private DataGridViewTextBoxColumn colShapeNumber;
        private DataGridViewComboBoxColumn colRedirectShapeResult;
        private DataGridViewTextBoxColumn colExpression;
        private ExtendedButton btnSave;

        /// <summary>
        /// Init fills controls that InitializeComponent creates, so it has to run after it.
        /// </summary>
        public frmSettings()
        {
            InitializeComponent();
            TranslateForm();
            Init();
            NeedPassword = true;
        }

        private void Init()
        {
            // ToJson followed by FromJson gives a separate object, so grid edits reach the live
            // settings only through btnSave_Click.
            propertyGridGeneral.SelectedObject = generalSettings = GeneralSettingsHelper.Settings.ToJson().FromJson<GeneralSettings>();
            propertyGridCommunication.SelectedObject = communicationSettings = CommunicationManager.Settings.ToJson().FromJson<CommunicationSettings>();
            // A missing stored value yields the default's JSON, and a value that parses to null
            // falls back to new settings, so emailSettings is never null.
            propertyGridEmail.SelectedObject = emailSettings = AppSettingsHelper.Get(SettingOption.CMP_EMAIL_SETTING,
                new CMPEmailSettings().ToJson()).FromJson<CMPEmailSettings>() ?? new CMPEmailSettings();
            adminPassword = generalSettings.AdminPassword;
            standbyPassword = communicationSettings.MoldOverGPIOSettings.StandbyModePsw;

            // Items are added in camera then scene order, the same order as scenes, so checklist
            // index i always stands for scenes[i].
            Session.Content.Cameras.ForEach(c => c.Scenes.ForEach(s =>
            {
                scenes.Add(s);
                checkedListBoxScenes.Items.Add(c + " / " + s);
            }));
            // The combo column offers the enum names, which is why ShowRole writes
            // RedirectShapeResult.ToString() and StoreRole parses the cell text back.
            colRedirectShapeResult.Items.AddRange(Enum.GetNames(typeof(RedirectShapeResult)));
            // The roles are copied like the settings; Save matches them back to the session's
            // roles by ID.
            roles = Session.Content.ComparisonRoles.ToJson().FromJson<List<CMPRole>>();
            // Shows the first role, or with no roles an empty, disabled editor.
            LoadRoles(roles.FirstOrDefault());
        }

        /// <summary>
        /// Clearing role first makes StoreRole a no-op while the list is refilled, so a caller that
        /// wants the shown role's edits kept calls StoreRole before this, as btnAddRole_Click does.
        /// </summary>
        private void LoadRoles(CMPRole selected)
        {
            role = null;
            listBoxRoles.Items.Clear();
            roles.ForEach(x => listBoxRoles.Items.Add(x));
            listBoxRoles.SelectedItem = selected;
            ShowRole(selected);
        }

        /// <summary>
        /// The editors are enabled only when a role is given; null clears and disables them.
        /// </summary>
        private void ShowRole(CMPRole r)
        {
            role = r;
            txtRoleName.Enabled = numRoleNumber.Enabled = checkedListBoxScenes.Enabled = dataGridViewConverters.Enabled =
                btnRemoveRole.Enabled = r != null;
            txtRoleName.Text = r?.Name ?? "";
            // numRoleNumber has Minimum 1 and setting Value below it throws, so a stored Number of
            // 0 or less shows as 1 and is saved as 1 by the next StoreRole.
            numRoleNumber.Value = Math.Max(1, r?.Number ?? 1);
            for (int i = 0; i < scenes.Count; i++)
                checkedListBoxScenes.SetItemChecked(i, r?.ScenesIdsToCompare.Contains(scenes[i].ID) == true);
            dataGridViewConverters.Rows.Clear();
            // Each converter shows the number of the shape whose ID it holds; an ID that no shape
            // has leaves the number cell empty, and StoreRole then drops that row.
            r?.ShapeResultConverters.ForEach(x => dataGridViewConverters.Rows.Add(
                Shapes().FirstOrDefault(s => s.ID == x.ShapeID)?.Number, x.RedirectShapeResult.ToString(), x.Expression?.Text));
        }

        /// <summary>
        /// Writes the Roles tab back to the shown role. A converter row whose shape number names no shape is dropped.
        /// </summary>
        private void StoreRole()
        {
            // There is no shown role after LoadRoles has cleared it or when the list is empty.
            if (role == null)
                return;
            role.Name = txtRoleName.Text;
            role.Number = (int)numRoleNumber.Value;
            // CheckedIndices are checklist positions, turned into scene IDs through scenes, which
            // is in the same order.
            role.ScenesIdsToCompare = checkedListBoxScenes.CheckedIndices.Cast<int>().Select(i => scenes[i].ID).ToList();
            // The list is rebuilt from the grid rows, so a deleted row removes its converter.
            role.ShapeResultConverters = new List<ShapeResultConverter>();
            foreach (DataGridViewRow row in dataGridViewConverters.Rows)
            {
                // The grid's trailing new row is skipped, and so is any row whose first cell is
                // not an integer.
                if (row.IsNewRow || !int.TryParse(row.Cells[0].Value?.ToString(), out int number))
                    continue;
                // Shape numbers are looked up over every camera and scene; if two shapes share a
                // number, the first in camera and scene order wins.
                var shape = Shapes().FirstOrDefault(s => s.Number == number);
                if (shape == null)
                    continue;
                // A blank or unknown name leaves redirect at the enum's default value, because the
                // TryParse result is ignored.
                Enum.TryParse(row.Cells[1].Value?.ToString(), out RedirectShapeResult redirect);
                role.ShapeResultConverters.Add(new ShapeResultConverter()
                {
                    ShapeID = shape.ID,
                    RedirectShapeResult = redirect,
                    Expression = new ShapeResultExpression() { Text = row.Cells[2].Value?.ToString() ?? "" }
                });
            }
        }

        /// <summary>
        /// Every shape of every scene of every camera in the session, enumerated afresh on each
        /// call.
        /// </summary>
        private static IEnumerable<CMP.Core.Interfaces.IShape> Shapes()
        {
            return Session.Content.Cameras.SelectMany(c => c.Scenes).SelectMany(s => s.Shapes);
        }

        private void listBoxRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This guard also catches the null-to-null case raised when LoadRoles clears the list
            // while role is null, so ShowRole(null) is not run in the middle of a reload.
            if (listBoxRoles.SelectedItem == role)
                return;
            // The outgoing role's edits are written before the controls are refilled from the new
            // one.
            StoreRole();
            ShowRole(listBoxRoles.SelectedItem as CMPRole);
        }

        private void btnAddRole_Click(object sender, EventArgs e)
        {
            StoreRole();
            // The new number is one past the highest: roles 1 and 4 give 5, and with no roles
            // DefaultIfEmpty(0) gives 1.
            var r = new CMPRole() { Name = "Role".T(), Number = roles.Select(x => x.Number).DefaultIfEmpty(0).Max() + 1 };
            roles.Add(r);
            LoadRoles(r);
        }

        private void btnRemoveRole_Click(object sender, EventArgs e)
        {
            // The button is enabled only while a role is shown; unsaved edits go with the removed
            // role, and the first remaining role is shown.
            roles.Remove(role);
            LoadRoles(roles.FirstOrDefault());
        }

        /// <summary>
        /// A password typed in a grid (admin, standby) is stored as its MD5; an emptied admin password means none, an emptied
        /// standby password is the empty one.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // This writes the shown role's edits into roles before they are merged into the
            // session.
            StoreRole();
            // An unchanged value is the one loaded and is left as it is instead of being hashed
            // again; an empty one is kept empty.
            if (generalSettings.AdminPassword != adminPassword && !string.IsNullOrEmpty(generalSettings.AdminPassword))
                generalSettings.AdminPassword = generalSettings.AdminPassword.MD5();
            var gpioSettings = communicationSettings.MoldOverGPIOSettings;
            if (gpioSettings.StandbyModePsw != standbyPassword)
                gpioSettings.StandbyModePsw = gpioSettings.StandbyModePsw.MD5();
            // The live settings objects are replaced by the edited copies before they are
            // persisted below.
            GeneralSettingsHelper.Settings = generalSettings;
            CommunicationManager.Settings = communicationSettings;
            // a role that was there before keeps its object (role buttons and ComparisonHelper hold it) and its ComparisonCount
            Session.Content.ComparisonRoles = roles.Select(x =>
            {
                var r = Session.Content.ComparisonRoles.FirstOrDefault(o => o.ID == x.ID) ?? x;
                r.Name = x.Name;
                r.Number = x.Number;
                r.ScenesIdsToCompare = x.ScenesIdsToCompare;
                r.ShapeResultConverters = x.ShapeResultConverters;
                return r;
            }).ToList();
            // Each settings object is stored as JSON under its option; CMP_EMAIL_SETTING is the
            // key Init reads the email settings from.
            AppSettingsHelper.Set(SettingOption.CMP_GENERAL_SETTINGS, generalSettings.ToJson());
            AppSettingsHelper.Set(SettingOption.CMP_COMMUNICATION_SETTINGS, communicationSettings.ToJson());
            AppSettingsHelper.Set(SettingOption.CMP_EMAIL_SETTING, emailSettings.ToJson());
            // The roles live in the session content, so writing the session stores them.
            Session.WriteSession();
            Close();
        }

        /// <summary>
        /// Builds a tab control over a Save button. The Roles tab has three columns: the role list
        /// spanning four rows, with Add and Remove below it, then the labels, then the name,
        /// number, scene checklist and converter grid. numRoleNumber accepts 1 to 9999.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            tabControl1 = new TabControl();
            tabPageGeneral = new TabPage();
            tabPageCommunication = new TabPage();
            tabPageEmail = new TabPage();
            tabPageRoles = new TabPage();
            propertyGridGeneral = new PropertyGrid();
            propertyGridCommunication = new PropertyGrid();
            propertyGridEmail = new PropertyGrid();
            tableLayoutPanelRoles = new TableLayoutPanel();
            listBoxRoles = new ListBox();
            flowLayoutPanelRoleButtons = new FlowLayoutPanel();
            btnAddRole = new ExtendedButton();
            btnRemoveRole = new ExtendedButton();
            lblRoleName = new Label();
            txtRoleName = new TextBox();
            lblRoleNumber = new Label();
            numRoleNumber = new NumericUpDown();
            lblScenes = new Label();
            checkedListBoxScenes = new CheckedListBox();
            lblConverters = new Label();
            dataGridViewConverters = new DataGridView();
            colShapeNumber = new DataGridViewTextBoxColumn();
            colRedirectShapeResult = new DataGridViewComboBoxColumn();
            colExpression = new DataGridViewTextBoxColumn();
            btnSave = new ExtendedButton();
            SuspendLayout();
            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.Controls.Add(tabControl1, 0, 0);
            tableLayoutPanel1.Controls.Add(btnSave, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 30);
            // tabControl1
            tabControl1.Controls.Add(tabPageGeneral);
            tabControl1.Controls.Add(tabPageCommunication);
            tabControl1.Controls.Add(tabPageEmail);
            tabControl1.Controls.Add(tabPageRoles);
            tabControl1.Dock = DockStyle.Fill;
            tabPageGeneral.Controls.Add(propertyGridGeneral);
            tabPageGeneral.Text = "General";
            tabPageCommunication.Controls.Add(propertyGridCommunication);
            tabPageCommunication.Text = "Communication";
            tabPageEmail.Controls.Add(propertyGridEmail);
            tabPageEmail.Text = "Email";
            tabPageRoles.Controls.Add(tableLayoutPanelRoles);
            tabPageRoles.Text = "Roles";
            propertyGridGeneral.Dock = propertyGridCommunication.Dock = propertyGridEmail.Dock = DockStyle.Fill;
            // tableLayoutPanelRoles
            tableLayoutPanelRoles.ColumnCount = 3;
            tableLayoutPanelRoles.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220F));
            tableLayoutPanelRoles.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanelRoles.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelRoles.RowCount = 5;
            tableLayoutPanelRoles.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelRoles.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelRoles.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelRoles.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelRoles.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanelRoles.Controls.Add(listBoxRoles, 0, 0);
            tableLayoutPanelRoles.Controls.Add(flowLayoutPanelRoleButtons, 0, 4);
            tableLayoutPanelRoles.Controls.Add(lblRoleName, 1, 0);
            tableLayoutPanelRoles.Controls.Add(txtRoleName, 2, 0);
            tableLayoutPanelRoles.Controls.Add(lblRoleNumber, 1, 1);
            tableLayoutPanelRoles.Controls.Add(numRoleNumber, 2, 1);
            tableLayoutPanelRoles.Controls.Add(lblScenes, 1, 2);
            tableLayoutPanelRoles.Controls.Add(checkedListBoxScenes, 2, 2);
            tableLayoutPanelRoles.Controls.Add(lblConverters, 1, 3);
            tableLayoutPanelRoles.Controls.Add(dataGridViewConverters, 2, 3);
            tableLayoutPanelRoles.SetRowSpan(listBoxRoles, 4);
            tableLayoutPanelRoles.Dock = DockStyle.Fill;
            // listBoxRoles
            listBoxRoles.Dock = DockStyle.Fill;
            listBoxRoles.SelectedIndexChanged += listBoxRoles_SelectedIndexChanged;
            // flowLayoutPanelRoleButtons
            flowLayoutPanelRoleButtons.Controls.Add(btnAddRole);
            flowLayoutPanelRoleButtons.Controls.Add(btnRemoveRole);
            flowLayoutPanelRoleButtons.Dock = DockStyle.Fill;
            btnAddRole.Text = "Add";
            btnAddRole.Click += btnAddRole_Click;
            btnRemoveRole.Text = "Remove";
            btnRemoveRole.Click += btnRemoveRole_Click;
            // role name, number, scenes and converters
            lblRoleName.Text = "Name";
            lblRoleNumber.Text = "Number";
            lblScenes.Text = "Scenes";
            lblConverters.Text = "Converters";
            lblRoleName.TextAlign = lblRoleNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblRoleName.Dock = lblRoleNumber.Dock = lblScenes.Dock = lblConverters.Dock = DockStyle.Fill;
            txtRoleName.Dock = DockStyle.Fill;
            numRoleNumber.Minimum = 1;
            numRoleNumber.Maximum = 9999;
            checkedListBoxScenes.CheckOnClick = true;
            checkedListBoxScenes.Dock = DockStyle.Fill;
            // dataGridViewConverters
            colShapeNumber.HeaderText = "Shape number";
            colRedirectShapeResult.HeaderText = "Redirect shape result";
            colExpression.HeaderText = "Expression";
            colExpression.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewConverters.Columns.AddRange(new DataGridViewColumn[] { colShapeNumber, colRedirectShapeResult, colExpression });
            dataGridViewConverters.BackgroundColor = System.Drawing.Color.White;
            dataGridViewConverters.Dock = DockStyle.Fill;
            // btnSave
            btnSave.Dock = DockStyle.Fill;
            btnSave.Text = "Save";
            btnSave.Click += btnSave_Click;
            // frmSettings
            ClientSize = new System.Drawing.Size(800, 600);
            Controls.Add(tableLayoutPanel1);
            Name = "frmSettings";
            Text = "Settings";
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            ResumeLayout(false);
        }
    }
}
