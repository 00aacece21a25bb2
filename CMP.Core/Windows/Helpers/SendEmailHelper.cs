using CMP.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading.Tasks;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// Sends through SmtpClient configured by the program's App.config system.net/mailSettings (host, port, from).
    /// A failed send is logged, so the report never brings the comparison down.
    /// </summary>
    public static class SendEmailHelper
    {
        public static async Task SendAsync(string to, string subject, string htmlBody, string cc, List<string> attachmentPaths)
        {
            try
            {
                using (var client = new SmtpClient())
                using (var message = new MailMessage())
                using (message.Attachments)
                {
                    message.To.Add(to);
                    if (!string.IsNullOrEmpty(cc))
                        message.CC.Add(cc);
                    message.Subject = subject;
                    message.Body = htmlBody;
                    message.IsBodyHtml = true;
                    attachmentPaths?.ForEach(x => message.Attachments.Add(new Attachment(x)));
                    await client.SendMailAsync(message);
                }
            }
            catch (Exception ex)
            {
                DebugLogHelper.LogException(ex);
            }
        }
    }
}
