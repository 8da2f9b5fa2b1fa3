using Broker.BrokerTypes;
using SOLVONIX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SubSync2
{
    /// <summary>
    /// The orders tab: the shop's order list with the actions the main window runs on the checked
    /// orders.
    /// </summary>
    internal class OrderListPresenter : OrderTableBase
    {
        private readonly HiddenOrders hiddenOrders;
        private SortableBindingList<Binding_OrderListItem> _bindingList = new SortableBindingList<Binding_OrderListItem>();

        public event EventHandler _loadOrdersEventHandler;
        public event EventHandler<OrderListItem[]> _saveToFileEventHandler;
        public event EventHandler<OrderListItem[]> _oznaczJakoZaimportowaneHandler;
        public event EventHandler<OrderListItem[]> _dokumentSprzedażyWPDFNaEmailHandler;
        public event EventHandler<OrderListItem[]> _dokumentSprzedażyWPDFDoSklepuHandler;
        public event EventHandler<OrderListItem[]> _rejestrujWKSeFHandler;
        public event EventHandler _zmienStatusToolStripMenuItemHandler;

        private ToolStripButton odswiezToolStripButton;
        private ToolStripMenuItem oznaczJakoZaimportowaneToolStripMenuItem;
        private ToolStripMenuItem zmienStatusToolStripMenuItem;
        private ToolStripMenuItem dokumentSprzedazyWPDFDoSklepuToolStripMenuItem;
        private ToolStripMenuItem dokumentSprzedazyWPDFNaEmailToolStripMenuItem;
        private ToolStripMenuItem rejestrujWKSeFToolStripMenuItem;
        private ToolStripMenuItem zapiszDoPlikuToolStripMenuItem;
        private ToolStripMenuItem ukryjToolStripMenuItem;

        public OrderListPresenter(HiddenOrders hiddenOrders)
        {
            this.hiddenOrders = hiddenOrders;
            InitializeComponent();
            AssignFormColumn<Binding_OrderListItem>();
            OrdersTableType = OrderTables.Orders;
        }

        /// <summary>
        /// Empties the list before it is loaded again.
        /// </summary>
        internal void Reload()
        {
            SetOrderItems(new SortableBindingList<Binding_OrderListItem>());
        }

        internal void SetOrderItems(SortableBindingList<Binding_OrderListItem> bindingList)
        {
            _bindingList = bindingList;
            AssignFormColumn<Binding_OrderListItem>(_bindingList);
        }

        /// <summary>
        /// The orders of the selected rows.
        /// </summary>
        internal IEnumerable<OrderListItem> GetSelectedOrders()
        {
            return GetSelectedItems<Binding_OrderListItem>().Select(m => m.Order).ToArray();
        }

        /// <summary>
        /// The orders of the checked rows.
        /// </summary>
        internal OrderListItem[] GetCheckedOrders()
        {
            return GetPagedItems<Binding_OrderListItem>().Select(m => m.Order).ToArray();
        }

        /// <summary>
        /// The rows of the given orders, for a refresh of their marks.
        /// </summary>
        internal IEnumerable<Binding_OrderListItem> GetRows()
        {
            return _bindingList;
        }

        private void RaiseWithCheckedOrders(EventHandler<OrderListItem[]> handler)
        {
            OrderListItem[] orders = GetCheckedOrders();
            if (orders.Length == 0)
            {
                return;
            }
            handler?.Invoke(this, orders);
        }

        private void odswiezToolStripButton_Click(object sender, EventArgs e) => _loadOrdersEventHandler?.Invoke(this, e);

        private void oznaczJakoZaimportowaneToolStripMenuItem_Click(object sender, EventArgs e) => RaiseWithCheckedOrders(_oznaczJakoZaimportowaneHandler);

        private void zmienStatusToolStripMenuItem_Click(object sender, EventArgs e) => _zmienStatusToolStripMenuItemHandler?.Invoke(this, e);

        private void dokumentSprzedazyWPDFDoSklepuToolStripMenuItem_Click(object sender, EventArgs e) => RaiseWithCheckedOrders(_dokumentSprzedażyWPDFDoSklepuHandler);

        private void dokumentSprzedazyWPDFNaEmailToolStripMenuItem_Click(object sender, EventArgs e) => RaiseWithCheckedOrders(_dokumentSprzedażyWPDFNaEmailHandler);

        private void rejestrujWKSeFToolStripMenuItem_Click(object sender, EventArgs e) => RaiseWithCheckedOrders(_rejestrujWKSeFHandler);

        private void zapiszDoPlikuToolStripMenuItem_Click(object sender, EventArgs e) => RaiseWithCheckedOrders(_saveToFileEventHandler);

        /// <summary>
        /// Hides the selected orders from later lists; the ids are kept in the hidden-orders file.
        /// </summary>
        private void ukryjToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (OrderListItem order in GetSelectedOrders())
            {
                hiddenOrders.Add(long.Parse(order.id));
                _bindingList.Remove(_bindingList.First(m => m.Order == order));
            }
            hiddenOrders.Save();
            RaiseCheckedCount(this, null);
        }

        private void InitializeComponent()
        {
            odswiezToolStripButton = new ToolStripButton();
            oznaczJakoZaimportowaneToolStripMenuItem = new ToolStripMenuItem();
            zmienStatusToolStripMenuItem = new ToolStripMenuItem();
            dokumentSprzedazyWPDFDoSklepuToolStripMenuItem = new ToolStripMenuItem();
            dokumentSprzedazyWPDFNaEmailToolStripMenuItem = new ToolStripMenuItem();
            rejestrujWKSeFToolStripMenuItem = new ToolStripMenuItem();
            zapiszDoPlikuToolStripMenuItem = new ToolStripMenuItem();
            ukryjToolStripMenuItem = new ToolStripMenuItem();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // odswiezToolStripButton
            // 
            odswiezToolStripButton.Name = "odswiezToolStripButton";
            odswiezToolStripButton.Size = new System.Drawing.Size(60, 22);
            odswiezToolStripButton.Text = "Odśwież";
            odswiezToolStripButton.Click += odswiezToolStripButton_Click;
            // 
            // oznaczJakoZaimportowaneToolStripMenuItem
            // 
            oznaczJakoZaimportowaneToolStripMenuItem.Name = "oznaczJakoZaimportowaneToolStripMenuItem";
            oznaczJakoZaimportowaneToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            oznaczJakoZaimportowaneToolStripMenuItem.Text = "Oznacz jako zaimportowane";
            oznaczJakoZaimportowaneToolStripMenuItem.Click += oznaczJakoZaimportowaneToolStripMenuItem_Click;
            // 
            // zmienStatusToolStripMenuItem
            // 
            zmienStatusToolStripMenuItem.Name = "zmienStatusToolStripMenuItem";
            zmienStatusToolStripMenuItem.Size = new System.Drawing.Size(90, 22);
            zmienStatusToolStripMenuItem.Text = "Zmień status";
            zmienStatusToolStripMenuItem.Click += zmienStatusToolStripMenuItem_Click;
            // 
            // dokumentSprzedazyWPDFDoSklepuToolStripMenuItem
            // 
            dokumentSprzedazyWPDFDoSklepuToolStripMenuItem.Name = "dokumentSprzedazyWPDFDoSklepuToolStripMenuItem";
            dokumentSprzedazyWPDFDoSklepuToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            dokumentSprzedazyWPDFDoSklepuToolStripMenuItem.Text = "Dokument sprzedaży w PDF do sklepu";
            dokumentSprzedazyWPDFDoSklepuToolStripMenuItem.Click += dokumentSprzedazyWPDFDoSklepuToolStripMenuItem_Click;
            // 
            // dokumentSprzedazyWPDFNaEmailToolStripMenuItem
            // 
            dokumentSprzedazyWPDFNaEmailToolStripMenuItem.Name = "dokumentSprzedazyWPDFNaEmailToolStripMenuItem";
            dokumentSprzedazyWPDFNaEmailToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            dokumentSprzedazyWPDFNaEmailToolStripMenuItem.Text = "Dokument sprzedaży w PDF na e-mail";
            dokumentSprzedazyWPDFNaEmailToolStripMenuItem.Click += dokumentSprzedazyWPDFNaEmailToolStripMenuItem_Click;
            // 
            // rejestrujWKSeFToolStripMenuItem
            // 
            rejestrujWKSeFToolStripMenuItem.Name = "rejestrujWKSeFToolStripMenuItem";
            rejestrujWKSeFToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            rejestrujWKSeFToolStripMenuItem.Text = "Rejestruj w KSeF";
            rejestrujWKSeFToolStripMenuItem.Click += rejestrujWKSeFToolStripMenuItem_Click;
            // 
            // zapiszDoPlikuToolStripMenuItem
            // 
            zapiszDoPlikuToolStripMenuItem.Name = "zapiszDoPlikuToolStripMenuItem";
            zapiszDoPlikuToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            zapiszDoPlikuToolStripMenuItem.Text = "Zapisz do pliku";
            zapiszDoPlikuToolStripMenuItem.Click += zapiszDoPlikuToolStripMenuItem_Click;
            // 
            // ukryjToolStripMenuItem
            // 
            ukryjToolStripMenuItem.Name = "ukryjToolStripMenuItem";
            ukryjToolStripMenuItem.Size = new System.Drawing.Size(60, 22);
            ukryjToolStripMenuItem.Text = "Ukryj";
            ukryjToolStripMenuItem.Click += ukryjToolStripMenuItem_Click;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.Clear();
            toolStrip1.Items.AddRange(new ToolStripItem[] {
            odswiezToolStripButton,
            oznaczJakoZaimportowaneToolStripMenuItem,
            zmienStatusToolStripMenuItem,
            dokumentSprzedazyWPDFDoSklepuToolStripMenuItem,
            dokumentSprzedazyWPDFNaEmailToolStripMenuItem,
            rejestrujWKSeFToolStripMenuItem,
            zapiszDoPlikuToolStripMenuItem,
            ukryjToolStripMenuItem,
            сообщениеToolStripMenuItem});
            // 
            // OrderListPresenter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ZamówieniaControl";
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
