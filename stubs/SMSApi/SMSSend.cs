// Replacement of the SMS gateway client library's send action: posts one message to the gateway and reads its answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;

namespace SMSApi.Api
{
    /// <summary>
    /// One message to one or more numbers (comma-separated). Execute posts it as a form to
    /// {Client.Address}sms.do and returns the gateway's answer, one entry per number with the
    /// points charged; an error answer from the gateway, or no address set, throws.
    /// </summary>
    public class SMSSend
    {
        private readonly Client client;
        private string text;
        private string to;
        private string sender;
        private string partner;

        internal SMSSend(Client client)
        {
            this.client = client;
        }

        public SMSSend SetText(string text)
        {
            this.text = text;
            return this;
        }

        public SMSSend SetTo(string to)
        {
            this.to = to;
            return this;
        }

        public SMSSend SetSender(string sender)
        {
            this.sender = sender;
            return this;
        }

        public SMSSend SetPartner(string partner)
        {
            this.partner = partner;
            return this;
        }

        public Status Execute()
        {
            var fields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("username", client.Login),
                new KeyValuePair<string, string>("password", client.PasswordHash),
                new KeyValuePair<string, string>("to", to),
                new KeyValuePair<string, string>("message", text),
                new KeyValuePair<string, string>("from", sender),
                new KeyValuePair<string, string>("partner_id", partner),
                new KeyValuePair<string, string>("encoding", "utf-8"),
                new KeyValuePair<string, string>("format", "json"),
            };
            string form = string.Join("&", fields.Where(f => f.Value != null).Select(f => f.Key + "=" + Uri.EscapeDataString(f.Value)));

            if (string.IsNullOrEmpty(Client.Address))
            {
                throw new InvalidOperationException("No SMS gateway address: set the appSetting SMSApi.Address.");
            }

            string answer;
            using (var web = new WebClient())
            {
                web.Encoding = Encoding.UTF8;
                web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                answer = web.UploadString(Client.Address.TrimEnd('/') + "/sms.do", form);
            }

            Status status;
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(answer)))
            {
                status = (Status)new DataContractJsonSerializer(typeof(Status)).ReadObject(stream);
            }

            if (status.Error != 0)
            {
                throw new Exception($"SMS gateway error {status.Error}: {status.Message}");
            }

            return status;
        }
    }
}
