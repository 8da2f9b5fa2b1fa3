// Stand-in for the ERP SDK's entity base class (InsERT.Mox.DataAccess.EntityFramework).
namespace InsERT.Mox.DataAccess.EntityFramework
{
    using System.Collections.Generic;

    /// <summary>Base of every stored entity; also holds the entity's advanced custom field values.</summary>
    public abstract class EntityDataObjectBase
    {
        internal Dictionary<string, object> PolaWlasneZaawansowane { get; } = new Dictionary<string, object>();
    }
}
