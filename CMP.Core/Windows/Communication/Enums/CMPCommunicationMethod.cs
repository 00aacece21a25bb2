/*
 * The communication method a CommunicationSettings selects; None is its default.
 */
namespace CMP.Core.Windows.Communication.Enums
{
    public enum CMPCommunicationMethod
    {
        None,
        TCP,
        GPIO
    }
}
