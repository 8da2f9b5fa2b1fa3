// Stand-in for the ERP SDK's attachment library (InsERT.Moria.BibliotekaZalacznikow): files stored with links to documents.
namespace InsERT.Moria.BibliotekaZalacznikow
{
    using System;
    using System.Collections.Generic;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.DataAccess.EntityFramework;

    public interface IBibliotekaZalacznikow
    {
        IZalacznik Utworz();
    }

    /// <summary>A new attachment: its file is read in, linked to documents and saved.</summary>
    public interface IZalacznik : IDisposable
    {
        void Wczytaj(byte[] dane, string nazwa, string typ);

        void DodajPowiazanie(Dokument dokument);

        bool Zapisz();
    }

    internal sealed class ZalacznikWBibliotece : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        internal byte[] Dane { get; set; }

        internal string Nazwa { get; set; }

        internal string Typ { get; set; }

        internal List<Dokument> Dokumenty { get; } = new List<Dokument>();
    }

    internal sealed class BibliotekaZalacznikowWBazie : IBibliotekaZalacznikow
    {
        private readonly BazaDanych baza;

        internal BibliotekaZalacznikowWBazie(BazaDanych baza)
        {
            this.baza = baza;
        }

        public IZalacznik Utworz() => new Zalacznik(baza);

        private sealed class Zalacznik : ObiektBiznesowy<ZalacznikWBibliotece>, IZalacznik
        {
            internal Zalacznik(BazaDanych baza)
                : base(baza, new ZalacznikWBibliotece())
            {
            }

            public void Wczytaj(byte[] dane, string nazwa, string typ)
            {
                Dane.Dane = dane;
                Dane.Nazwa = nazwa;
                Dane.Typ = typ;
            }

            public void DodajPowiazanie(Dokument dokument) => Dane.Dokumenty.Add(dokument);

            public override bool Zapisz()
            {
                if (Dane.Dane == null)
                {
                    Bledy.Clear();
                    Bledy.Add("Nie wczytano pliku załącznika.");
                    return false;
                }
                return base.Zapisz();
            }
        }
    }
}
