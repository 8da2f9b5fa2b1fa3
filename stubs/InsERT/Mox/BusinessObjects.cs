// Stand-in for the ERP SDK's base business-object contract (InsERT.Mox.BusinessObjects).
namespace InsERT.Mox.BusinessObjects
{
    using System;

    public interface IBusinessObject : IDisposable
    {
    }
}
