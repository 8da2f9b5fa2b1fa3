// Stand-in for the ERP SDK's lock exception (InsERT.Mox.Locking), raised when another user holds a resource.
namespace InsERT.Mox.Locking
{
    using System;

    public class AppLockNotAcquiredException : Exception
    {
        internal AppLockNotAcquiredException(string resourceId, int owningUserId, string owningWorkstationName)
            : base("Zasób " + resourceId + " jest zablokowany przez innego użytkownika.")
        {
            ResourceId = resourceId;
            OwningUserId = owningUserId;
            OwningWorkstationName = owningWorkstationName;
        }

        public string ResourceId { get; }

        public int OwningUserId { get; }

        public string OwningWorkstationName { get; }
    }
}
