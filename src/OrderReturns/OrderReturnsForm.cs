/*
 * Shows order returns in a grid panel built on OrderTableBase and adds two actions: opening a
 * selected return's page in the browser, and sending return PDFs to the shop. The constructor
 * builds the designer items, moves the context-menu items onto toolStrip1 and then disposes the
 * emptied menu. SetSferaProvider stores the factory used by the send task and makes the submenu
 * holding the send item visible; until it is called that submenu stays hidden. Sending starts on
 * the UI thread, which locks MainForm and logs returns that have no document. It finishes on a
 * worker task that reports back to MainForm and unlocks it.
 */
using App.Erp.Sync;
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using LorbeTor.Helpers;
using SubSync2;
using SubSync2.BLL.Interfaces;
using SubSync2.BLL.Model;
using SubSync2.BLL.Model.Command;
using SubSync2.BLL.Model.OrderReturn;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OrderReturns
{
    /// <summary>
    /// Панель таблицы проверки заказов возвратов
    /// </summary>
    internal class OrderReturnsForm : OrderTableBase
    {
        /// <summary>
        /// Привязанная к таблице коллекция
        /// </summary>
        private SOLVONIX.SortableBindingList<Binding_OrderReturnListItem> _bindingList = new SOLVONIX.SortableBindingList<Binding_OrderReturnListItem>();

        /// <summary>
        /// Событие вызова окна проверки документа заказа
        /// </summary>
        public event EventHandler _pokazDokumentHandler;

        /// <summary>
        /// Возвращает функцию Сфера
        /// </summary>
        private Func<SOLVONIX.Sfera> _getSfera;

        private System.ComponentModel.IContainer components = null;
        private ToolStripMenuItem печатьToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem заказановПоставщикуToolStripMenuItem;
        private ToolStripMenuItem открытьВБраузереToolStripMenuItem;

        /// <summary>
        /// Создаёт панель таблицы проверки заказов возвратов
        /// </summary>
        public OrderReturnsForm()
        {
            InitializeComponent();
            // Columns are bound here with no list; SetReturnItems binds them again with the real
            // collection.
            AssignFormColumn<Binding_OrderReturnListItem>();
            OrdersTableType = OrderTables.Returns;
            if (!DesignMode)
                сообщениеToolStripMenuItem.Text = StringTable.MessagePrefixText() + OrdersDataGridView.Columns[3].HeaderText;
            печатьToolStripMenuItem.Tag = StringTable.DocumentTagText();
            // The base-class item obslugiwaniuToolStripMenuItem is the one that opens the browser,
            // not открытьВБраузереToolStripMenuItem, whose Click is wired to SendPdfToShop.
            obslugiwaniuToolStripMenuItem.Click += ОткрытьВБраузереToolStripMenuItem_Click;
            Controls.Remove(contextMenuStrip1);
            // Items are copied to an array and detached from the holder first, so that disposing
            // it (Mono does not detach them on the move) does not dispose them.
            var itemsToMove = contextMenuStrip1.Items.Cast<ToolStripItem>().ToArray();
            contextMenuStrip1.Items.Clear();
            toolStrip1.Items.AddRange(itemsToMove);
            contextMenuStrip1.Dispose();
            base._cellEndEdit += OrderReturnTable__cellEndEdit;
        }

        /// <summary>
        /// Отображает колонку документа
        /// </summary>
        internal void ShowDocumentColumn()
        {
            OrdersDataGridView.Columns[StringTable.DocumentColumnName()].Visible = true;
        }

        /// <summary>
        /// При изменении активности ячеек
        /// </summary>
        private void OrderReturnTable__cellEndEdit(object sender, (int TotalRows, OrderTables TableType) e)
        {
            // The submenu is enabled only while the table reports at least one row.
            заказановПоставщикуToolStripMenuItem.Enabled = e.TotalRows > 0;
        }

        /// <summary>
        /// Возвращает элементы возвратов таблицы
        /// </summary>
        internal OrderReturnListItemVm[] GetReturnItems() =>
            GetPagedItems<Binding_OrderReturnListItem>().Select(d => d.OrderReturn).ToArray();

        /// <summary>
        /// Устанавливает параметры для формирования кнопки "Обработать" и контекстного меню
        /// </summary>
        public void SetSferaProvider(Func<SOLVONIX.Sfera> getSfera)
        {
            _getSfera = getSfera;
            заказановПоставщикуToolStripMenuItem.Visible = true;
            открытьВБраузереToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Обработка нажатия кнопки "Открыть в браузере"
        /// </summary>
        private void ОткрытьВБраузереToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected; zero or several rows do nothing.
            if (OrdersDataGridView.SelectedRows.Count != 1)
                return;

            try
            {
                var item = OrdersDataGridView.SelectedRows[0].DataBoundItem as Binding_OrderReturnListItem;
                var url = string.Empty;
                using (var brokerProxy = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    // The URL is built from the row Id, cast to RemoteOrSubId, and the row date;
                    // the proxy is disposed before the browser starts.
                    url = brokerProxy.GetReturnOrderUrl((RemoteOrSubId)item.Id, item.Date.dt);
                }
                ProcessStartHelper.Start(url);
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex, StringTable.OpenReturnUrlErrorText());
                OrderReturnTable_MouseDown(this, ex);
            }
        }

        /// <summary>
        /// Обработка нажатия пункта печати документа
        /// </summary>
        private void ПоказатьДокументыToolStripMenuItem_Click(object sender, EventArgs e) =>
            ShowDocument(sender, e);

        /// <summary>
        /// Отправляет PDF документов возвратов в магазин
        /// </summary>
        private void SendPdfToShop(object sender, EventArgs e)
        {
            var selectedOrders = GetReturnItems();
            if (selectedOrders.Length == 0)
                return;

            var senderForm = ParentForm as MainForm;
            senderForm.formLocker.LockForm();

            // For example, 5 returns give an activity title formatted with 5, although returns
            // without a document are dropped below.
            var actionName = string.Format(StringTable.SendReturnPdfsFormat(), selectedOrders.Length);
            var activity = senderForm.AddActivity(SubSync2.Properties.Resources.IconProcessing, actionName,
                isError: false, StringTable.TextItem21());

            // A blank or whitespace-only document means the return has no PDF to send, so it is
            // logged as a warning instead.
            var undefinedReports = selectedOrders.Where(d => string.IsNullOrWhiteSpace(d.document));

            foreach (var item in undefinedReports)
            {
                // добавляем в лог все интересующие нас элементы
                activity.Details.Append($"{StringTable.ReturnLabelText()}{item.return_id}{StringTable.UndefinedDocumentText()}", true);
                activity.HasWarning = true;
            }
            // убираем их из дальнейшей работы
            selectedOrders = selectedOrders.Except(undefinedReports).ToArray();

            // Fire-and-forget: MainForm stays locked until SendPdfTask unlocks it in its InvokeEx
            // callback.
            Task.Run(() => SendPdfTask(selectedOrders, senderForm, activity));
        }

        /// <summary>
        /// Задача отправки документов заказов
        /// </summary>
        private void SendPdfTask(OrderReturnListItemVm[] selectedOrders, MainForm senderForm, Binding_Activity activity)
        {
            // An empty command is created first so AppendResults still has something to report if
            // the send throws.
            var serviceCommand = new ServiceCommand();
            Exception sendError = null;
            try
            {
                // A null _getSfera, or a result that is not ISferaOrderReturns, throws inside this
                // try and is reported as an error. The sfera is disposed right after the call.
                using (var sfera = _getSfera())
                    serviceCommand = Program.OrderReturnFeedback
                        .SendOrderReturnPdfToShopByListItem(selectedOrders, (ISferaOrderReturns)sfera);
            }
            catch (Exception ex)
            {
                sendError = ex;
                SOLVONIX.EventLog.Write(ex, ex.Message);
            }

            // Runs after both success and failure, so the activity is always marked done and the
            // form is unlocked.
            FormExtensions.InvokeEx(senderForm, () =>
            {
                ActivityExtensions.AppendResults(activity, serviceCommand);
                if (sendError != null)
                {
                    activity.Details.Append(sendError.Message);
                    activity.HasError = true;
                }
                activity.IsDone = true;
                senderForm.formLocker.UnlockForm();
            });
        }

        /// <summary>
        /// Обновляет таблицу
        /// </summary>
        internal void SetReturnItems(SOLVONIX.SortableBindingList<Binding_OrderReturnListItem> bindingList)
        {
            // Replaces the collection that GetReturnItems and the grid read from, then rebinds the
            // columns to it.
            _bindingList = bindingList;
            AssignFormColumn<Binding_OrderReturnListItem>(_bindingList);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The send item is built as a child of заказановПоставщикуToolStripMenuItem. Both are
        /// hidden until SetSferaProvider shows them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            печатьToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip1 = new ContextMenuStrip(components);
            заказановПоставщикуToolStripMenuItem = new ToolStripMenuItem();
            открытьВБраузереToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // печатьToolStripMenuItem
            // 
            печатьToolStripMenuItem.Name = StringTable.PrintMenuItemName();
            печатьToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            печатьToolStripMenuItem.Text = StringTable.PrintMenuItemText();
            печатьToolStripMenuItem.Click += ПоказатьДокументыToolStripMenuItem_Click;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { печатьToolStripMenuItem, заказановПоставщикуToolStripMenuItem });
            contextMenuStrip1.Name = StringTable.ContextMenuName();
            contextMenuStrip1.Size = new System.Drawing.Size(189, 70);
            // 
            // заказановПоставщикуToolStripMenuItem
            // 
            заказановПоставщикуToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { открытьВБраузереToolStripMenuItem });
            заказановПоставщикуToolStripMenuItem.Name = StringTable.CachedString5365();
            заказановПоставщикуToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            заказановПоставщикуToolStripMenuItem.Text = StringTable.CachedString5366();
            заказановПоставщикуToolStripMenuItem.Visible = false;
            // 
            // открытьВБраузереToolStripMenuItem
            // 
            открытьВБраузереToolStripMenuItem.Name = StringTable.SendPdfMenuItemName();
            открытьВБраузереToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            открытьВБраузереToolStripMenuItem.Text = StringTable.SendPdfMenuItemText();
            открытьВБраузереToolStripMenuItem.Click += SendPdfToShop;
            открытьВБраузереToolStripMenuItem.Visible = false;
            // 
            // OrderReturnsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = StringTable.OrderReturnTableName();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
