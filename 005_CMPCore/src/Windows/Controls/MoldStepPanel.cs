using System;
using System.Windows.Forms;

namespace CMP.Core.Windows.Controls
{
    public class MoldStepPanel : UserControl
    {
        public MoldStepPanel()
        {
        }

        /// <summary>
        /// Shows the mould step (0 waiting, 1 comparing, 2 passed, 3 rejected) and the five flags.
        /// </summary>
        public void SetStatus(int moldStep, bool robotMode, bool alarm, bool reject, bool standby, bool maintenanceMode)
        {
            throw new NotImplementedException();
        }
    }
}
