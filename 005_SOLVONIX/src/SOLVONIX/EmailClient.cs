using System;
using System.Collections.Generic;
using System.Threading;

namespace SOLVONIX
{
    public class EmailClient
    {
        /// <summary>
        /// Shared across all calls in the process, so throttling spans every sender.
        /// </summary>
        static DateTime last = DateTime.MinValue;

        public static void SendMessage(IEnumerable<string> receivers, string body, string subject, IEnumerable<string> attachments)
        {
            if (subject == null)
                subject = Settings.GetString("Application");

            EventLog.Write($"Sending a message to {string.Join(",", receivers)} (subject: {subject})", EventLog.EventType.Information);

            // A value of zero or less disables throttling and leaves last untouched.
            int ms = Settings.GetInt("Email.Throtlling.Seconds") * 1000;

            if (ms > 0)
            {
                if (last != DateTime.MinValue)
                {
                    // Example: with 10 s throttling and 3 s since the last send, the call sleeps 7
                    // s on the caller's thread.
                    TimeSpan jump = DateTime.Now - last;

                    int i = (int)jump.TotalMilliseconds;

                    if (i < ms)
                    {
                        Thread.Sleep(ms - i);
                    }
                }

                // Recorded before sending, so the gap is measured between send attempts, even ones
                // that later fail.
                last = DateTime.Now;
            }

            LorbeTor.EmailClient.SendMessage(GetSMTPConfiguration(), receivers, subject, body, attachments);
        }

        public static LorbeTor.EmailClient.SMTPConfiguration GetSMTPConfiguration()
        {
            return new LorbeTor.EmailClient.SMTPConfiguration()
            {
                Server = Settings.GetString("Email.Account.SMTP.Server"),
                Port = Settings.GetInt("Email.Account.SMTP.Port"),
                Login = Settings.GetString("Email.Account.SMTP.Login"),
                Password = Settings.GetStringMasked("Email.Account.SMTP.Password"),
                SSL = Settings.GetBool("Email.Account.SMTP.SSL"),
                IgnoreSSLErrors = Settings.GetBool("Email.Account.SMTP.IgnoreSSLErrors"),
                BCCAddress = Settings.GetString("Email.Account.SMTP.BCC"),
                Sender = Settings.GetString("Email.Account.SMTP.Sender"),
                IsTestMode = Settings.GetBool("Email.Test.Mode"),
                TestAddress = Settings.GetString("Email.Test.Address")
            };
        }
    }
}
