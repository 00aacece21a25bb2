/*
 * Holds the communication settings: the method (None by default), the TCP port, a delay for each
 * role before it is compared, and the mould GPIO settings. GetDelayBeforeCompareRole reads a delay
 * and gives 0 for a role that has no entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CMP.Core.Windows.Communication.Enums;

namespace CMP.Core.Windows.Communication
{
    public class CommunicationSettings
    {
        public CMPCommunicationMethod CommunicationMethod { get; set; } = CMPCommunicationMethod.None;
        /// <summary>
        /// Listening on 127.0.0.1.
        /// </summary>
        public int TcpPort { get; set; } = 5050;
        /// <summary>
        /// Role number -> delay in ms before comparing it.
        /// </summary>
        public Dictionary<int, int> DelaysBeforeCompareRoles { get; set; } = new Dictionary<int, int>();
        /// <summary>
        /// Lets a property grid expand the GPIO settings into their own editable fields.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public MoldOverGPIOSettings MoldOverGPIOSettings { get; set; } = new MoldOverGPIOSettings();

        /// <summary>
        /// 0 when unset.
        /// </summary>
        public int GetDelayBeforeCompareRole(int roleNumber)
        {
            // Example: with {2: 300}, role 2 gives 300 and role 5 gives 0.
            return DelaysBeforeCompareRoles.TryGetValue(roleNumber, out int delay) ? delay : 0;
        }
    }
}
