/*
 * The kinds of event a CommunicationEventArgs names in its Type property.
 */
namespace CMP.Core.Windows.Communication.Enums
{
    public enum CommunicationEventType
    {
        OpenFile,
        Compare,
        StartProcess,
        TrainProcess,
        ExitProgram,
        GPIOStateChanged,
        Status
    }
}
