using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Text;

namespace LorbeTor.EmailClient
{
    /// <summary>
    /// Sends one message through the SMTP account of an SMTPConfiguration, with the framework's
    /// SMTP client.
    /// </summary>
    public class EmailClient
    {
        static readonly object certificateLock = new object();

        /// <summary>
        /// Each attachment is the path of a file sent under its own name. In test mode the message
        /// goes to the test address alone; the blind copy, when set, goes out in both modes.
        /// </summary>
        public static void SendMessage(SMTPConfiguration configuration, IEnumerable<string> receivers, string subject, string body, IEnumerable<string> attachments)
        {
            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(configuration.Sender);

                if (configuration.IsTestMode)
                {
                    message.To.Add(configuration.TestAddress);
                }
                else
                {
                    foreach (string receiver in receivers)
                        message.To.Add(receiver);
                }

                if (!string.IsNullOrWhiteSpace(configuration.BCCAddress))
                    message.Bcc.Add(configuration.BCCAddress);

                // UTF-8 without the byte-order mark, which Mono would otherwise write into the body.
                message.Subject = subject;
                message.SubjectEncoding = new UTF8Encoding(false);
                message.Body = body;
                message.BodyEncoding = new UTF8Encoding(false);

                if (attachments != null)
                {
                    foreach (string path in attachments)
                        message.Attachments.Add(new Attachment(path));
                }

                using (SmtpClient client = new SmtpClient(configuration.Server, configuration.Port))
                {
                    client.EnableSsl = configuration.SSL;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    if (!string.IsNullOrEmpty(configuration.Login))
                        client.Credentials = new NetworkCredential(configuration.Login, configuration.Password);

                    if (!configuration.IgnoreSSLErrors)
                    {
                        client.Send(message);
                        return;
                    }

                    // The framework's SMTP client checks the server's certificate through the
                    // process-wide callback, so it is swapped only for this send.
                    lock (certificateLock)
                    {
                        RemoteCertificateValidationCallback previous = ServicePointManager.ServerCertificateValidationCallback;
                        ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                        try
                        {
                            client.Send(message);
                        }
                        finally
                        {
                            ServicePointManager.ServerCertificateValidationCallback = previous;
                        }
                    }
                }
            }
        }
    }
}
