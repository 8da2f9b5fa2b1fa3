using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace LorbeTor.EmailClient
{
    /// <summary>
    /// The account through which the program sends its e-mail: the SMTP server, the login, the
    /// sender's address and an optional blind copy. In test mode every message goes to the test
    /// address instead of its receivers.
    /// </summary>
    public class SMTPConfiguration
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool SSL { get; set; }
        public bool IgnoreSSLErrors { get; set; }
        public string BCCAddress { get; set; }
        public string Sender { get; set; }
        public bool IsTestMode { get; set; }
        public string TestAddress { get; set; }

        /// <summary>
        /// Nothing set up yet: no server, no login and no sender.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(Server) && string.IsNullOrWhiteSpace(Login) && string.IsNullOrWhiteSpace(Sender);
        }

        /// <summary>
        /// One message for each value that keeps mail from going out; none when the account is
        /// usable. A login without a password (and the reverse) counts, the login itself may stay
        /// empty for a server that takes mail without one.
        /// </summary>
        public IEnumerable<string> Validate()
        {
            List<string> errors = new List<string>();

            if (string.IsNullOrWhiteSpace(Server))
                errors.Add("Brak adresu serwera SMTP.");

            if (Port <= 0 || Port > 65535)
                errors.Add("Nieprawidłowy port serwera SMTP.");

            if (string.IsNullOrEmpty(Login) != string.IsNullOrEmpty(Password))
                errors.Add("Podaj zarówno login, jak i hasło.");

            if (!IsAddress(Sender))
                errors.Add("Nieprawidłowy adres nadawcy.");

            if (!string.IsNullOrWhiteSpace(BCCAddress) && !IsAddress(BCCAddress))
                errors.Add("Nieprawidłowy adres kopii (BCC).");

            if (IsTestMode && !IsAddress(TestAddress))
                errors.Add("Nieprawidłowy adres dla trybu testowego.");

            return errors;
        }

        private static bool IsAddress(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return false;

            try
            {
                new MailAddress(address);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
