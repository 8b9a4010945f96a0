using System.Net;
using System.Net.Mail;

namespace RemoteNotification.Common
{
    /// <summary>
    /// Sends a message as email through the SMTP server of the settings. Nothing is checked ahead: an
    /// unset sender address fails in Send with an ArgumentException (ArgumentNullException when null),
    /// and a refused or failed delivery throws SmtpException; Sender records either in the history.
    /// </summary>
    public class Mailer
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private SMTPSettings smtp;
        private string serviceName;

        public Mailer(SMTPSettings smtp, string serviceName)
        {
            this.smtp = smtp;
            this.serviceName = serviceName;
        }

        public void Send(NotificationMessage message, string address)
        {
            using (MailMessage mail = new MailMessage(new MailAddress(smtp.senderAddress, smtp.senderName), new MailAddress(address)))
            using (SmtpClient client = new SmtpClient(smtp.SMTPHostname, smtp.SMTPPortnumber))
            {
                mail.Subject = message.subject;
                mail.Body = message.body;
                // Util.GenerateHtmlReportBody's report is the one body that starts with markup.
                mail.IsBodyHtml = message.body != null && message.body.StartsWith("<");
                client.EnableSsl = smtp.useSMTPSSL;
                if (smtp.useSMTPAuth)
                {
                    // The settings tab stores the password encrypted with the service name as key.
                    client.Credentials = new NetworkCredential(smtp.SMTPUsername, EncDec.Decrypt(smtp.SMTPPassword, serviceName));
                }
                logger.Debug("sending mail to {0} through {1}:{2}", address, smtp.SMTPHostname, smtp.SMTPPortnumber);
                client.Send(mail);
            }
        }
    }
}
