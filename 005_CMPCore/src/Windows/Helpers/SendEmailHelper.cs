using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// Sends through SmtpClient configured by the program's App.config system.net/mailSettings.
    /// </summary>
    public static class SendEmailHelper
    {
        public static Task SendAsync(string to, string subject, string htmlBody, string cc, List<string> attachmentPaths)
        {
            throw new NotImplementedException();
        }
    }
}
