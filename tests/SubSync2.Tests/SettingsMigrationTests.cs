using System;
using System.IO;
using System.Linq;
using App.Resources2;
using SOLVONIX;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The settings migrations the program applies at start, on a config file written in an older
    /// version's keys.
    /// </summary>
    [Collection("Settings")]
    public sealed class SettingsMigrationTests : IDisposable
    {
        private readonly string config = Path.Combine(Path.GetTempPath(), "migration-" + Guid.NewGuid().ToString("N") + ".config");

        public SettingsMigrationTests()
        {
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings /></configuration>");
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), config);
            Settings.ClearCache();
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
            Settings.ClearCache();
            File.Delete(config);
        }

        private static IdNamePairMapping Mapping(string country, string vatKind)
        {
            var mapping = new IdNamePairMapping();
            mapping.Items.Add(new IdNamePairMapping.IdNamePairMappingItem(new IdNamePair(country, country), new IdNamePair(vatKind, vatKind)));
            return mapping;
        }

        [Fact]
        public void ApplyMigrations_TurnsTheOldVatMappingsIntoRulesForPersonsAndForCompanies()
        {
            // The old VAT mappings by payer country, one for persons and one for companies.
            Settings.Set(StringTable.StringAt2009(), Sfera.TrybZamowienZagranicznych.Platnik.ToString());
            Settings.Set(StringTable.StringAt2013(), Mapping("DE", "osoby"));
            Settings.Set(StringTable.StringAt2014(), Mapping("DE", "firmy"));
            Settings.ClearCache();

            Settings.ApplyMigrations();

            var rules = Settings.GetObject<RegulaPodatkowa[]>(StringTable.StringAt1999());
            Assert.Equal(Sfera.TypKontrahenta.Osoba, rules.Single(r => r.RodzajTransakcjiVat == "osoby").RodzajNabywcy);
            Assert.Equal(Sfera.TypKontrahenta.Firma, rules.Single(r => r.RodzajTransakcjiVat == "firmy").RodzajNabywcy);
        }
    }
}
