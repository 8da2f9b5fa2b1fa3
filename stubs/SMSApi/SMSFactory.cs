// Replacement of the SMS gateway client library's SMSFactory: makes the actions of one account.
namespace SMSApi.Api
{
    public class SMSFactory
    {
        private readonly Client client;

        public SMSFactory(Client client)
        {
            this.client = client;
        }

        public SMSSend ActionSend()
        {
            return new SMSSend(client);
        }
    }
}
