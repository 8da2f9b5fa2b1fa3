/*
 * Sends e-mail through an external SMTP client, using connection values read from settings. Sends
 * are spaced apart by a configured number of seconds. The static timestamp of the last send is
 * shared by every call in the process.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SOLVONIX
{
    public class EmailClient
    {
        static DateTime last = DateTime.MinValue;

        public static void SendMessage(IEnumerable<string> receivers, string subject, string body, IEnumerable<string> attachments)
        {
            // A null subject falls back to the Application setting.
            if (subject == null)
                subject = Settings.GetString("Application");

            EventLog.Write($"Sending a message to {string.Join(",", receivers)} (subject: {subject})", EventLog.EventType.Information);

            int ms = Settings.GetInt("Email.Throtlling.Seconds") * 1000;

            // A zero or negative setting disables the wait and leaves the timestamp unchanged.
            if (ms > 0)
            {
                if (last != DateTime.MinValue)
                {
                    TimeSpan elapsed = DateTime.Now - last;

                    int i = (int)elapsed.TotalMilliseconds;

                    // With 5 seconds configured and 2000 ms since the last send, the thread sleeps
                    // for 3000 ms. The first send never waits.
                    if (i < ms)
                    {
                        Thread.Sleep(ms - i);
                    }
                }

                // The timestamp is taken after any sleep and before sending, so the spacing is
                // measured between send starts.
                last = DateTime.Now;
            }

            LorbeTor.EmailClient.EmailClient.SendMessage(GetSMTPConfiguration(), receivers, subject, body, attachments);
        }

        public static LorbeTor.EmailClient.SMTPConfiguration GetSMTPConfiguration()
        {
            // A new configuration is built on each send, so changed settings apply to the next
            // message.
            return new LorbeTor.EmailClient.SMTPConfiguration()
            {
                Server = Settings.GetString("email_smtp"),
                Port = Settings.GetInt("email_port"),
                Login = Settings.GetString("email_login"),
                Password = Settings.GetStringMasked("email_password"),
                SSL = Settings.GetBool("email_ssl"),
                IgnoreSSLErrors = Settings.GetBool("email_ignore_ssl_errors"),
                BCCAddress = Settings.GetString("email_adres_bcc"),
                Sender = Settings.GetString("email_adres"),
                IsTestMode = Settings.GetBool("email_testmode"),
                TestAddress = Settings.GetString("email_addr_testmode")
            };
        }
    }
}
