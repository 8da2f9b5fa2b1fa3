using App.Resources2;
using Broker.BrokerTypes;
using LorbeTor;
using ShopBroker;
using SOLVONIX;
using SubSync2.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The settings window as the program opens it, for a shop platform whose broker is the
    /// stand-in (stubs/ShopBroker) on 127.0.0.1. Settings go to a temporary config file. The
    /// window's message boxes are answered by a timer on the window's thread. Forms need a
    /// display: run under xvfb-run.
    /// </summary>
    [Collection("Settings")]
    public sealed class ConfigFormTests : IDisposable
    {
        private const string Token = "test-broker-token";
        private readonly ShopBrokerServer server;
        private readonly string config = Path.Combine(Path.GetTempPath(), "configform-" + Guid.NewGuid().ToString("N") + ".config");
        private readonly List<string> messages = new List<string>();

        public ConfigFormTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var data = Path.Combine(Path.GetDirectoryName(typeof(Shop).Assembly.Location), "sample-broker-shop.json");
            server = new ShopBrokerServer(Shop.Load(data), Token);
            server.Start(port);

            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration><appSettings>" +
                $"<add key=\"BrokerUrl\" value=\"{server.BaseUrl}connector.php\"/><add key=\"BrokerToken\" value=\"{Token}\"/>" +
                "</appSettings></configuration>");
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), config);
            SOLVONIX.Settings.ClearCache();
            Program.StorePlatform = StorePlatform.Shop;
        }

        public void Dispose()
        {
            server.Dispose();
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
            SOLVONIX.Settings.ClearCache();
            File.Delete(config);
        }

        /// <summary>
        /// Answers every message box the window shows with the given button and keeps its text.
        /// </summary>
        private Timer AnswerMessageBoxes(DialogResult answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    var text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) as string;
                    messages.Add(text ?? box.Text);
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            return timer;
        }

        private static T Field<T>(ConfigForm form, string name)
        {
            return (T)typeof(ConfigForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// The user's click on Zapisz.
        /// </summary>
        private static void ClickSave(ConfigForm form)
        {
            typeof(ConfigForm).GetMethod("OnSaveClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void Save_WritesTheWindowsValuesToTheSettings()
        {
            using (AnswerMessageBoxes(DialogResult.Yes))
            using (var form = new ConfigForm())
            {
                form.Show();
                Application.DoEvents();
                // The broker page was filled from the settings when the window loaded.
                var brokerUrl = form.Controls.Find("txtBrokerUrl", true).Single();
                Assert.Equal(server.BaseUrl + "connector.php", brokerUrl.Text);

                brokerUrl.Text = server.BaseUrl + "other.php";
                Field<TextBox>(form, "TextBox30").Text = "wartość z okna";
                ClickSave(form);

                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            SOLVONIX.Settings.ClearCache();
            Assert.Equal(server.BaseUrl + "other.php", SOLVONIX.Settings.GetString("BrokerUrl"));
            Assert.Equal("wartość z okna", SOLVONIX.Settings.GetString("TextBox30"));
        }

        [Fact]
        public void Save_CompletesWithTheStockListTheWindowShows()
        {
            // A stored stock mapping: the window shows its stocks by name in the stock id list.
            var item = new StockMappingItem { store = new IdNamePair("1", "Sklep") };
            item.stocks.Add(new IdNamePair("3", "Magazyn główny"));
            var mapping = new StockMapping();
            mapping.Items.Add(item);
            SOLVONIX.Settings.Set("SubSyncGlobalStockMapping", mapping);
            SOLVONIX.Settings.ClearCache();

            using (AnswerMessageBoxes(DialogResult.Yes))
            using (var form = new ConfigForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("[Magazyn główny]", Field<TextBox>(form, "TextBox185").Text);

                ClickSave(form);

                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void Save_AfterAnUncheckedConnectionChange_YesGoesBackToTheConnectionPage()
        {
            using (AnswerMessageBoxes(DialogResult.Yes))
            using (var form = new ConfigForm())
            {
                form.Show();
                Application.DoEvents();
                var tabs = Field<TabControl>(form, "TablessControl397");
                tabs.SelectedIndex = 1;
                // A connection field the window watches: saving now asks whether to go back and check it.
                Field<TextBox>(form, "TextBox199").Text = "inny";
                messages.Clear();
                ClickSave(form);

                Assert.Contains(messages, m => m.Contains("wrócić do łączności"));
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void TaxRulesSavedInTheWindow_AreLoadedBackAndPickedForAnOrderByItsViesAnswer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = GeneralSettings.Default.ViesAddress;
            using (var vies = new Vies.ViesServer(port, new[] { "DE123456789" }))
            using (AnswerMessageBoxes(DialogResult.Yes))
            {
                GeneralSettings.Default["ViesAddress"] = vies.BaseAddress;
                try
                {
                    using (var form = new ConfigForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        var rules = Field<ListBox>(form, "ListBox317");
                        rules.Items.Add(new RegulaPodatkowa { KrajPlatnika = new[] { "DE" }, RodzajNabywcy = Sfera.TypKontrahenta.Firma, StatusVies = Sfera.StatusVIES.Aktywny, RodzajTransakcjiVat = "WDT" });
                        rules.Items.Add(new RegulaPodatkowa { KrajPlatnika = new[] { "DE" }, RodzajNabywcy = Sfera.TypKontrahenta.Firma, StatusVies = Sfera.StatusVIES.Nieaktywny, RodzajTransakcjiVat = "krajowa" });
                        ClickSave(form);
                    }

                    SOLVONIX.Settings.ClearCache();
                    using (var form = new ConfigForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        Assert.Equal(new[] { "WDT", "krajowa" }, Field<ListBox>(form, "ListBox317").Items.Cast<RegulaPodatkowa>().Select(r => r.RodzajTransakcjiVat));
                    }

                    // A German company: the number VIES knows gets the first rule, an unknown one the
                    // rule for a company not active in VIES.
                    Order Order(string vatId) => new Order { CustomerPayment = new Customer { country_iso_code = "DE", vat_id = vatId }, CustomerShipping = new Customer() };
                    Assert.Equal("WDT", RegulaPodatkowa.ZastosujDoZamowienia(Order("123456789")).RodzajTransakcjiVat);
                    Assert.Equal("krajowa", RegulaPodatkowa.ZastosujDoZamowienia(Order("987654321")).RodzajTransakcjiVat);
                }
                finally
                {
                    GeneralSettings.Default["ViesAddress"] = address;
                }
            }
        }

        [Fact]
        public void CheckRequiredFields_RefusesAnEmptyBrokerAddress()
        {
            using (AnswerMessageBoxes(DialogResult.No))
            using (var form = new ConfigForm())
            {
                form.Show();
                Application.DoEvents();
                messages.Clear();

                form.CheckRequiredFields();
                Assert.DoesNotContain(messages, m => m.Contains("Adres brokera"));

                messages.Clear();
                form.Controls.Find("txtBrokerUrl", true).Single().Text = "";
                // Answering No to "save anyway?" refuses the incomplete configuration.
                Assert.False(form.CheckRequiredFields());
                Assert.Contains(messages, m => m.Contains("Adres brokera"));
            }
        }
    }
}
