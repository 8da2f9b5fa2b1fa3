// Stand-in for the ERP SDK's business-object machinery: generic objects and services that keep their data in the in-memory database.
namespace InsERT.Moria.Sfera
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using InsERT.Moria.ModelDanych;
    using InsERT.Mox.DataAccess.EntityFramework;
    using InsERT.Mox.ObiektyBiznesowe;

    /// <summary>A business object over one entity; Zapisz stores the entity in the database.</summary>
    internal class ObiektBiznesowy<T> : IObiektBiznesowy<T> where T : EntityDataObjectBase
    {
        internal ObiektBiznesowy(BazaDanych baza, T dane)
        {
            Baza = baza;
            Dane = dane;
        }

        public T Dane { get; }

        public virtual bool MoznaUsunac => Baza.Zawiera(Dane);

        internal BazaDanych Baza { get; }

        protected List<string> Bledy { get; } = new List<string>();

        public virtual bool Zapisz()
        {
            Bledy.Clear();
            Baza.Zapisz(Dane);
            return true;
        }

        public virtual bool Usun()
        {
            Bledy.Clear();
            if (Baza.Usun(Dane))
                return true;
            Bledy.Add("Obiekt nie został zapisany, więc nie można go usunąć.");
            return false;
        }

        public string A() => string.Join(Environment.NewLine, Bledy);

        public void Dispose()
        {
        }
    }

    /// <summary>The stored entities of one kind.</summary>
    internal class Zbior<T> : IDane<T>
    {
        private readonly BazaDanych baza;

        internal Zbior(BazaDanych baza)
        {
            this.baza = baza;
        }

        public IQueryable<T> Wszystkie() => baza.Wszystkie<T>();

        public IQueryable<T> Wszystkie(Expression<Func<T, bool>> warunek) => baza.Wszystkie<T>().Where(warunek);

        public T Pierwszy(Expression<Func<T, bool>> warunek) => baza.Wszystkie<T>().FirstOrDefault(warunek);
    }

    /// <summary>A service that only lists a dictionary.</summary>
    internal class Slownik<T> : IObiektyBiznesowe<T, IDane<T>>
    {
        internal Slownik(BazaDanych baza)
        {
            Baza = baza;
            Dane = new Zbior<T>(baza);
        }

        public IDane<T> Dane { get; }

        internal BazaDanych Baza { get; }
    }

    /// <summary>A service that lists entities and opens business objects over them.</summary>
    internal class Obiekty<TObiekt, TDane, TZbior> : IObiektyBiznesowe<TObiekt, TDane, TZbior> where TDane : class
    {
        private readonly Func<TDane, TObiekt> obiekt;

        internal Obiekty(BazaDanych baza, TZbior dane, Func<TDane, TObiekt> obiekt)
        {
            Baza = baza;
            Dane = dane;
            this.obiekt = obiekt;
        }

        public TZbior Dane { get; }

        internal BazaDanych Baza { get; }

        public TObiekt Znajdz(TDane dane) => dane == null ? default(TObiekt) : obiekt(dane);
    }

    /// <summary>A service that also creates documents of a given configuration.</summary>
    internal class ObiektyDokumentow<TObiekt, TDane, TZbior> : Obiekty<TObiekt, TDane, TZbior>, IObiektyBiznesoweDokumentow<TObiekt, TDane, TZbior>
        where TDane : Dokument, new()
    {
        internal ObiektyDokumentow(BazaDanych baza, TZbior dane, Func<TDane, TObiekt> obiekt)
            : base(baza, dane, obiekt)
        {
        }

        public TObiekt Utworz(Konfiguracja konfiguracja) => Znajdz(Baza.NowyDokument<TDane>(konfiguracja));
    }
}
