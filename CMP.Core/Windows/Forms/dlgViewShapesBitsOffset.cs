/*
 * Lists every shape of the session's cameras and scenes, ordered by shape number, with the byte
 * and bit it occupies in the TCP result. The table is built once in the constructor from
 * Session.Session.Content, so it is not updated while open.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// Each shape of the session with camera, scene, byte and bit of the TCP result: shape number k is bit (k - 1) % 8
    /// of byte (k - 1) / 8.
    /// </summary>
    public class dlgViewShapesBitsOffset : dlgBase
    {
        public dlgViewShapesBitsOffset()
        {
            var listViewShapes = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            foreach (var column in new[] { "Shape", "Camera", "Scene", "Byte", "Bit" })
                listViewShapes.Columns.Add(column, column.Length > 4 ? 130 : 55);
            // Numbers count from 1: shape 1 is byte 0 bit 0, shape 8 is byte 0 bit 7, shape 10 is
            // byte 1 bit 1.
            listViewShapes.Items.AddRange((from camera in Session.Session.Content.Cameras
                                           from scene in camera.Scenes
                                           from shape in scene.Shapes
                                           orderby shape.Number
                                           select new ListViewItem(new[]
                                           {
                                               shape.ToString(), camera.ToString(), scene.ToString(),
                                               ((shape.Number - 1) / 8).ToString(), ((shape.Number - 1) % 8).ToString()
                                           })).ToArray());
            Text = "Shapes Byte/Bit Offset";
            ClientSize = new Size(520, 400);
            Controls.Add(listViewShapes);
            TranslateForm();
        }
    }
}
