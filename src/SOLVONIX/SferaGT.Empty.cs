using InsERT;
using Broker.BrokerTypes;
using System.Transactions;
using System.Data.SqlClient;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
    }
}
