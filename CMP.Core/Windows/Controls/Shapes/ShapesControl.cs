using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CMP.Core.Interfaces;
using CMP.Core.Models;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Models.Shape;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;

namespace CMP.Core.Windows.Controls.Shapes
{
    /// <summary>
    /// A combo of the scene's shapes, delete and lock buttons and a PropertyGrid for the selected shape and its settings.
    /// Points are in original-image pixels.
    /// </summary>
    public class ShapesControl : UserControl
    {
        private CameraScene scene;
        private ComboBox comboBoxShapes;
        private ExtendedButton buttonLock;
        private ExtendedButton buttonDelete;
        private PropertyGrid propertyGrid;

        static ShapesControl()
        {
            // The grid opens a shape's settings in place: ComparisonSettings > Setting n > Threshold, AutoContrast, ...
            TypeDescriptor.AddAttributes(typeof(ShapeComparisonSettings), new TypeConverterAttribute(typeof(SettingsConverter)));
            TypeDescriptor.AddAttributes(typeof(CMPSetting), new TypeConverterAttribute(typeof(GridConverter)));
        }

        public ShapesControl()
        {
            InitializeComponent();
        }

        public event EventHandler DataChanged;
        public event EventHandler ComboBoxSelectedShapeChanged;

        public CameraScene Scene
        {
            get { return scene; }
            set
            {
                scene = value;
                BindData(-1);
            }
        }

        public IShape SelectedShape => comboBoxShapes.SelectedItem as IShape;

        /// <summary>
        /// Rebinds the scene's shapes and selects the one numbered shapeNumber (none when no shape has it).
        /// </summary>
        public void BindData(int shapeNumber)
        {
            comboBoxShapes.Items.Clear();
            if (scene == null)
                return;
            comboBoxShapes.Items.AddRange(scene.Shapes.ToArray<object>());
            comboBoxShapes.SelectedItem = scene.Shapes.FirstOrDefault(x => x.Number == shapeNumber);
        }

        /// <summary>
        /// A polygon gains a vertex per point; a rectangle or circle has two points, and while it is drawn by a drag
        /// each new point replaces the second.
        /// </summary>
        public void ProcessAddUIPoint(CPoint p)
        {
            var point = new CPoint { X = p.X, Y = p.Y };
            if (!(SelectedShape is Polygon) && SelectedShape.Points.Count == 2)
                SelectedShape.Points[1] = point;
            else
                SelectedShape.Points.Add(point);
            OnDataChanged();
        }

        /// <summary>
        /// Selects the last shape that contains p; the selected shape keeps the selection while p is on it, and a point on
        /// no shape changes nothing.
        /// </summary>
        public void ProcessSelectShape(CPoint p)
        {
            if (SelectedShape?.Contains(p) == true)
                return;
            var shape = scene?.Shapes.LastOrDefault(x => x.Contains(p));
            if (shape != null)
                comboBoxShapes.SelectedItem = shape;
        }

        /// <summary>
        /// Ends the drawing of the selected shape once it has its points.
        /// </summary>
        public void ProcessLockPoints()
        {
            if (SelectedShape.IsEmpty)
                return;
            SelectedShape.PointsLocked = true;
            ShowSelectedShape();
            OnDataChanged();
        }

        public void ProcessMoveShape(int dx, int dy)
        {
            SelectedShape.Points.ForEach(p =>
            {
                p.X += dx;
                p.Y += dy;
            });
            OnDataChanged();
        }

        public void ProcessChangeShapeWidth(int oldX, int newX)
        {
            var bounds = SelectedShape.Bounds;
            Stretch(bounds.Left, bounds.Right, newX - oldX, oldX, p => p.X, (p, v) => p.X = v);
        }

        public void ProcessChangeShapeHeight(int oldY, int newY)
        {
            var bounds = SelectedShape.Bounds;
            Stretch(bounds.Top, bounds.Bottom, newY - oldY, oldY, p => p.Y, (p, v) => p.Y = v);
        }

        /// <summary>
        /// Moves the edge of [low, high] nearer to from by delta and scales the points between it and the other edge.
        /// </summary>
        private void Stretch(int low, int high, int delta, int from, Func<CPoint, int> get, Action<CPoint, int> set)
        {
            bool moveHigh = Math.Abs(from - high) <= Math.Abs(from - low);
            int anchor = moveHigh ? low : high;
            int edge = moveHigh ? high : low;
            if (edge == anchor)
                return;
            double factor = (double)(edge + delta - anchor) / (edge - anchor);
            SelectedShape.Points.ForEach(p => set(p, anchor + (int)Math.Round((get(p) - anchor) * factor)));
            OnDataChanged();
        }

        private void OnDataChanged()
        {
            propertyGrid.Refresh();
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ShowSelectedShape()
        {
            propertyGrid.SelectedObject = SelectedShape;
            propertyGrid.ExpandAllGridItems();
        }

        private void buttonLock_Click(object sender, EventArgs e)
        {
            if (SelectedShape != null)
                ProcessLockPoints();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (SelectedShape == null)
                return;
            scene.Shapes.Remove(SelectedShape);
            BindData(-1);
            OnDataChanged();
        }

        private void InitializeComponent()
        {
            comboBoxShapes = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            buttonLock = new ExtendedButton { Dock = DockStyle.Right, Width = 70, Text = "Lock" };
            buttonDelete = new ExtendedButton { Dock = DockStyle.Right, Width = 70, Text = "Delete", BackColor = ColorHelper.FlatRed };
            propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
            var panelTop = new Panel { Dock = DockStyle.Top, Height = 26 };
            panelTop.Controls.AddRange(new Control[] { comboBoxShapes, buttonLock, buttonDelete });
            Controls.AddRange(new Control[] { propertyGrid, panelTop });
            comboBoxShapes.SelectedIndexChanged += (s, e) => ShowSelectedShape();
            comboBoxShapes.SelectionChangeCommitted += (s, e) => ComboBoxSelectedShapeChanged?.Invoke(this, EventArgs.Empty);
            buttonLock.Click += buttonLock_Click;
            buttonDelete.Click += buttonDelete_Click;
            // A name or number edit is shown in the combo again.
            propertyGrid.PropertyValueChanged += (s, e) =>
            {
                BindData(SelectedShape.Number);
                DataChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// Opens an object in place in the grid. Without a context (Newtonsoft asks so) it converts to nothing, or the
        /// session JSON would hold the object's text instead of the object.
        /// </summary>
        private class GridConverter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return context != null && base.CanConvertTo(context, destinationType);
            }
        }

        /// <summary>
        /// Shows ShapeComparisonSettings in the grid as "Setting 1", "Setting 2", ..., each opened in place.
        /// </summary>
        private class SettingsConverter : GridConverter
        {
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is ShapeComparisonSettings settings)
                    return settings.Settings.Count + " " + "settings".T();
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                var settings = ((ShapeComparisonSettings)value).Settings;
                return new PropertyDescriptorCollection(settings.Select((x, i) => (PropertyDescriptor)new SettingDescriptor(i)).ToArray());
            }
        }

        private class SettingDescriptor : PropertyDescriptor
        {
            private readonly int index;

            public SettingDescriptor(int index) : base("Setting " + (index + 1), null)
            {
                this.index = index;
            }

            public override Type ComponentType => typeof(ShapeComparisonSettings);
            public override bool IsReadOnly => true;
            public override Type PropertyType => typeof(CMPSetting);
            public override object GetValue(object component) => ((ShapeComparisonSettings)component).Settings[index];
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
