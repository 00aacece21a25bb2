using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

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

        public MenuButtonsList()
        {
        }

        public List<MenuButton> MenuButtons
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
    }
}
