// Stand-in for the ERP SDK's organisation data model (InsERT.Moria.ModelDanych): warehouses, head office, branches, points of sale and users.
namespace InsERT.Moria.ModelDanych
{
    using System.Collections.Generic;
    using InsERT.Mox.DataAccess.EntityFramework;

    public class Magazyn : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Symbol { get; set; }

        public string Nazwa { get; set; }
    }

    /// <summary>A unit of the company: its head office or a branch.</summary>
    public class JednostkaOrganizacyjna : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public ICollection<MiejsceSprzedazy> MiejscaSprzedazy { get; } = new List<MiejsceSprzedazy>();
    }

    public class Centrala : JednostkaOrganizacyjna
    {
    }

    public class Oddzial : JednostkaOrganizacyjna
    {
        public AdresPodmiotu Adres { get; set; }
    }

    public class MiejsceSprzedazy
    {
        internal string Nazwa { get; set; }
    }

    /// <summary>An operator of the program.</summary>
    public class Uzytkownik : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Login { get; set; }

        public Oddzial DomyslnyOddzial { get; set; }

        internal string Haslo { get; set; }
    }
}
