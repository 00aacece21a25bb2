/*
 * Shows the mould's state on one coloured label: the step name, then the names of the flags that
 * are set, joined by " | " and each passed through T.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;

namespace CMP.Core.Windows.Controls
{
    public class MoldStepPanel : UserControl
    {
        private static readonly string[] steps = { "Waiting", "Comparing", "Passed", "Rejected" };
        private readonly Label labelStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White, BackColor = Color.Gray };

        public MoldStepPanel()
        {
            Controls.Add(labelStatus);
        }

        /// <summary>
        /// Shows the mould step (0 waiting, 1 comparing, 2 passed, 3 rejected) in its colour and the flags that are set.
        /// </summary>
        public void SetStatus(int moldStep, bool robotMode, bool alarm, bool reject, bool standby, bool maintenanceMode)
        {
            var flags = new[] { robotMode ? "Robot mode" : null, alarm ? "Alarm" : null, reject ? "Reject" : null, standby ? "Standby" : null, maintenanceMode ? "Maintenance" : null };
            // Steps outside 0-3 show as their number; for example, 7 shows "7".
            var step = moldStep >= 0 && moldStep < steps.Length ? steps[moldStep] : moldStep.ToString();
            // Example: step 3 with alarm and standby gives "Rejected | Alarm | Standby" before
            // translation.
            labelStatus.Text = string.Join(" | ", new[] { step }.Concat(flags.Where(x => x != null)).Select(x => x.T()));
            // Comparing is orange, passed green, rejected red; waiting and unknown steps stay
            // gray.
            labelStatus.BackColor = moldStep == 1 ? ColorHelper.FlatOrange : moldStep == 2 ? ColorHelper.FlatGreen : moldStep == 3 ? ColorHelper.FlatRed : Color.Gray;
        }
    }
}
