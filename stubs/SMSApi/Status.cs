// Replacement of the SMS gateway client library's send response: the gateway's answer, one entry per number.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SMSApi.Api
{
    [DataContract]
    public class Status
    {
        [DataMember(Name = "list")]
        public List<MessageStatus> List { get; set; }

        [DataMember(Name = "error")]
        internal int Error { get; set; }

        [DataMember(Name = "message")]
        internal string Message { get; set; }
    }

    [DataContract]
    public class MessageStatus
    {
        [DataMember(Name = "points")]
        public decimal Points { get; set; }
    }
}
