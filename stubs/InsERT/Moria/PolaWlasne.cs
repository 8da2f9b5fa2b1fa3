// Stand-in for the ERP SDK's custom fields (InsERT.Moria.PolaWlasne2, InsERT.Moria.Narzedzia.PolaWlasne2): simple fields are properties of an entity's PolaWlasne, advanced ones are kept per entity.
namespace InsERT.Moria.PolaWlasne2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using InsERT.Moria.Sfera;

    public interface IProstePolaWlasne
    {
        /// <summary>The simple custom fields of the entity type: one per property of its PolaWlasne.</summary>
        IEnumerable<ProstePoleWlasne> PobierzProstePolaWlasne<T>();
    }

    public class ProstePoleWlasne
    {
        public string Id { get; internal set; }

        public string Nazwa { get; internal set; }
    }

    public interface IZaawansowanePolaWlasne
    {
        /// <summary>False when the entity type has no advanced custom fields.</summary>
        bool SprobujPobracZaawansowanePolaWlasne(Type typ, out IEnumerable<ZaawansowanePoleWlasne> pola);
    }

    /// <summary>The definition of an advanced custom field.</summary>
    public class ZaawansowanePoleWlasne
    {
        public string Id { get; internal set; }

        public string Nazwa { get; internal set; }

        public TypSkalarnyZaawansowanegoPolaWlasnego Typ { get; internal set; }

        public bool JestReferencjaDoSlownika { get; internal set; }

        internal Type TypEncji { get; set; }
    }

    public enum TypSkalarnyZaawansowanegoPolaWlasnego
    {
        TEKST,
        TEKST_WIELOWIERSZOWY,
        LICZBA_CALKOWITA,
        LICZBA_RZECZYWISTA
    }

    internal sealed class PolaWlasneWBazie : IProstePolaWlasne, IZaawansowanePolaWlasne
    {
        private readonly BazaDanych baza;

        internal PolaWlasneWBazie(BazaDanych baza)
        {
            this.baza = baza;
        }

        public IEnumerable<ProstePoleWlasne> PobierzProstePolaWlasne<T>() =>
            (typeof(T).GetProperty("PolaWlasne")?.PropertyType.GetProperties() ?? new PropertyInfo[0])
                .Select(p => new ProstePoleWlasne { Id = p.Name, Nazwa = p.Name })
                .ToList();

        public bool SprobujPobracZaawansowanePolaWlasne(Type typ, out IEnumerable<ZaawansowanePoleWlasne> pola)
        {
            pola = baza.Wszystkie<ZaawansowanePoleWlasne>().Where(p => p.TypEncji == typ).ToList();
            return pola.Any();
        }
    }
}

namespace InsERT.Moria.Narzedzia.PolaWlasne2
{
    using System.Collections.Generic;
    using System.Linq;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.DataAccess.EntityFramework;

    public interface IPolaWlasneAdv2AccessorFactory
    {
        IPolaWlasneAdv2Accessor Utworz(EntityDataObjectBase encja, bool doEdycji);
    }

    /// <summary>Reads and writes the advanced custom field values of one entity, by field name.</summary>
    public interface IPolaWlasneAdv2Accessor
    {
        void UstawWartoscTypuTekst(string pole, string wartosc);

        void UstawWartoscTypuLiczbaCalkowita(string pole, int wartosc);

        void UstawWartoscTypuLiczbaRzeczywista(string pole, decimal wartosc);

        void UstawWartoscTypuSlownikWlasny(string pole, int klucz);

        IEnumerable<WartoscSlownikaWlasnego> PobierzWartosciTypuSlownikWlasny(string pole, bool tylkoAktywne);
    }

    /// <summary>One entry of a custom dictionary field.</summary>
    public class WartoscSlownikaWlasnego
    {
        public int Klucz { get; internal set; }

        public string Wartosc { get; internal set; }

        internal string Pole { get; set; }
    }

    internal sealed class PolaWlasneAdv2AccessorFactory : IPolaWlasneAdv2AccessorFactory
    {
        private readonly BazaDanych baza;

        internal PolaWlasneAdv2AccessorFactory(BazaDanych baza)
        {
            this.baza = baza;
        }

        public IPolaWlasneAdv2Accessor Utworz(EntityDataObjectBase encja, bool doEdycji) => new Accessor(baza, encja);

        private sealed class Accessor : IPolaWlasneAdv2Accessor
        {
            private readonly BazaDanych baza;
            private readonly EntityDataObjectBase encja;

            internal Accessor(BazaDanych baza, EntityDataObjectBase encja)
            {
                this.baza = baza;
                this.encja = encja;
            }

            public void UstawWartoscTypuTekst(string pole, string wartosc) => encja.PolaWlasneZaawansowane[pole] = wartosc;

            public void UstawWartoscTypuLiczbaCalkowita(string pole, int wartosc) => encja.PolaWlasneZaawansowane[pole] = wartosc;

            public void UstawWartoscTypuLiczbaRzeczywista(string pole, decimal wartosc) => encja.PolaWlasneZaawansowane[pole] = wartosc;

            public void UstawWartoscTypuSlownikWlasny(string pole, int klucz) => encja.PolaWlasneZaawansowane[pole] = klucz;

            public IEnumerable<WartoscSlownikaWlasnego> PobierzWartosciTypuSlownikWlasny(string pole, bool tylkoAktywne) =>
                baza.Wszystkie<WartoscSlownikaWlasnego>().Where(w => w.Pole == pole).ToList();
        }
    }
}
