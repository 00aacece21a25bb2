using System.Media;

namespace CMP.Core.Windows.Helpers
{
    public static class SoundPlayerHelper
    {
        public static void PlayPassSound()
        {
            SystemSounds.Asterisk.Play();
        }

        public static void PlayErrorSound()
        {
            SystemSounds.Hand.Play();
        }

        public static void PlayAlarmSound()
        {
            SystemSounds.Exclamation.Play();
        }
    }
}
