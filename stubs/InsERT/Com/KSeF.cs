// Stand-in for the ERP's COM automation (namespace InsERT): e-invoices for the national e-invoice system (KSeF) and background operations.
using System;

namespace InsERT
{
    /// <summary>
    /// Generates the e-invoice of a saved document and sends it. The stand-in has no connection to
    /// the e-invoice system, so a sending operation ends at once with an error.
    /// </summary>
    public class EFakturyKSeFManager
    {
        private readonly Subiekt sesja;

        internal EFakturyKSeFManager(Subiekt sesja)
        {
            this.sesja = sesja;
        }

        /// <summary>Throws when the document has not been saved.</summary>
        public void GenerujEFaktureKSeF(int idDokumentu)
        {
            BazaDanych b = sesja.Otwarta();
            b.Dokument(idDokumentu);
            lock (b.Blokada)
            {
                b.EFakturyKSeF.Add(idDokumentu);
            }
        }

        public OperacjaWTle WyslijEFaktureKSeF(int idDokumentu, TrybOczekiwaniaNaNrKSeFEnum tryb)
        {
            BazaDanych b = sesja.Otwarta();
            bool wygenerowana;
            lock (b.Blokada)
            {
                wygenerowana = b.EFakturyKSeF.Contains(idDokumentu);
            }

            return wygenerowana
                ? new OperacjaWTle(2, "Brak połączenia z KSeF", "Nie można nawiązać połączenia z systemem KSeF.")
                : new OperacjaWTle(1, "Brak e-faktury", "Dla dokumentu " + idDokumentu + " nie wygenerowano e-faktury.");
        }
    }

    /// <summary>An operation run in the background; its error fields are set when it ends.</summary>
    public class OperacjaWTle
    {
        internal OperacjaWTle(int kodBledu, string tytul, string opis)
        {
            KodBledu = kodBledu;
            Blad = kodBledu;
            Tytul = tytul;
            Opis = opis;
            Zakonczona = true;
        }

        public bool Zakonczona { get; private set; }
        public int KodBledu { get; private set; }
        public int Blad { get; private set; }
        public string Tytul { get; private set; }
        public string Opis { get; private set; }
    }
}
