// Replacement of the SMS gateway client library's Client: the account (login and password hash) and the gateway's address.
using System.Configuration;

namespace SMSApi.Api
{
    /// <summary>
    /// The gateway account that sends the messages. The password is given as its hash (hex MD5),
    /// as the gateway compares it.
    /// </summary>
    public class Client
    {
        /// <summary>
        /// The gateway's base address: the appSettings key "SMSApi.Address" of the program's
        /// config (e.g. http://127.0.0.1:8091/ for the loopback stand-in); there is no default.
        /// </summary>
        public static string Address { get; set; } = ConfigurationManager.AppSettings["SMSApi.Address"];

        internal string Login { get; }
        internal string PasswordHash { get; private set; }

        public Client(string login)
        {
            Login = login;
        }

        public void SetPasswordHash(string passwordHash)
        {
            PasswordHash = passwordHash;
        }
    }
}
