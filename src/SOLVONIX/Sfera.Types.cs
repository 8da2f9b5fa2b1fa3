namespace SOLVONIX
{
    public abstract partial class Sfera
    {
        public enum TrybZamowienZagranicznych { Nabywca, Odbiorca, Platnik }

        public enum ObslugaKompletow { Przepisz, Komplet, Skladniki, Zmontuj, Rozbij }

        public enum RealizacjaZK_ObslugaKompletow { Przepisz, Wyłączona }

        public enum TypKontrahenta { Auto, Dowolny, Firma, Osoba }

        /// <summary>
        /// RegulaPodatkowa compares the numeric value with the VIES answer: 1 valid, 2 not valid.
        /// </summary>
        public enum StatusVIES { NieSprawdzaj = 0, Aktywny = 1, Nieaktywny = 2 }

        public enum ZrodloCech { ZNazw, ZOpisow, ZUwag, ZWartosci, ZPolWlasnych, ZRozszerzonychPolWlasnych, ZWlasciwosciModelu, ZWlasciwosciTowaru, ZComarchXL }

        public enum ZrodloKategorii { Grupy, Cechy }

        public enum TypyWzorcowWydruku { FS, PA, PAi, WZ, FD, KFS }

        public enum TrybFiskalizacji { PA, FS, PA_FS }

        /// <summary>
        /// Flags: a ZK-based type carries ZK and the flag of the document that follows it (FS/PA
        /// or WZ); the Waluta types add the currency bit.
        /// </summary>
        [System.Flags]
        public enum TypDokumentuZamowienia { ZK = 1, FS_PA = 2, WZ = 4, z_rezerwacjami = 16, ZK_FS_PA = ZK | FS_PA, ZK_WZ = ZK | WZ, ZKWaluta = ZK | 8, ZK_FS_PAWaluta = ZK_FS_PA | 8, ZK_WZWaluta = ZK_WZ | 8 }

        public enum RodzajDokumentuRealizacyjnego { FS, PA, WZ, RW, Paragon, ParagonZNIP, FSZal, FSzc, FSzk }

        public enum IdentyfikacjaKh { SYMBOL, NIP, EMAIL, PHONE }

        public enum KhSymbole { Auto, Email, ID, Login, Phone }

        public enum DuplikatyKontrahentow { Blad, UzyjNajnowszego, UzyjNajstarszego }

        public enum ZnacznikAktywnosciTowaru { WWW, SerwisAukcyjny, Mobilny, StanMagazynowy }

        public enum DatyNaDokumencie { DataWystawienia, DataSprzedazy, DataZakonczeniaDostawy, DataMagazynowa, DataPlatnosci, DataObowiazkuPodatkowego, DataOryginalu, DataModyfikacji, DataUtworzenia, DataSprzedazyWRamachMonitorowania, TerminRealizacji, TerminFakturowania }

        public enum TrybZaokraglania { Brak, Na_polowie, W_dol, W_gore }

        public enum WykrywanieTypuDokumentu { Auto, Faktura, Paragon }
    }
}
