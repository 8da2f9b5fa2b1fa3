using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using LorbeTor;
using LorbeTor.Controls;
using Xunit;

namespace SubSync2.Tests
{
    public class LorbeTorTests
    {
        [Fact]
        public void VatNumberIsCheckedAgainstTheViesStandIn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (var vies = new Vies.ViesServer(port, new[] { "PL5260250274" }))
            {
                // The program's setting points the client at the stand-in.
                string address = GeneralSettings.Default.ViesAddress;
                GeneralSettings.Default["ViesAddress"] = vies.BaseAddress;
                try
                {
                    Assert.Equal(ViesClient.ViesStatus.Valid, ViesClient.CheckVIESStatus(" 5260250274 ", "PL"));
                    Assert.Equal(ViesClient.ViesStatus.Invalid, ViesClient.CheckVIESStatus("5260250275", "PL"));
                    // The service refuses a malformed number; the client reports it as a lookup error.
                    Assert.Throws<ViesClient.ViesLookupException>(() => ViesClient.CheckVIESStatus("526-025", "PL"));
                }
                finally
                {
                    GeneralSettings.Default["ViesAddress"] = address;
                }
            }
        }

        [Fact]
        public void SettingsSearchFindsAControlByItsLabel()
        {
            using (var form = new Form())
            {
                var tabs = new TabControl { Name = "tabControlSettings", Dock = DockStyle.Fill };
                var general = new TabPage("Ogólne");
                general.Controls.Add(new Label { Name = "labelCompany", Text = "Nazwa firmy" });
                var documents = new TabPage("Dokumenty");
                var label = new Label { Name = "labelProducer", Text = "Źródło producenta" };
                documents.Controls.Add(label);
                tabs.TabPages.Add(general);
                tabs.TabPages.Add(documents);
                form.Controls.Add(tabs);

                int? shownPage = null;
                var menu = new ConfigTabPagesToSearchMenuBar(tabs, (sender, page) => shownPage = page) { Dock = DockStyle.Left };
                form.Controls.Add(menu);
                form.Show();
                Application.DoEvents();

                // Typed without diacritics and in other case, then Enter.
                var search = (System.Windows.Forms.TextBox)menu.Controls.Find("textBoxSearch", true).Single();
                search.Text = "ZRODLO";
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(search, new object[] { new KeyEventArgs(Keys.Return) });

                var pages = (ListView)menu.Controls.Find("listViewMenu", true).Single();
                Assert.Equal(new[] { "Dokumenty" }, pages.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(Color.LightSkyBlue, label.BackColor);

                pages.Items[0].Selected = true;
                Assert.Equal(1, shownPage);
            }
        }

        [Fact]
        public void SettingsSearch_FollowsTabChanges_RestoresColours_AndSurvivesBeingShownAgain()
        {
            using (var form = new Form())
            {
                var tabs = new TabControl { Name = "tabControlSettings", Dock = DockStyle.Fill };
                var documents = new TabPage("Dokumenty");
                // Text and Tag both hold the phrase, so the label is indexed twice.
                var label = new Label { Name = "labelProducer", Text = "Źródło producenta", Tag = "Źródło" };
                documents.Controls.Add(label);
                tabs.TabPages.Add(new TabPage("Ogólne"));
                tabs.TabPages.Add(documents);
                form.Controls.Add(tabs);
                var menu = new ConfigTabPagesToSearchMenuBar(tabs, (sender, page) => tabs.SelectedIndex = page) { Dock = DockStyle.Left };
                form.Controls.Add(menu);
                form.Show();
                Application.DoEvents();
                Color original = label.BackColor;

                var search = (System.Windows.Forms.TextBox)menu.Controls.Find("textBoxSearch", true).Single();
                var pages = (ListView)menu.Controls.Find("listViewMenu", true).Single();
                void Find(string text)
                {
                    search.Text = text;
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(search, new object[] { new KeyEventArgs(Keys.Return) });
                }

                Find("zrodlo");
                pages.Items[0].Selected = true;
                // The filtered list holds only "Dokumenty" when the first page is chosen again.
                tabs.SelectedIndex = 0;

                Find("");
                Assert.Equal(new[] { "Ogólne", "Dokumenty" }, pages.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(original, label.BackColor);

                // Hidden and shown again, the bar keeps its list.
                menu.Visible = false;
                menu.Visible = true;
                Assert.Equal(2, pages.Items.Count);
            }
        }
    }
}
