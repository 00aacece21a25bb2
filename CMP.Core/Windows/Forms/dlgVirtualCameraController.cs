/*
 * A small window that drives an ICameraCapture: Previous and Next step one frame back or forward,
 * and one button toggles between pausing and playing. It opens at a screen point given by the
 * caller.
 */
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Interfaces;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// Play/Pause, Previous and Next for a capture, shown at a screen point.
    /// </summary>
    public class dlgVirtualCameraController : dlgBase
    {
        private readonly ICameraCapture capture;
        private ExtendedButton buttonPlay;
        /// <summary>
        /// Starts true to match the button's initial "Pause" text; each click calls the opposite of
        /// the current state and flips it.
        /// </summary>
        private bool playing = true;

        public dlgVirtualCameraController(ICameraCapture capture, Point screenLocation)
        {
            this.capture = capture;
            InitializeComponent();
            TranslateForm();
            // Set after the base constructor's CenterParent, so the Location below is used instead
            // of centring.
            StartPosition = FormStartPosition.Manual;
            Location = screenLocation;
        }

        private void buttonPlay_Click(object sender, System.EventArgs e)
        {
            if (playing)
                capture.Pause();
            else
                capture.Play();
            playing = !playing;
            buttonPlay.Text = (playing ? "Pause" : "Play").T();
        }

        private void InitializeComponent()
        {
            var buttonPrevious = new ExtendedButton { Text = "Previous", Location = new Point(6, 38), Size = new Size(76, 30) };
            buttonPlay = new ExtendedButton { Text = "Pause", Location = new Point(86, 38), Size = new Size(76, 30) };
            var buttonNext = new ExtendedButton { Text = "Next", Location = new Point(166, 38), Size = new Size(76, 30) };
            Text = "Video";
            ClientSize = new Size(248, 74);
            Controls.AddRange(new Control[] { buttonPrevious, buttonPlay, buttonNext });
            buttonPrevious.Click += (s, e) => capture.Step(-1);
            buttonNext.Click += (s, e) => capture.Step(1);
            buttonPlay.Click += buttonPlay_Click;
        }
    }
}
