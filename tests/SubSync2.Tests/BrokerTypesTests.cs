using Broker.BrokerTypes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The rules of the Broker types that the jobs rest on: settings keep pairs as text, returns
    /// are keyed and paged by RemoteOrSubId, prices convert between net and gross, and command
    /// results from several pages are merged.
    /// </summary>
    public class BrokerTypesTests
    {
        [Fact]
        public void IdNamePair_survives_the_settings_text()
        {
            // A combo box shows ToString, the settings keep that text (or only the id), and the
            // form finds the item again by parsing and comparing.
            var item = new IdNamePair(7, "Magazyn [główny]");
            IdNamePair fromText = IdNamePair.Parse(item.ToString());
            Assert.Equal("7", fromText.id);
            Assert.Equal("Magazyn [główny]", fromText.name);
            Assert.True(IdNamePair.Parse(item.id) == item);
            Assert.True(IdNamePair.Parse(null) == IdNamePair.Empty);
            Assert.False(IdNamePair.Parse("8") == item);

            // Objects are stored as JSON; a mapping read back maps by the key's id and drops the
            // rows the user left empty.
            var mapping = new IdNamePairMapping();
            mapping.Items.Add(new IdNamePairMapping.IdNamePairMappingItem(new IdNamePair("card", "Karta"), new IdNamePair("3", "Karta płatnicza")));
            mapping.Items.Add(new IdNamePairMapping.IdNamePairMappingItem(new IdNamePair("cod", "Pobranie"), null));
            var stored = JsonConvert.DeserializeObject<IdNamePairMapping>(JsonConvert.SerializeObject(mapping));
            stored.RemoveEmptyItems();
            Assert.True(stored.Contains("card"));
            Assert.Equal("3", stored.GetValue(new IdNamePair("card", "")).id);
            Assert.False(stored.Contains("cod"));
            Assert.Null(stored.GetValue("cod"));
        }

        [Fact]
        public void RemoteOrSubId_keys_returns_and_gives_the_paging_cursor()
        {
            // Document numbers are looked up with ids made anew from the database rows.
            var documents = new Dictionary<RemoteOrSubId, string> { { new RemoteOrSubId(15), "KFS 1/2024" }, { "ZW-7", "KFS 2/2024" } };
            Assert.Equal("KFS 1/2024", documents[new RemoteOrSubId(15L)]);
            Assert.Equal("KFS 2/2024", documents[new RemoteOrSubId("ZW-7")]);
            Assert.False(documents.ContainsKey(new RemoteOrSubId("15")));

            // The next page starts after the highest id of the cache and the page just read.
            RemoteOrSubId[] cache = { 3, 12 };
            RemoteOrSubId[] page = { 40, 12, 7 };
            Assert.True(cache[1] == page[1]);
            Assert.False(cache[0] == page[2]);
            Assert.Equal(40L, (long)cache.Union(page).Max());
            Assert.Equal(new[] { 3L, 12L, 40L, 7L }, cache.Union(page).Select(id => (long)id));
            Assert.Equal("ZW-7", new RemoteOrSubId("ZW-7").ToString());
        }

        [Fact]
        public void Price_converts_between_net_and_gross_and_groups_by_value()
        {
            // A VAT rate swap keeps the gross price and recomputes the net one.
            var price = new Price { price_gross = 123m, vat_rate = 23m };
            price.FromGrossToNet(2);
            Assert.Equal(100m, price.price_net);

            price = new Price { price_gross = 1m, vat_rate = 23m };
            price.FromGrossToNet();
            Assert.Equal(0.81m, price.price_net);

            var mapped = new Price { price_net = 19.99m, vat_rate = 8m };
            mapped.FromNetToGross(2);
            Assert.Equal(21.59m, mapped.price_gross);

            // Order lines with equal prices merge into one.
            var lines = new[]
            {
                new OrderPosition { symbol = "A", quantity = 2, Price = new Price { price_net = 100m, price_gross = 123m, vat_rate = 23m } },
                new OrderPosition { symbol = "A", quantity = 3, Price = new Price { price_net = 100.00m, price_gross = 123.00m, vat_rate = 23m } },
                new OrderPosition { symbol = "A", quantity = 1, Price = new Price { price_net = 90m, price_gross = 110.70m, vat_rate = 23m } },
            };
            var groups = lines.GroupBy(l => new { l.symbol, l.Price }).Select(g => g.Sum(l => l.quantity)).ToArray();
            Assert.Equal(new[] { 5m, 1m }, groups);
        }

        [Fact]
        public void CommandResults_merge_pages_and_report_errors()
        {
            var result = new CommandResults();
            var page1 = new CommandResults();
            page1.Results.Add(new CommandResult { id = 1, success = true });
            page1.Results.Add(new CommandResult { id = 2, success = false, message = "Brak pliku" });
            var page2 = new CommandResults();
            page2.Results.Add(new CommandResult { id = 3, success = true });

            result.Append(page1);
            Assert.True(result.HasErrors());
            result.Append(page2);
            result.Append(null);

            Assert.Equal(new long[] { 1, 2, 3 }, result.Results.Select(r => r.id));
            CommandResult failed = result.Results.Single(r => r.Ok == false);
            Assert.True(failed.HasError);
            Assert.Equal("2: Brak pliku", failed.LogFormat());

            var allGood = new CommandResults();
            allGood.Append(page2);
            Assert.False(allGood.HasErrors());
        }
    }
}
