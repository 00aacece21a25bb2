/*
 * Builds a strip of flat buttons from a list of MenuButton entries. Setting MenuButtons calls
 * DisposeContentOnly on the panel, then adds one button per entry in list order, each 125 px wide
 * and as tall as the strip. Each button's text goes through T, and its click runs the entry's
 * action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Windows.Extensions;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// A row of flat buttons.
    /// </summary>
    public class MenuButtonsList : UserControl
    {
        public class MenuButton
        {
            public MenuButton(string text, Action onClick, Color color, Image image)
            {
                Text = text;
                OnClick = onClick;
                Color = color;
                Image = image;
            }

            public string Text { get; }
            public Action OnClick { get; }
            public Color Color { get; }
            public Image Image { get; }
        }

        private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = new Padding(0) };
        private List<MenuButton> menuButtons = new List<MenuButton>();

        public MenuButtonsList()
        {
            Controls.Add(panelButtons);
        }

        public List<MenuButton> MenuButtons
        {
            get { return menuButtons; }
            set
            {
                // Adding to the list returned by the getter changes no button; only a set rebuilds
                // them.
                menuButtons = value;
                panelButtons.DisposeContentOnly();
                value.ForEach(x =>
                {
                    // Height is read when the button is built, so resizing the strip later leaves
                    // the buttons' height unchanged.
                    var button = new ExtendedButton
                    {
                        Text = x.Text.T(),
                        Image = x.Image,
                        BackColor = x.Color,
                        TextImageRelation = TextImageRelation.ImageBeforeText,
                        Size = new Size(125, Height),
                        Margin = new Padding(0, 0, 1, 0)
                    };
                    button.Click += (s, e) => x.OnClick();
                    panelButtons.Controls.Add(button);
                });
            }
        }
    }
}
