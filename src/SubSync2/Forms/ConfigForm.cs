/*
 * Builds a settings window whose contents depend on license features and on a scope of flags
 * returned by the broker. The constructor gets a broker-supplied configuration page and that
 * scope, then removes group boxes and tab pages and trims combo-box options to match. A search bar
 * moves between the remaining pages through SelectTabPage. ConfirmConfigurationSetup may ask a
 * yes/no question and, on Yes, locks the form and runs RunValidationWorker on a BackgroundWorker.
 * ShowValidationResult then unlocks the form and shows either the error or the list of price names
 * that the worker returned.
 */
using Broker;
using Broker.BrokerTypes;
using Microsoft.Win32;
using SOLVONIX;
using static SOLVONIX.ConfigEnums;
using SOLVONIX.Helpers;
using static SOLVONIX.License;
using static SOLVONIX.Sfera;
using DataZakonczeniaDostawy = SOLVONIX.ConfigEnums.DataZakonczeniaDostawy;
using LorbeTor;
using LorbeTor.Controls;
using TextBox = System.Windows.Forms.TextBox;
using LorbeTor.EmailClient;
using LorbeTor.Forms;
using LorbeTor.Forms.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;

namespace SubSync2.Forms
{
    public partial class ConfigForm : FormBase
    {
        /// <summary>
        /// Shared by the two halves of the background run: ConfirmConfigurationSetup locks the form
        /// before starting the worker, and ShowValidationResult unlocks it when the worker
        /// finishes. The constructor creates it with ProgressBar401.
        /// </summary>
        private FormLocker ConfigFormLocker;

        /// <summary>
        /// Callers can read this flag, but only this class can set it; it starts as false.
        /// </summary>
        public bool sqlModified { get; private set; } = false;
        private bool FlagYly = false;
        private bool IsLoading;
        private SOLVONIX.StockMapping StockMap;
        private bool FlagEmk = false;
        /// <summary>
        /// Control obtained from the broker in the constructor and placed on TabPage190.
        /// ConfirmConfigurationSetup later asks it for its unfilled required fields. It remains in
        /// use after the broker that produced it has been disposed.
        /// </summary>
        private Broker.BrokerTypes.ConfigPage configPage;
        private IdNamePairMapping PrimaryMapping;
        private IdNamePairMapping SecondaryMapping;
        private ProductFilter ProductFilterValue;
        /// <summary>
        /// Wraps CreateDocumentDatesForm so that the dates form is built the first time Value is
        /// read, not while this form is constructed. With Lazy&lt;T&gt;'s default mode, later reads
        /// return that same instance.
        /// </summary>
        private Lazy<ConfigDocumentDatesForm> DocumentDatesFormLazy;
        /// <summary>
        /// Flags read once from the broker in the constructor. They decide which group boxes are
        /// kept or relabelled and which enum options are removed from the combo boxes.
        /// </summary>
        private Scope scope;
        /// <summary>
        /// Set from Scope.HideInnerRoutines just before ApplyTabOptions runs, so the value is
        /// already current during that call.
        /// </summary>
        private bool HasExtendedScope;
        private SMTPConfiguration SmtpSettings;
        private bool FlagEmm = false;
        private IContainer ComponentContainer = null;

        /// <summary>
        /// The constructor uses many of these controls right after InitializeComponent, such as
        /// TablessControl397, ProgressBar401, GroupBox115 and the combo boxes. That call must
        /// therefore assign them first, or the constructor would throw a NullReferenceException.
        /// </summary>
        private ContextMenuStrip MainContextMenu;
        private ToolStripMenuItem MainMenuItemA;
        private ToolStripMenuItem MainMenuItemB;
        private ToolStripMenuItem MainMenuItemC;
        private ContextMenuStrip SecondaryContextMenu;
        private ToolStripMenuItem SecondaryMenuItemA;
        private ToolStripMenuItem SecondaryMenuItemB;
        private ToolStripMenuItem SecondaryMenuItemC;
        private TabPage TabPage22;
        private GroupBox GroupBox23;
        private TabControl MainTabControl24;
        private TabPage TabPage25;
        private CheckBox CheckBox26;
        private Panel Panel27;
        private Panel Panel28;
        private Label Label29;
        private TextBox TextBox30;
        private Label Label31;
        private CheckBox CheckBox32;
        private Button Button33;
        private ComboBox ComboBox34;
        private Label Label35;
        private TextBox TextBox36;
        private TextBox TextBox37;
        private Label Label38;
        private Label Label39;
        private TabPage TabPage40;
        private Panel Panel41;
        private CheckBox CheckBox42;
        private LinkLabel LinkLabel43;
        private Label Label44;
        private TextBox TextBox45;
        private Label Label46;
        private CheckBox CheckBox47;
        private Button Button48;
        private GroupBox GroupBox49;
        private CheckBox CheckBox50;
        private LinkLabel LinkLabel51;
        private CheckBox CheckBox52;
        private CheckBox CheckBox53;
        private CheckBox CheckBox54;
        private GroupBox GroupBox55;
        private LinkLabel LinkLabel56;
        private CheckBox CheckBox57;
        private CheckBox CheckBox58;
        private TabPage TabPage59;
        private Button Button60;
        private Button additionalLocationsButton;
        private GroupBox GroupBox61;
        private Button Button62;
        private Button Button63;
        private Button Button64;
        private Button Button65;
        private Label Label66;
        private TabPage TabPage67;
        private GroupBox GroupBox68;
        private LinkLabel LinkLabel69;
        private CheckBox CheckBox70;
        private GroupBox GroupBox71;
        private Panel Panel72;
        private ComboBox ComboBox73;
        private Label Label74;
        private CheckBox CheckBox75;
        private LinkLabel LinkLabel76;
        private Panel Panel77;
        private Label Label78;
        private ComboBox ComboBox79;
        private LinkLabel LinkLabel80;
        private TextBox TextBox81;
        private Label Label82;
        private CheckBox CheckBox83;
        private CheckBox CheckBox84;
        private GroupBox GroupBox85;
        private CheckBox CheckBox86;
        private LinkLabel LinkLabel87;
        private CheckBox CheckBox88;
        private TabPage TabPage89;
        private GroupBox GroupBox90;
        private Button Button91;
        private Button Button92;
        private Button Button93;
        private Button Button94;
        private GroupBox GroupBox95;
        private ComboBox ComboBox96;
        private Label Label97;
        private CheckBox CheckBox98;
        private GroupBox GroupBox99;
        private CheckBox CheckBox100;
        private LinkLabel LinkLabel101;
        private CheckBox CheckBox102;
        private CheckBox CheckBox103;
        private ComboBox ComboBox104;
        private Label Label105;
        private GroupBox GroupBox106;
        private Label Label107;
        private Label Label108;
        private ComboBox ComboBox109;
        private Label Label110;
        private ComboBox ComboBox111;
        private TabPage TabPage112;
        private ComboBox ComboBox113;
        private Label Label114;
        private GroupBox GroupBox115;
        private Panel Panel116;
        private ListBox ListBox117;
        private CheckBox CheckBox118;
        private ComboBox ComboBox119;
        private Label Label120;
        private Label Label121;
        private ComboBox ComboBox122;
        private CheckBox CheckBox123;
        private ComboBox ComboBox124;
        private Label Label125;
        private TabPage TabPage126;
        private CheckBox CheckBox127;
        private ComboBox ComboBox128;
        private Label Label129;
        private GroupBox GroupBox130;
        private CheckBox CheckBox131;
        private Panel Panel132;
        private Label Label133;
        private TabPage TabPage134;
        private LinkLabel LinkLabel135;
        private CheckBox CheckBox136;
        private GroupBox GroupBox137;
        private Label Label138;
        private GroupBox GroupBox139;
        private CheckBox CheckBox140;
        private TabPage TabPage141;
        private GroupBox GroupBox142;
        private CheckBox CheckBox143;
        private CheckBox CheckBox144;
        private CheckBox CheckBox145;
        private CheckBox CheckBox146;
        private GroupBox GroupBox147;
        private ComboBox ComboBox148;
        private Label Label149;
        private LinkLabel LinkLabel150;
        private TextBox TextBox151;
        private Label Label152;
        private CheckBox CheckBox153;
        private LinkLabel LinkLabel154;
        private TextBox TextBox155;
        private Label Label156;
        private LinkLabel LinkLabel157;
        private TextBox TextBox158;
        private Label Label159;
        private ComboBox ComboBox160;
        private Label Label161;
        private ComboBox ComboBox162;
        private Label Label163;
        private ComboBox ComboBox164;
        private Label Label165;
        private ComboBox ComboBox166;
        private Label Label167;
        private Label Label168;
        private ComboBox ComboBox169;
        private TabPage TabPage170;
        private GroupBox GroupBox171;
        private Label Label172;
        private Panel Panel173;
        private DataGridView DataGridView174;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn175;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn176;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn177;
        private CheckBox CheckBox178;
        private TabPage TabPage179;
        private Panel Panel180;
        private Label Label181;
        private TextBox TextBox182;
        private LinkLabel LinkLabel183;
        private Panel Panel184;
        private TextBox TextBox185;
        private CheckedListBox CheckedListBox186;
        private Button Button187;
        private GroupBox GroupBox188;
        private CheckBox CheckBox189;
        private TabPage TabPage190;
        private TabPage TabPage191;
        private Button Button192;
        private GroupBox GroupBox193;
        private Panel Panel194;
        private Label Label195;
        private CheckBox CheckBox196;
        private ComboBox ComboBox197;
        private Label Label198;
        private TextBox TextBox199;
        private Panel Panel200;
        private Label Label201;
        private Label Label202;
        private ComboBox ComboBox203;
        private TextBox TextBox204;
        private GroupBox GroupBox205;
        private Label Label206;
        private ComboBox ComboBox207;
        private RadioButton RadioButton208;
        private RadioButton RadioButton209;
        private Panel Panel210;
        private TextBox TextBox211;
        private Label Label212;
        private TextBox TextBox213;
        private Label Label214;
        private Button Button215;
        private Button Button216;
        private TextBox TextBox217;
        private Label Label218;
        private CheckBox CheckBox219;
        private ComboBox ComboBox220;
        private Label Label221;
        private Button Button222;
        private CheckBox CheckBox223;
        private ComboBox ComboBox224;
        private Label Label225;
        private CheckBox CheckBox226;
        private LinkLabel LinkLabel227;
        private ComboBox ComboBox228;
        private CheckBox CheckBox229;
        private CheckBox CheckBox230;
        private GroupBox GroupBox231;
        private ComboBox ComboBox232;
        private Label Label233;
        private ComboBox ComboBox234;
        private Label Label235;
        private Panel Panel236;
        private GroupBox GroupBox237;
        private Panel Panel238;
        private PictureBox PictureBox239;
        private Label Label240;
        private TabPage TabPage241;
        private GroupBox GroupBox242;
        private CheckBox CheckBox243;
        private Panel Panel244;
        private Label Label245;
        private Label Label246;
        private PictureBox PictureBox247;
        private LinkLabel LinkLabel248;
        private ComboBox ComboBox249;
        private Label Label250;
        private LinkLabel LinkLabel251;
        private ComboBox ComboBox252;
        private Label Label253;
        private CheckBox CheckBox254;
        private CheckBox CheckBox255;
        private Panel Panel256;
        private CheckBox CheckBox257;
        private TextBox TextBox258;
        private Label Label259;
        private ComboBox ComboBox260;
        private Panel Panel261;
        private CheckBox CheckBox262;
        private Button Button263;
        private CheckBox CheckBox264;
        private CheckBox CheckBox265;
        private Button Button266;
        private LinkLabel LinkLabel267;
        private GroupBox GroupBox268;
        private Label Label269;
        private Label Label270;
        private TextBox TextBox271;
        private TextBox TextBox272;
        private CheckBox CheckBox273;
        private LinkLabel LinkLabel274;
        private CheckBox CheckBox275;
        private CheckBox CheckBox276;
        private CheckBox CheckBox277;
        private GroupBox GroupBox278;
        private CheckBox CheckBox279;
        private LinkLabel LinkLabel280;
        private Panel Panel281;
        private GroupBox GroupBox282;
        private Panel Panel283;
        private ComboBox ComboBox284;
        private Label Label285;
        private Label Label286;
        private LinkLabel LinkLabel287;
        private ComboBox ComboBox288;
        private Label Label289;
        private GroupBox GroupBox290;
        private CheckBox CheckBox291;
        private Label Label292;
        private ComboBox ComboBox293;
        private LinkLabel LinkLabel294;
        private GroupBox GroupBox295;
        private CheckBox CheckBox296;
        private CheckBox CheckBox297;
        private ComboBox ComboBox298;
        private Label Label299;
        private GroupBox GroupBox300;
        private Label Label301;
        private ComboBox ComboBox302;
        private Panel Panel303;
        private NumericUpDown NumericUpDown304;
        private Label Label305;
        private Label Label306;
        private Panel Panel307;
        private Label Label308;
        private TabPage TabPage309;
        private Label Label310;
        private ComboBox ComboBox311;
        private ComboBox ComboBox312;
        private Label Label313;
        private ComboBox ComboBox314;
        private Label Label315;
        private LinkLabel LinkLabel316;
        private ListBox ListBox317;
        private ContextMenuStrip ContextMenuStrip318;
        private ToolStripMenuItem ToolStripMenuItem319;
        private ToolStripMenuItem ToolStripMenuItem320;
        private ToolStripMenuItem ToolStripMenuItem321;
        private LinkLabel LinkLabel322;
        private LinkLabel LinkLabel323;
        private LinkLabel LinkLabel324;
        private GroupBox GroupBox325;
        private Label Label326;
        private ComboBox ComboBox327;
        private LinkLabel LinkLabel328;
        private LinkLabel LinkLabel329;
        private Label Label330;
        private ComboBox ComboBox331;
        private Label Label332;
        private GroupBox GroupBox333;
        private ToolStripMenuItem ToolStripMenuItem334;
        private ComboBox ComboBox335;
        private Label Label336;
        private CheckBox CheckBox337;
        private Label Label338;
        private ComboBox ComboBox339;
        private ComboBox ComboBox340;
        private LinkLabel LinkLabel341;
        private LinkLabel LinkLabel342;
        private LinkLabel LinkLabel343;
        private CheckBox CheckBox344;
        private CheckBox CheckBox345;
        private TextBox TextBox346;
        private TextBox TextBox347;
        private LinkLabel LinkLabel348;
        private LinkLabel LinkLabel349;
        private LinkLabel LinkLabel350;
        private ComboBox ComboBox351;
        private Label Label352;
        private CheckBox CheckBox353;
        private LinkLabel LinkLabel354;
        private Label Label355;
        private CheckBox CheckBox356;
        private LinkLabel LinkLabel357;
        private CheckBox CheckBox358;
        private GroupBox GroupBox359;
        private FlowLayoutPanel FlowLayoutPanel360;
        private RequirementControl RequirementControl361;
        private Panel Panel362;
        private RequirementControl RequirementControl363;
        private Panel Panel364;
        private Label Label365;
        private LinkLabel LinkLabel366;
        private RequirementControl RequirementControl367;
        private Panel Panel368;
        private LinkLabel LinkLabel369;
        private Label Label370;
        private RequirementControl RequirementControl371;
        private Panel Panel372;
        private LinkLabel LinkLabel373;
        private Label Label374;
        private RequirementControl RequirementControl375;
        private PictureBox PictureBox376;
        private PictureBox PictureBox377;
        private RequirementControl RequirementControl378;
        private Label Label379;
        private TextBox TextBox380;
        private Label Label381;
        private TabPage TabPage382;
        private ContextMenuStrip ContextMenuStrip383;
        private ToolStripMenuItem ToolStripMenuItem384;
        private TabPage TabPage385;
        private Label Label386;
        private LinkLabel LinkLabel387;
        private Label Label388;
        private ComboBox ComboBox389;
        private ComboBox ComboBox390;
        private Label Label391;
        private Label Label392;
        private CheckBox CheckBox393;
        private GroupBox GroupBox394;
        private CheckBox CheckBox395;
        private LinkLabel LinkLabel396;
        private TablessControl TablessControl397;
        private TableLayoutPanel TableLayoutPanel398;
        private Panel Panel399;
        private Panel Panel400;
        private ProgressBar ProgressBar401;
        private Button Button402;
        private Button Button403;
        private LinkLabel LinkLabel404;
        private LinkLabel LinkLabel405;
        private CheckBox CheckBox406;
        private NumericUpDown NumericUpDown407;
        private CheckBox CheckBox408;
        private CheckBox CheckBox409;
        private CheckBox CheckBox410;
        private GroupBox GroupBox411;
        private CheckBox CheckBox412;
        private CheckBox CheckBox413;
        private GroupBox GroupBox414;
        private CheckBox CheckBox415;
        private ComboBox ComboBox416;
        private Label Label417;
        private Panel Panel418;
        private CheckBox CheckBox419;
        private Button Button420;
        private CheckBox CheckBox421;
        private LinkLabel LinkLabel422;
        private LinkLabel LinkLabel423;
        private LinkLabel LinkLabel424;
        private Label Label425;
        private LinkLabel LinkLabel426;
        private CheckBox CheckBox427;
        private CheckBox CheckBox428;
        private CheckBox CheckBox429;

        public ConfigForm()
        {
            InitializeComponent();
            // Opens the window on the first page of the tabless control, whatever index was set in
            // the designer.
            TablessControl397.SelectedIndex = 0;
            IsLoading = false;
            // Created after InitializeComponent because the locker needs ProgressBar401 to exist
            // already.
            ConfigFormLocker = new FormLocker(this, ProgressBar401);
            StockMap = new SOLVONIX.StockMapping();

            // The broker is disposed at the end of this block. The page and scope are fetched once
            // here and kept in fields, so later code does not need the broker for them.
            using (var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                configPage = broker.GetConfigPage();
                TabPage190.Controls.Add(configPage);
                scope = broker.GetScope();
            }

            ApplyPlatformLayout();

            // Three cases. With neither the license feature nor the scope flag, the group box is
            // removed. With the flag, it stays and both captions swap Texts.Product for
            // Texts.HiddenProduct, whatever the license says. With only the license feature, it
            // stays with its original text.
            if (!Program.Licensing.HasFeature(Features.ShowSynchronizationStock) && !scope.HasFlag(Scope.PobieranieZapasowChronioneCechami))
            {
                TabPage382.Controls.Remove(GroupBox115);
            }
            else
            {
                if (scope.HasFlag(Scope.PobieranieZapasowChronioneCechami))
                {
                    GroupBox115.Text = GroupBox115.Text.Replace(Texts.Product, Texts.HiddenProduct);
                    CheckBox118.Text = CheckBox118.Text.Replace(Texts.Product, Texts.HiddenProduct);
                }
            }

            // Without the DocumentGeneration feature, GroupBox268 is taken off TabPage112, while
            // the page itself stays.
            if (!Program.Licensing.HasFeature(Features.DocumentGeneration))
            {
                TabPage112.Controls.Remove(GroupBox268);
            }

            // Without OrganizationCustomization, the whole TabPage309 page is dropped. The search
            // bar added at the end therefore never sees it.
            if (!Program.Licensing.HasFeature(Features.OrganizationCustomization))
            {
                TablessControl397.TabPages.Remove(TabPage309);
            }

            // Each combo box is filled with one labelled option per value of its enum, as produced
            // by GetOptionsWithLabels. Items.Remove below depends on these items.
            ComboBox302.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(ObslugaGratisow)));
            ComboBox314.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(DataZamowienia)));
            ComboBox335.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(SOLVONIX.Sfera.ObslugaKompletow)));
            ComboBox339.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(PodatekZaTransport)));
            ComboBox340.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(TypyKontrahentowJednorazowych)));
            ComboBox232.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(TrybFiskalizacji)));
            ComboBox284.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(ZrodloProducent)));
            ComboBox416.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(KSeFEngineModes)));

            ComboBox288.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(DataZakonczeniaDostawy)));
            // Items.Remove finds the item by equality and does nothing when no match exists. The
            // pair built by GetEnumValueAsIdNamePair must compare equal to the item added by
            // GetOptionsWithLabels for the option to disappear.
            if (!scope.HasFlag(Scope.ClosedSourceDocuments))
            {
                ComboBox288.Items.Remove(EnumExtensions.GetEnumValueAsIdNamePair(typeof(DataZakonczeniaDostawy), DataZakonczeniaDostawy.DataPlatnosci));
            }

            ComboBox162.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(DataDokumentu)));
            // The same scope check as for ComboBox288, but here two date options are removed
            // instead of one.
            if (!scope.HasFlag(Scope.ClosedSourceDocuments))
            {
                ComboBox162.Items.Remove(EnumExtensions.GetEnumValueAsIdNamePair(typeof(DataDokumentu), DataDokumentu.DataPlatnosci));
                ComboBox162.Items.Remove(EnumExtensions.GetEnumValueAsIdNamePair(typeof(DataDokumentu),DataDokumentu.DataPlatnosciLubDzisiejsza));
            }

            DocumentDatesFormLazy = new Lazy<ConfigDocumentDatesForm>(CreateDocumentDatesForm);
            ComboBox351.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(FakturaDetaliczna)));
            // Warunkowo is removed only when both conditions hold: the scope lacks
            // IndividualClientSettings and the WhenProductsLackPriceDetailInvoice setting is
            // false. Either one alone keeps the option available.
            if (!scope.HasFlag(Scope.IndividualClientSettings) && !Settings.GetBool(Com.WhenProductsLackPriceDetailInvoice))
            {
                ComboBox351.Items.Remove(EnumExtensions.GetEnumValueAsIdNamePair(typeof(FakturaDetaliczna), FakturaDetaliczna.Warunkowo));
            }
            // Must run after GroupBox115 may have been removed. If that group box was the page's
            // only control, the count is zero and the now empty page is dropped.
            if (TabPage382.Controls.Count == 0)
            {
                TablessControl397.TabPages.Remove(TabPage382);
            }
            // Set before ApplyTabOptions is called, so that call sees the flag for this scope.
            HasExtendedScope = scope.HasFlag(Scope.HideInnerRoutines);
            ApplyTabOptions();

            // Added after every page removal, so the control passed to the search bar already
            // holds its final set of pages. The bar reports the chosen page index through
            // SelectTabPage.
            Panel399.Controls.Add(new ConfigTabPagesToSearchMenuBar(TablessControl397, SelectTabPage));
            FormExtensionsUserInterface.AddControlsToResizablePanel(this);
        }

        /// <summary>
        /// Callback for the search bar: the int argument is the index of the page to show, and it
        /// is applied directly as the tabless control's selected index.
        /// </summary>
        private void SelectTabPage(object sender, int e)
        {
            TablessControl397.SelectedIndex = e;
        }

        /// <summary>
        /// Decides whether to ask the question and start the background check. Because &amp;&amp;
        /// binds tighter than ||, the test reads (restartRequired &amp;&amp; needToWriteIni) ||
        /// checkNonRequirements. When checkNonRequirements is true, the question is always asked.
        /// Otherwise, both other conditions must hold.
        /// </summary>
        private void ConfirmConfigurationSetup(bool checkNonRequirements)
        {
            // True when the configuration page reports no unfilled required fields. Example: an
            // empty sequence from CheckRequiredFields gives true, while one missing field gives
            // false.
            var restartRequired = !configPage.CheckRequiredFields().Any();
            // True when the stored settings do not yet satisfy the minimum configuration that the
            // broker reports for the current store platform.
            var needToWriteIni = !Settings.IsConfigured(BrokerProxy.GetMinimumConfig(Program.StorePlatform));

            if (restartRequired && needToWriteIni || checkNonRequirements)
            {
                var result = Helper.MessageBox(this, Texts.DoYouWantTransferCredentialsAndPreferencesDuringSetup,
                    icon: MessageBoxIcon.Question, buttons: MessageBoxButtons.YesNo);
                // Any answer other than Yes leaves the form unlocked and starts no work.
                if (result == DialogResult.Yes)
                {
                    BackgroundWorker backgroundWorker = new();
                    // Both handlers are attached before RunWorkerAsync, so the completion handler
                    // cannot be missed. RunWorkerCompleted is raised on the thread that started
                    // the worker, here the UI thread, so the handler can show message boxes on
                    // this form.
                    backgroundWorker.DoWork += new DoWorkEventHandler(RunValidationWorker);
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ShowValidationResult);
                    // Locked before the worker starts so the user cannot change settings while the
                    // check runs. The completion handler undoes this.
                    ConfigFormLocker.LockForm();
                    backgroundWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Completion handler for the worker started in ConfirmConfigurationSetup. It runs on the
        /// UI thread once RunValidationWorker returns or throws.
        /// </summary>
        private void ShowValidationResult(object? sender, RunWorkerCompletedEventArgs e)
        {
            // Unlocks first, so the form is released on the error path as well as on the success
            // path.
            ConfigFormLocker.UnlockForm();
            // An exception thrown in RunValidationWorker arrives here as e.Error. Reading e.Result
            // while Error is set would throw, so this case returns before Result is touched.
            if (e.Error != null)
            {
                Helper.MessageBox(this, e.Error.Message, icon: MessageBoxIcon.Error, buttons: MessageBoxButtons.OK);
                return;
            }
            // Any result that is not a List<string> is shown nothing at all.
            if (e.Result != null && e.Result is List<string>)
            {
                var result = (List<string>)e.Result;
                if (result.Any())
                {
                    // The names are joined with Texts.Separator between the two fixed texts.
                    // Example: ["A", "B"] gives NotAvailablePrices + "A" + separator + "B" +
                    // NotAvailablePricesInfos.
                    Helper.MessageBox(this, Texts.NotAvailablePrices + string.Join(Texts.Separator, result) + Texts.NotAvailablePricesInfos, icon: MessageBoxIcon.Information, buttons: MessageBoxButtons.OK);
                }
                else
                {
                    // An empty list produces this message. That covers both the case where the
                    // broker found nothing and the case where the worker skipped the price check.
                    Helper.MessageBox(this, Texts.SameValuesMissing, icon: MessageBoxIcon.Information, buttons: MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread through BackgroundWorker.DoWork, so it reads settings and
        /// talks to the broker and database but touches no controls. Any exception it throws is
        /// passed to ShowValidationResult as e.Error.
        /// </summary>
        private void RunValidationWorker(Object? sender, DoWorkEventArgs e)
        {
            // Starts empty, so that any path that skips the price check still returns an empty
            // list.
            List<string> result = new();
            {
                // These using declarations end at the closing brace of the inner block. The
                // connection, sfera and broker are therefore disposed in reverse order before
                // e.Result is assigned.
                using var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform);
                using var sfera = Sfera.SuFactory(Program.Licensing);
                // The server name comes from the sfera object, and the instance, database name,
                // login and password come from Settings.
                using var myCon = new MyConnection(sfera.ServerName, Settings.DBInstance, Settings.DBName, Settings.DBSferaLogin, Settings.DBSferaPassword);

                SferaPackage sferaPackage = sfera.CreateSferaPackage(myCon);

                // The price comparison runs only when GetIntegrationErrors returns false.
                if (!sferaPackage.GetIntegrationErrors())
                {
                    var products = broker.GetMassProducts();
                    // Collects the distinct Slownik values of every missing price across all
                    // products. Example: product 1 lacks X and Y and product 2 lacks Y, which
                    // gives [X, Y].
                    var dominantPricesMissingInSfera = products.Where(p => p.PricesLackingInSfera.Any()).SelectMany(p => p.PricesLackingInSfera).Select(p => p.Slownik.Value).Distinct().ToList();
                    // Builds one mapping per available price level, with PriceInSfera set to its
                    // Id. PriceInStore is the TemporaryMapping from broker.GetPricesBindings()
                    // when that is not null, and otherwise the level's own Name. GetPricesBindings
                    // is called again for each entry.
                    result = broker.PrepareAvailablePricesWhenSomethingMissingInSfera(dominantPricesMissingInSfera, sfera.AvailableProductPricesInformation.Select(p => new PriceLevelMapping() { PriceInSfera = p.Id, PriceInStore = broker.GetPricesBindings().TemporaryMapping ?? p.Name }).ToList());
                }
            }
            // e.Result takes whatever result holds once the block above ends. If the integration
            // check at 600 failed, this is the empty list, and the completion handler shows
            // Texts.SameValuesMissing.
            e.Result = result;
        }
    }
}
