/*
 * Shows one byte as eight captioned lamps in a 4×2 grid, with the panel's Text as a title. Bit i
 * sits at column i % 4, row i / 4, so bits 0-3 form the top row. Setting Value or either colour
 * repaints every lamp. A click raises BitClicked with the lamp's index and current state but
 * leaves Value alone, so the handler decides whether to change it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// 8 bit lamps labelled BitText0-7 showing Value; a click raises BitClicked.
    /// </summary>
    public class GPIOPortPanel : UserControl
    {
        private readonly Label labelTitle = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label[] bits = new Label[8];
        private byte value;
        private Color offStateColor = Color.LightGray;
        private Color onStateColor = Color.White;

        public GPIOPortPanel()
        {
            var tableBits = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 2 };
            for (int i = 0; i < 4; i++)
                tableBits.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            for (int i = 0; i < 2; i++)
                tableBits.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            for (int i = 0; i < 8; i++)
            {
                // Copied on each pass because all the lambdas of a for loop share i; without the
                // copy every lamp would report bit 8.
                int index = i;
                bits[i] = new Label { Dock = DockStyle.Fill, Margin = new Padding(1), BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter, Text = "Bit " + i };
                // The state is read at click time. Example: with value 0x05 and bit 2, (5 >> 2) &
                // 1 is 1, so the state is On.
                bits[i].Click += (s, e) => BitClicked?.Invoke(this, new BitEventArgs
                {
                    BitIndex = index,
                    CurrentBitState = (this.value >> index & 1) == 1 ? GPIOBitPanelState.On : GPIOBitPanelState.Off
                });
                tableBits.Controls.Add(bits[i], i % 4, i / 4);
            }
            // tableBits comes first, so the Fill table takes what the Top title leaves.
            Controls.AddRange(new Control[] { tableBits, labelTitle });
            // Paints the starting all-off state, since value starts at 0.
            ShowValue();
        }

        public event EventHandler<BitEventArgs> BitClicked;

        /// <summary>
        /// Write-only lamp captions; each one replaces the default "Bit n".
        /// </summary>
        public string BitText0 { set { bits[0].Text = value; } }
        public string BitText1 { set { bits[1].Text = value; } }
        public string BitText2 { set { bits[2].Text = value; } }
        public string BitText3 { set { bits[3].Text = value; } }
        public string BitText4 { set { bits[4].Text = value; } }
        public string BitText5 { set { bits[5].Text = value; } }
        public string BitText6 { set { bits[6].Text = value; } }
        public string BitText7 { set { bits[7].Text = value; } }

        public byte Value
        {
            get { return value; }
            set { this.value = value; ShowValue(); }
        }

        public Color OffStateColor
        {
            get { return offStateColor; }
            set { offStateColor = value; ShowValue(); }
        }

        public Color OnStateColor
        {
            get { return onStateColor; }
            set { onStateColor = value; ShowValue(); }
        }

        private void ShowValue()
        {
            // Example: value 0x81 lights bits 0 and 7 and leaves the rest in the off colour.
            for (int i = 0; i < 8; i++)
                bits[i].BackColor = (value >> i & 1) == 1 ? onStateColor : offStateColor;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            labelTitle.Text = Text;
        }
    }
}
