using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using ShopBroker;
using SOLVONIX;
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
    /// The main window's jobs through its own code: the order list loaded from the shop-broker
    /// stand-in (stubs/ShopBroker) on 127.0.0.1, the list filter, the returns as the broker's scope
    /// and the returns tab give them, and the document type an order is imported as. Forms need a
    /// display: run under xvfb-run.
    /// </summary>
    [Collection("Settings")]
    public sealed class MainFormTests : IDisposable
    {
        private const string Token = "test-broker-token";
        private readonly ShopBrokerServer server;
        private readonly string config = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N") + ".config");

        public MainFormTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var data = Path.Combine(Path.GetDirectoryName(typeof(Shop).Assembly.Location), "sample-broker-shop.json");
            server = new ShopBrokerServer(Shop.Load(data), Token);
            server.Start(port);
            Program.StorePlatform = StorePlatform.Shop;
            UseSettings(new Dictionary<string, string>());
        }

        public void Dispose()
        {
            server.Dispose();
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
            Settings.ClearCache();
            File.Delete(config);
        }

        private void UseSettings(Dictionary<string, string> values)
        {
            values["BrokerUrl"] = server.BaseUrl + "connector.php";
            values["BrokerToken"] = Token;
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration><appSettings>" +
                string.Concat(values.Select(v => $"<add key=\"{v.Key}\" value=\"{v.Value}\"/>")) + "</appSettings></configuration>");
            // the program's own way to point Settings at another config file
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), config);
            Settings.ClearCache();
        }

        private static object Call(MainForm form, string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        private static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static DataGridView OrdersGrid(MainForm form)
        {
            return (DataGridView)form.Controls.Find("ZamówieniaControl", true).Single().Controls.Find("_dataGridView", true).Single();
        }

        private static Order.DocType DocType(Order order)
        {
            return (Order.DocType)typeof(MainForm).GetMethod("DetermineDocType", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { order });
        }

        [Fact]
        public void OrderList_LoadsShopOrdersAndMarksTheImportedOne()
        {
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.Shop))
            {
                broker.SetOrdersAsImportedCommand(new List<OrderImportFlag> { new OrderImportFlag { order_id = 1001 } });
            }

            using (var form = new MainForm())
            {
                Call(form, "LadujListeZamowien");

                var rows = OrdersGrid(form).Rows.Cast<DataGridViewRow>().Select(r => (Binding_OrderListItem)r.DataBoundItem).ToList();
                Assert.Equal(new[] { "1001", "1002", "1003" }, rows.Select(r => r.Order.id).OrderBy(id => id));
                var imported = rows.Single(r => r.Order.id == "1001");
                Assert.Equal("IMPORT", imported.Exported);
                Assert.False(imported.Check);
                Assert.All(rows.Where(r => r.Order.id != "1001"), r => Assert.True(r.Check && (string)r.Exported == ""));
                Assert.Contains(rows, r => r.Customer == "Anna Nowak");
            }
        }

        [Fact]
        public void Filter_AppliesOnEnterOnly()
        {
            using (var form = new MainForm())
            {
                Call(form, "LadujListeZamowien");
                var grid = OrdersGrid(form);
                var filter = Field<ToolStripTextBox>(form, "filterTextBox");
                // the text is lower-cased and its spaces dropped before it is looked up in each row
                filter.Text = " NOWAK ";

                Call(form, "OnFilterKeyPress", filter, new KeyPressEventArgs('k'));
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.True(r.Visible));

                Call(form, "OnFilterKeyPress", filter, new KeyPressEventArgs('\r'));
                var visible = grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => ((Binding_OrderListItem)r.DataBoundItem).Customer);
                Assert.Equal(new[] { "Anna Nowak" }, visible);

                filter.Text = "";
                Call(form, "OnFilterKeyPress", filter, new KeyPressEventArgs('\r'));
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.True(r.Visible));
            }
        }

        [Fact]
        public void ReturnsControl_KeepsPrintAndSendPdfItemsOnItsToolStrip()
        {
            // the returns tab's control as MainForm makes it; its holder menu is disposed once its items moved
            using (var control = new OrderReturns.OrderReturnsForm())
            {
                var strip = (ToolStrip)typeof(OrderTableBase).GetField("toolStrip1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                foreach (var name in new[] { "печатьToolStripMenuItem", "заказановПоставщикуToolStripMenuItem" })
                {
                    var item = (ToolStripItem)typeof(OrderReturns.OrderReturnsForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                    Assert.Contains(item, strip.Items.Cast<ToolStripItem>());
                }
            }
        }

        [Fact]
        public void WindowlessRun_TakesReturnsFromTheBrokersScope()
        {
            using (var form = new MainForm())
            {
                // No mode: only what every run without the window does first.
                form.RunOperatingMode(0);

                Assert.True(Field<bool>(form, "_isOrderReturnsEnabledByBrokerScope"));
            }
        }

        [Fact]
        public void ReturnsTab_ComesBackWithOneControl_WhenTheScopeGivesReturnsAgain()
        {
            Program.StorePlatform = StorePlatform.PrestaShop;
            using (var form = new MainForm())
            {
                var tabs = Field<TabControl>(form, "tabControl");
                var returnsTab = Field<TabPage>(form, "returnsTabPage");
                // As MainForm_Load each time: the scope has returns, then not, then again.
                foreach (var scope in new[] { Scope.OrderReturns, Scope.Products_Export, Scope.OrderReturns })
                {
                    Call(form, "OnBrokerScopeChanged", scope);
                    Call(form, "UpdateTabs");
                }

                Assert.Contains(returnsTab, tabs.TabPages.Cast<TabPage>());
                var control = Assert.Single(returnsTab.Controls.OfType<OrderReturns.OrderReturnsForm>());
                Assert.Same(control, Call(form, "GetReturnsControl"));
            }
        }

        [Fact]
        public void ReturnsImport_FindsTheReturnsListAndEnds()
        {
            UseSettings(new Dictionary<string, string> { ["ZWROTY_kanaly_sprzedazy"] = "[{&quot;id&quot;:&quot;10&quot;,&quot;name&quot;:&quot;Zgłoszony&quot;}]" });
            // A platform of the shop broker whose returns list has no document column to show.
            Program.StorePlatform = StorePlatform.PrestaShop;
            using (var form = new MainForm())
            {
                // As MainForm_Load: the broker's scope has returns, so the returns tab is built.
                Call(form, "OnBrokerScopeChanged", Scope.OrderReturns);
                Call(form, "UpdateTabs");

                Call(form, "StartImportOrderReturns", true);

                var activities = Field<System.ComponentModel.BindingList<Binding_Activity>>(form, "activities");
                Assert.Equal("Wybrano 0 pozycji do importu", activities[0].Text);
                Assert.True(activities[0].IsDone);
            }
        }

        [Fact]
        public void ReturnsSendPdf_EndsAndUnlocksWhenTheErpCannotStart()
        {
            Program.StorePlatform = StorePlatform.PrestaShop;
            using (var form = new MainForm())
            {
                // The broker's scope has return documents, so the returns tab gets the ERP provider.
                Call(form, "OnBrokerScopeChanged", Scope.OrderReturns | Scope.OrderReturnsDocuments);
                Call(form, "UpdateTabs");
                var returns = (OrderReturns.OrderReturnsForm)Call(form, "GetReturnsControl");
                var item = new SubSync2.BLL.Model.OrderReturn.OrderReturnListItemVm { return_id = 5001, document = "KOR 1/2026" };
                returns.SetReturnItems(new SortableBindingList<Binding_OrderReturnListItem>(Binding_OrderReturnListItem.CreateList(new[] { item })));

                // The ERP connection cannot start here (no ERP is configured), inside the send task.
                typeof(OrderReturns.OrderReturnsForm).GetMethod("SendPdfToShop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(returns, new object[] { null, EventArgs.Empty });

                var activities = Field<System.ComponentModel.BindingList<Binding_Activity>>(form, "activities");
                // The activity is marked done just before the window is unlocked, on the send task's thread.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => activities[0].IsDone && !form.UseWaitCursor, 10000));
                Assert.True(activities[0].HasError);
            }
        }

        [Fact]
        public void DocumentType_FollowsVatIdForeignRetailAndAmountRules()
        {
            UseSettings(new Dictionary<string, string>
            {
                [StringTable.RequireVatIdForInvoiceKey()] = "1",
                [StringTable.RetailInvoiceKey()] = nameof(ConfigEnums.FakturaDetaliczna.Warunkowo),
                [StringTable.ImportSelectedAsReceiptKey()] = "1",
                [StringTable.ReceiptAmountLimitKey()] = "100",
            });
            Order Invoice(decimal total, string vatId = null, string country = null, bool wantInvoice = false) => new Order
            {
                DocumentType = Order.DocType.Invoice,
                total = total,
                currency = "PLN",
                want_invoice = wantInvoice,
                CustomerPayment = new Customer { vat_id = vatId, country_iso_code = country },
            };

            // without a VAT id an invoice becomes a receipt; a retail invoice only when the buyer asked for one
            Assert.Equal(Order.DocType.Receipt, DocType(Invoice(500m)));
            Assert.Equal(Order.DocType.DetailedInvoice, DocType(Invoice(500m, wantInvoice: true)));
            // a foreign buyer gets an invoice even without a VAT id
            Assert.Equal(Order.DocType.Invoice, DocType(Invoice(500m, country: "DE")));
            // a domestic invoice up to the limit is left to the ERP (Auto), above it stays an invoice
            Assert.Equal(Order.DocType.Auto, DocType(Invoice(100m, vatId: "5250001009")));
            Assert.Equal(Order.DocType.Invoice, DocType(Invoice(100.01m, vatId: "5250001009")));
            Assert.Equal(Order.DocType.Invoice, DocType(Invoice(50m, vatId: "DE811128135", country: "DE")));
        }
    }
}
