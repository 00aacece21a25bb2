namespace CMP.Core.Windows.Communication.Interfaces
{
    /// <summary>
    /// What CommunicationManager.Send tells the robot or the moulding machine.
    /// </summary>
    public interface ISendData
    {
    }
}
