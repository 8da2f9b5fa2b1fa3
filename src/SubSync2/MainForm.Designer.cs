namespace SubSync2
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The window: the order list and, where the broker handles them, the returns, with the
        /// menu of jobs, the order details and the activity list.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            this.formLocker = new SOLVONIX.Helpers.FormLocker(this, this.toolStripProgressBar);
            this.activityGrid.DataSource = this.activities;
            WindowsFileHelpers.SferaProvider = this.GetSferaConnection;
            this.UpdateTabs();
            this.ordersGrid = this.GetOrdersControl();
            this.ordersGrid.SelectionChanged += this.OnOrdersSelectionChanged;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.plikToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konfiguracjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.harmonogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zamknijToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pobierzListeZamowienToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importujZamowieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zmienStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pokazDokumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.naukaSymboliToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anulowaneZamowieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zwrotyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importujZwrotyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualizacjaZwrotnaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.towaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produktyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porownajListyTowarowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportKontrahentowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.numeryPrzesylekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oneClickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.narzedziaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAktualizacjiZwrotnejToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.polaczeniaBazToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtrDokumentowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapowanieFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indeksyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wyroznikMapowaniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.narzedziaNexoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usunRelacjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualizacjaBrokeraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugHttpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drukarkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.czyszczenieLogowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.odswiezToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ordersSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.actionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.filterLabel = new System.Windows.Forms.ToolStripLabel();
            this.filterTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.ordersSplitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.ordersTabPage = new System.Windows.Forms.TabPage();
            this.returnsTabPage = new System.Windows.Forms.TabPage();
            this.orderDetailsControl = new LorbeTor.OrderInformationsControl();
            this.activityGrid = new System.Windows.Forms.DataGridView();
            this.activityIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.connectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.activityTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ordersSplitContainer)).BeginInit();
            this.ordersSplitContainer.Panel1.SuspendLayout();
            this.ordersSplitContainer.Panel2.SuspendLayout();
            this.ordersSplitContainer.SuspendLayout();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activityGrid)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plikToolStripMenuItem,
            this.actionMenuItem,
            this.zwrotyToolStripMenuItem,
            this.towaryToolStripMenuItem,
            this.oneClickToolStripMenuItem,
            this.narzedziaToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1184, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // plikToolStripMenuItem
            // 
            this.plikToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.konfiguracjaToolStripMenuItem,
            this.harmonogramToolStripMenuItem,
            this.zamknijToolStripMenuItem});
            this.plikToolStripMenuItem.Name = "plikToolStripMenuItem";
            this.plikToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.plikToolStripMenuItem.Text = "Program";
            // 
            // konfiguracjaToolStripMenuItem
            // 
            this.konfiguracjaToolStripMenuItem.Name = "konfiguracjaToolStripMenuItem";
            this.konfiguracjaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.konfiguracjaToolStripMenuItem.Text = "Konfiguracja";
            this.konfiguracjaToolStripMenuItem.Click += new System.EventHandler(this.konfiguracjaToolStripMenuItem_Click);
            // 
            // harmonogramToolStripMenuItem
            // 
            this.harmonogramToolStripMenuItem.Name = "harmonogramToolStripMenuItem";
            this.harmonogramToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.harmonogramToolStripMenuItem.Text = "Harmonogram zadań";
            this.harmonogramToolStripMenuItem.Click += new System.EventHandler(this.harmonogramToolStripMenuItem_Click);
            // 
            // zamknijToolStripMenuItem
            // 
            this.zamknijToolStripMenuItem.Name = "zamknijToolStripMenuItem";
            this.zamknijToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.zamknijToolStripMenuItem.Text = "Zamknij";
            this.zamknijToolStripMenuItem.Click += new System.EventHandler(this.zamknijToolStripMenuItem_Click);
            // 
            // actionMenuItem
            // 
            this.actionMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pobierzListeZamowienToolStripMenuItem,
            this.importujZamowieniaToolStripMenuItem,
            this.zmienStatusToolStripMenuItem,
            this.pokazDokumentToolStripMenuItem,
            this.naukaSymboliToolStripMenuItem,
            this.anulowaneZamowieniaToolStripMenuItem});
            this.actionMenuItem.Name = "actionMenuItem";
            this.actionMenuItem.Size = new System.Drawing.Size(80, 20);
            this.actionMenuItem.Text = "Zamówienia";
            // 
            // pobierzListeZamowienToolStripMenuItem
            // 
            this.pobierzListeZamowienToolStripMenuItem.Name = "pobierzListeZamowienToolStripMenuItem";
            this.pobierzListeZamowienToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.pobierzListeZamowienToolStripMenuItem.Text = "Pobierz listę zamówień";
            this.pobierzListeZamowienToolStripMenuItem.Click += new System.EventHandler(this.StartLoadOrders);
            // 
            // importujZamowieniaToolStripMenuItem
            // 
            this.importujZamowieniaToolStripMenuItem.Name = "importujZamowieniaToolStripMenuItem";
            this.importujZamowieniaToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.importujZamowieniaToolStripMenuItem.Text = "Importuj zaznaczone do ERP";
            this.importujZamowieniaToolStripMenuItem.Click += new System.EventHandler(this.StartSyncOrders);
            // 
            // zmienStatusToolStripMenuItem
            // 
            this.zmienStatusToolStripMenuItem.Name = "zmienStatusToolStripMenuItem";
            this.zmienStatusToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.zmienStatusToolStripMenuItem.Text = "Zmień status wybranych";
            this.zmienStatusToolStripMenuItem.Click += new System.EventHandler(this.OnChangeStatusClick);
            // 
            // pokazDokumentToolStripMenuItem
            // 
            this.pokazDokumentToolStripMenuItem.Name = "pokazDokumentToolStripMenuItem";
            this.pokazDokumentToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.pokazDokumentToolStripMenuItem.Text = "Pokaż dokument";
            this.pokazDokumentToolStripMenuItem.Click += new System.EventHandler(this.pokazDokumentToolStripMenuItem_Click);
            // 
            // naukaSymboliToolStripMenuItem
            // 
            this.naukaSymboliToolStripMenuItem.Name = "naukaSymboliToolStripMenuItem";
            this.naukaSymboliToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.naukaSymboliToolStripMenuItem.Text = "Naucz symbole towarów";
            this.naukaSymboliToolStripMenuItem.Click += new System.EventHandler(this.naukaSymboliToolStripMenuItem_Click);
            // 
            // anulowaneZamowieniaToolStripMenuItem
            // 
            this.anulowaneZamowieniaToolStripMenuItem.Name = "anulowaneZamowieniaToolStripMenuItem";
            this.anulowaneZamowieniaToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.anulowaneZamowieniaToolStripMenuItem.Text = "Przetwórz anulowane zamówienia";
            this.anulowaneZamowieniaToolStripMenuItem.Click += new System.EventHandler(this.StartProcessOrderList);
            // 
            // zwrotyToolStripMenuItem
            // 
            this.zwrotyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importujZwrotyToolStripMenuItem,
            this.aktualizacjaZwrotnaToolStripMenuItem});
            this.zwrotyToolStripMenuItem.Name = "zwrotyToolStripMenuItem";
            this.zwrotyToolStripMenuItem.Size = new System.Drawing.Size(100, 20);
            this.zwrotyToolStripMenuItem.Text = "Zwroty i sklep";
            // 
            // importujZwrotyToolStripMenuItem
            // 
            this.importujZwrotyToolStripMenuItem.Name = "importujZwrotyToolStripMenuItem";
            this.importujZwrotyToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.importujZwrotyToolStripMenuItem.Text = "Importuj zaznaczone zwroty";
            this.importujZwrotyToolStripMenuItem.Click += new System.EventHandler(this.StartImportOrderReturnsClick);
            // 
            // aktualizacjaZwrotnaToolStripMenuItem
            // 
            this.aktualizacjaZwrotnaToolStripMenuItem.Name = "aktualizacjaZwrotnaToolStripMenuItem";
            this.aktualizacjaZwrotnaToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.aktualizacjaZwrotnaToolStripMenuItem.Text = "Aktualizacja zwrotna";
            this.aktualizacjaZwrotnaToolStripMenuItem.Click += new System.EventHandler(this.StartBackgroundSyncClick);
            // 
            // towaryToolStripMenuItem
            // 
            this.towaryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.produktyToolStripMenuItem,
            this.porownajListyTowarowToolStripMenuItem,
            this.eksportKontrahentowToolStripMenuItem,
            this.numeryPrzesylekToolStripMenuItem});
            this.towaryToolStripMenuItem.Name = "towaryToolStripMenuItem";
            this.towaryToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.towaryToolStripMenuItem.Text = "Towary";
            // 
            // produktyToolStripMenuItem
            // 
            this.produktyToolStripMenuItem.Name = "produktyToolStripMenuItem";
            this.produktyToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.produktyToolStripMenuItem.Text = "Towary (ERP i sklep)";
            this.produktyToolStripMenuItem.Click += new System.EventHandler(this.produktyToolStripMenuItem_Click);
            // 
            // porownajListyTowarowToolStripMenuItem
            // 
            this.porownajListyTowarowToolStripMenuItem.Name = "porownajListyTowarowToolStripMenuItem";
            this.porownajListyTowarowToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.porownajListyTowarowToolStripMenuItem.Text = "Porównaj listy towarów";
            this.porownajListyTowarowToolStripMenuItem.Click += new System.EventHandler(this.porownajListyTowarowToolStripMenuItem_Click);
            // 
            // eksportKontrahentowToolStripMenuItem
            // 
            this.eksportKontrahentowToolStripMenuItem.Name = "eksportKontrahentowToolStripMenuItem";
            this.eksportKontrahentowToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.eksportKontrahentowToolStripMenuItem.Text = "Eksport kontrahentów";
            this.eksportKontrahentowToolStripMenuItem.Click += new System.EventHandler(this.eksportKontrahentowToolStripMenuItem_Click);
            // 
            // numeryPrzesylekToolStripMenuItem
            // 
            this.numeryPrzesylekToolStripMenuItem.Name = "numeryPrzesylekToolStripMenuItem";
            this.numeryPrzesylekToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.numeryPrzesylekToolStripMenuItem.Text = "Numery przesyłek i faktur";
            this.numeryPrzesylekToolStripMenuItem.Click += new System.EventHandler(this.numeryPrzesylekToolStripMenuItem_Click);
            // 
            // oneClickToolStripMenuItem
            // 
            this.oneClickToolStripMenuItem.Enabled = false;
            this.oneClickToolStripMenuItem.Name = "oneClickToolStripMenuItem";
            this.oneClickToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.oneClickToolStripMenuItem.Text = "OneClick";
            // 
            // narzedziaToolStripMenuItem
            // 
            this.narzedziaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetAktualizacjiZwrotnejToolStripMenuItem,
            this.polaczeniaBazToolStripMenuItem,
            this.filtrDokumentowToolStripMenuItem,
            this.mapowanieFlagToolStripMenuItem,
            this.indeksyToolStripMenuItem,
            this.wyroznikMapowaniaToolStripMenuItem,
            this.narzedziaNexoToolStripMenuItem,
            this.usunRelacjeToolStripMenuItem,
            this.aktualizacjaBrokeraToolStripMenuItem,
            this.debugHttpToolStripMenuItem,
            this.drukarkaToolStripMenuItem,
            this.czyszczenieLogowToolStripMenuItem});
            this.narzedziaToolStripMenuItem.Name = "narzedziaToolStripMenuItem";
            this.narzedziaToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.narzedziaToolStripMenuItem.Text = "Narzędzia";
            // 
            // resetAktualizacjiZwrotnejToolStripMenuItem
            // 
            this.resetAktualizacjiZwrotnejToolStripMenuItem.Name = "resetAktualizacjiZwrotnejToolStripMenuItem";
            this.resetAktualizacjiZwrotnejToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.resetAktualizacjiZwrotnejToolStripMenuItem.Text = "Reset aktualizacji zwrotnej";
            this.resetAktualizacjiZwrotnejToolStripMenuItem.Click += new System.EventHandler(this.resetAktualizacjiZwrotnejToolStripMenuItem_Click);
            // 
            // polaczeniaBazToolStripMenuItem
            // 
            this.polaczeniaBazToolStripMenuItem.Name = "polaczeniaBazToolStripMenuItem";
            this.polaczeniaBazToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.polaczeniaBazToolStripMenuItem.Text = "Połączenia z bazą danych";
            this.polaczeniaBazToolStripMenuItem.Click += new System.EventHandler(this.polaczeniaBazToolStripMenuItem_Click);
            // 
            // filtrDokumentowToolStripMenuItem
            // 
            this.filtrDokumentowToolStripMenuItem.Name = "filtrDokumentowToolStripMenuItem";
            this.filtrDokumentowToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.filtrDokumentowToolStripMenuItem.Text = "Filtr dokumentów";
            this.filtrDokumentowToolStripMenuItem.Click += new System.EventHandler(this.filtrDokumentowToolStripMenuItem_Click);
            // 
            // mapowanieFlagToolStripMenuItem
            // 
            this.mapowanieFlagToolStripMenuItem.Name = "mapowanieFlagToolStripMenuItem";
            this.mapowanieFlagToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.mapowanieFlagToolStripMenuItem.Text = "Mapowanie flag";
            this.mapowanieFlagToolStripMenuItem.Click += new System.EventHandler(this.mapowanieFlagToolStripMenuItem_Click);
            // 
            // indeksyToolStripMenuItem
            // 
            this.indeksyToolStripMenuItem.Name = "indeksyToolStripMenuItem";
            this.indeksyToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.indeksyToolStripMenuItem.Text = "Indeksy bazy danych";
            this.indeksyToolStripMenuItem.Click += new System.EventHandler(this.indeksyToolStripMenuItem_Click);
            // 
            // wyroznikMapowaniaToolStripMenuItem
            // 
            this.wyroznikMapowaniaToolStripMenuItem.Name = "wyroznikMapowaniaToolStripMenuItem";
            this.wyroznikMapowaniaToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.wyroznikMapowaniaToolStripMenuItem.Text = "Wyróżnik mapowania kategorii";
            this.wyroznikMapowaniaToolStripMenuItem.Click += new System.EventHandler(this.wyroznikMapowaniaToolStripMenuItem_Click);
            // 
            // narzedziaNexoToolStripMenuItem
            // 
            this.narzedziaNexoToolStripMenuItem.Name = "narzedziaNexoToolStripMenuItem";
            this.narzedziaNexoToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.narzedziaNexoToolStripMenuItem.Text = "Narzędzia nexo";
            this.narzedziaNexoToolStripMenuItem.Click += new System.EventHandler(this.narzedziaNexoToolStripMenuItem_Click);
            // 
            // usunRelacjeToolStripMenuItem
            // 
            this.usunRelacjeToolStripMenuItem.Name = "usunRelacjeToolStripMenuItem";
            this.usunRelacjeToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.usunRelacjeToolStripMenuItem.Text = "Usuń relacje nieistniejących dokumentów";
            this.usunRelacjeToolStripMenuItem.Click += new System.EventHandler(this.usunRelacjeToolStripMenuItem_Click);
            // 
            // aktualizacjaBrokeraToolStripMenuItem
            // 
            this.aktualizacjaBrokeraToolStripMenuItem.Name = "aktualizacjaBrokeraToolStripMenuItem";
            this.aktualizacjaBrokeraToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.aktualizacjaBrokeraToolStripMenuItem.Text = "Aktualizacja brokera";
            this.aktualizacjaBrokeraToolStripMenuItem.Click += new System.EventHandler(this.aktualizacjaBrokeraToolStripMenuItem_Click);
            // 
            // debugHttpToolStripMenuItem
            // 
            this.debugHttpToolStripMenuItem.Name = "debugHttpToolStripMenuItem";
            this.debugHttpToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.debugHttpToolStripMenuItem.Text = "Podgląd komunikacji HTTP";
            this.debugHttpToolStripMenuItem.Click += new System.EventHandler(this.debugHttpToolStripMenuItem_Click);
            // 
            // drukarkaToolStripMenuItem
            // 
            this.drukarkaToolStripMenuItem.Name = "drukarkaToolStripMenuItem";
            this.drukarkaToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.drukarkaToolStripMenuItem.Text = "Drukarka domyślna";
            this.drukarkaToolStripMenuItem.Click += new System.EventHandler(this.drukarkaToolStripMenuItem_Click);
            // 
            // czyszczenieLogowToolStripMenuItem
            // 
            this.czyszczenieLogowToolStripMenuItem.Name = "czyszczenieLogowToolStripMenuItem";
            this.czyszczenieLogowToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.czyszczenieLogowToolStripMenuItem.Text = "Czyszczenie logów";
            this.czyszczenieLogowToolStripMenuItem.Click += new System.EventHandler(this.czyszczenieLogowToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.odswiezToolStripButton,
            this.ordersSplitButton,
            this.actionToolStripButton,
            this.filterLabel,
            this.filterTextBox});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1184, 25);
            this.toolStrip.TabIndex = 1;
            // 
            // odswiezToolStripButton
            // 
            this.odswiezToolStripButton.Image = global::SubSync2.Properties.Resources.import;
            this.odswiezToolStripButton.Name = "odswiezToolStripButton";
            this.odswiezToolStripButton.Size = new System.Drawing.Size(70, 22);
            this.odswiezToolStripButton.Text = "Odśwież";
            this.odswiezToolStripButton.Click += new System.EventHandler(this.odswiezToolStripButton_Click);
            // 
            // ordersSplitButton
            // 
            this.ordersSplitButton.Enabled = false;
            this.ordersSplitButton.Image = global::SubSync2.Properties.Resources.eksport;
            this.ordersSplitButton.Name = "ordersSplitButton";
            this.ordersSplitButton.Size = new System.Drawing.Size(150, 22);
            this.ordersSplitButton.Text = "Utwórz możliwe (z 0)";
            this.ordersSplitButton.ButtonClick += new System.EventHandler(this.StartSyncOrders);
            // 
            // actionToolStripButton
            // 
            this.actionToolStripButton.Enabled = false;
            this.actionToolStripButton.Name = "actionToolStripButton";
            this.actionToolStripButton.Size = new System.Drawing.Size(60, 22);
            this.actionToolStripButton.Text = "OneClick";
            this.actionToolStripButton.Click += new System.EventHandler(this.actionToolStripButton_Click);
            // 
            // filterLabel
            // 
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(36, 22);
            this.filterLabel.Text = "Filtr:";
            // 
            // filterTextBox
            // 
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(200, 25);
            this.filterTextBox.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.filterTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnFilterKeyPress);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 49);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.ordersSplitContainer);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.activityGrid);
            this.mainSplitContainer.Size = new System.Drawing.Size(1184, 590);
            this.mainSplitContainer.SplitterDistance = 430;
            this.mainSplitContainer.TabIndex = 2;
            // 
            // ordersSplitContainer
            // 
            this.ordersSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ordersSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.ordersSplitContainer.Name = "ordersSplitContainer";
            // 
            // ordersSplitContainer.Panel1
            // 
            this.ordersSplitContainer.Panel1.Controls.Add(this.tabControl);
            // 
            // ordersSplitContainer.Panel2
            // 
            this.ordersSplitContainer.Panel2.Controls.Add(this.orderDetailsControl);
            this.ordersSplitContainer.Size = new System.Drawing.Size(1184, 430);
            this.ordersSplitContainer.SplitterDistance = 840;
            this.ordersSplitContainer.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.ordersTabPage);
            this.tabControl.Controls.Add(this.returnsTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(840, 430);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // ordersTabPage
            // 
            this.ordersTabPage.Location = new System.Drawing.Point(4, 22);
            this.ordersTabPage.Name = "ordersTabPage";
            this.ordersTabPage.Size = new System.Drawing.Size(832, 404);
            this.ordersTabPage.TabIndex = 0;
            this.ordersTabPage.Text = "Zamówienia";
            this.ordersTabPage.UseVisualStyleBackColor = true;
            // 
            // returnsTabPage
            // 
            this.returnsTabPage.Location = new System.Drawing.Point(4, 22);
            this.returnsTabPage.Name = "returnsTabPage";
            this.returnsTabPage.Size = new System.Drawing.Size(832, 404);
            this.returnsTabPage.TabIndex = 1;
            this.returnsTabPage.Text = "Zwroty";
            this.returnsTabPage.UseVisualStyleBackColor = true;
            // 
            // orderDetailsControl
            // 
            this.orderDetailsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderDetailsControl.Location = new System.Drawing.Point(0, 0);
            this.orderDetailsControl.Name = "orderDetailsControl";
            this.orderDetailsControl.Size = new System.Drawing.Size(340, 430);
            this.orderDetailsControl.TabIndex = 0;
            // 
            // activityGrid
            // 
            this.activityGrid.AllowUserToAddRows = false;
            this.activityGrid.AllowUserToDeleteRows = false;
            this.activityGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.activityGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.activityIconColumn});
            this.activityGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activityGrid.Location = new System.Drawing.Point(0, 0);
            this.activityGrid.Name = "activityGrid";
            this.activityGrid.ReadOnly = true;
            this.activityGrid.RowHeadersVisible = false;
            this.activityGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.activityGrid.Size = new System.Drawing.Size(1184, 156);
            this.activityGrid.TabIndex = 0;
            this.activityGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.activityGrid_CellDoubleClick);
            // 
            // activityIconColumn
            // 
            // Declared here because Mono generates an Image property (Binding_Activity.Icon) as a text column.
            this.activityIconColumn.DataPropertyName = "Icon";
            this.activityIconColumn.FillWeight = 5F;
            this.activityIconColumn.Name = "Icon";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.connectionStatusLabel,
            this.toolStripProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 639);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1184, 22);
            this.statusStrip.TabIndex = 3;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(900, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.Image = global::SubSync2.Properties.Resources.Disconnect;
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            this.connectionStatusLabel.Size = new System.Drawing.Size(120, 17);
            this.connectionStatusLabel.Text = "ERP";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar.Visible = false;
            // 
            // activityTimer
            // 
            this.activityTimer.Enabled = true;
            this.activityTimer.Interval = 1000;
            this.activityTimer.Tick += new System.EventHandler(this.activityTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 661);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = global::SubSync2.Properties.Resources.subsync;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SubSync2";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.ordersSplitContainer.Panel1.ResumeLayout(false);
            this.ordersSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ordersSplitContainer)).EndInit();
            this.ordersSplitContainer.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.activityGrid)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem plikToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem konfiguracjaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem harmonogramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zamknijToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pobierzListeZamowienToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importujZamowieniaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zmienStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pokazDokumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem naukaSymboliToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anulowaneZamowieniaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zwrotyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importujZwrotyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktualizacjaZwrotnaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem towaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produktyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porownajListyTowarowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eksportKontrahentowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem numeryPrzesylekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oneClickToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem narzedziaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetAktualizacjiZwrotnejToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem polaczeniaBazToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filtrDokumentowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapowanieFlagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indeksyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wyroznikMapowaniaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem narzedziaNexoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usunRelacjeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktualizacjaBrokeraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugHttpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drukarkaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem czyszczenieLogowToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton odswiezToolStripButton;
        private System.Windows.Forms.ToolStripSplitButton ordersSplitButton;
        private System.Windows.Forms.ToolStripButton actionToolStripButton;
        private System.Windows.Forms.ToolStripLabel filterLabel;
        private System.Windows.Forms.ToolStripTextBox filterTextBox;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.SplitContainer ordersSplitContainer;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage ordersTabPage;
        private System.Windows.Forms.TabPage returnsTabPage;
        private LorbeTor.OrderInformationsControl orderDetailsControl;
        private System.Windows.Forms.DataGridView activityGrid;
        private System.Windows.Forms.DataGridViewImageColumn activityIconColumn;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripStatusLabel connectionStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.Timer activityTimer;
        private OrderListPresenter ordersGrid;
    }
}
