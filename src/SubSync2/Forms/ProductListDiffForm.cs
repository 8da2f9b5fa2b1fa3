/*
 * Compares the shop's product list, fetched through a broker on a background worker, with the
 * product list from the _sfera object, matching items by case-insensitive symbol, and shows one
 * grid row per shop product. CompareLists locks the form and runs FormModel_RefreshDataSource off
 * the UI thread; its completion handler then binds the rows and unlocks the form. The user ticks
 * rows through the checkbox column or the context menu, can filter by text, and picks a mode, a
 * parameter and a value in three chained combo boxes. btnAssign_Click checks that choice and runs
 * PerformProductAction on a second worker, which applies the action to every ERP id of each ticked
 * bound row. _dataSource holds the full comparison, and _sortableBindingList holds what the grid
 * currently shows.
 */
using SOLVONIX;
using SOLVONIX.Helpers;
using LorbeTor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using App.Resources2;

namespace SubSync2.Forms
{
  public partial class ProductListDiffForm : Form
  {
    /// <summary>
    /// Locks the form and drives toolStripProgressBar1 while a worker runs; each LockForm call is
    /// paired with an UnlockForm call in the matching completion handler.
    /// </summary>
    private FormLocker _formLocker = null;
    /// <summary>
    /// Full result of the last comparison, cleared and refilled in place. The filter always reads
    /// from here, so rows hidden by one filter come back under the next.
    /// </summary>
    readonly List<ProductRow> _dataSource = new List<ProductRow>();
    /// <summary>
    /// Rows currently bound to the grid: either a wrapper over all of _dataSource or a filtered
    /// copy. The summary, the menu actions and the assign action all read this list, so rows hidden
    /// by the filter are never acted on.
    /// </summary>
    SortableBindingList<ProductRow> _sortableBindingList = null;
    private Sfera _sfera = null;

    public ProductListDiffForm(Sfera sfera)
    {
      InitializeComponent();
      _formLocker = new FormLocker(this, toolStripProgressBar1);
      _sfera = sfera;

      // Keeps the designer text in Tag as a format template, so UpdateFilterSummary can re-format
      // it with a new count each time without losing the placeholder.
      lbDestination.Tag = lbDestination.Text;

      // cbMode is filled only once; picking a mode refills cbParameters, and picking a parameter
      // refills cbValue.
      cbMode.Items.AddRange(LorbeTor.EnumExtensions.GetOptionsWithLabels(typeof(ProductAction.Modes)));
    }

    #region Form Event Handlers

    private void ProductListDiffForm_Load(object sender, EventArgs e)
    {
      // The header depends on a runtime setting prefix and the module name, so it is set at load
      // time.
      colShopName.HeaderText = Settings.GetPrefixValue(Sfera.ModuleName) + Sfera.ModuleName;

      CompareLists();
    }

    private void toolStripButtonCompareLists_Click(object sender, EventArgs e)
    {
      CompareLists();
    }

    /// <summary>
    /// Pobieranie list towarów po obu stronach.
    /// </summary>
    private void CompareLists()
    {
      // A new worker is created on each refresh; both handlers are attached before RunWorkerAsync
      // so the completion is always observed.
      var worker = new BackgroundWorker();
      worker.DoWork += FormModel_RefreshDataSource;
      worker.RunWorkerCompleted += FormRefreshDataSourceCompleted;

      _formLocker.LockForm();
      worker.RunWorkerAsync();
    }

    private void FormRefreshDataSourceCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Binding happens only after the worker has finished, so the grid never sees the list while
      // it is being rebuilt.
      this.InvokeEx(FormModelToListView);
      _formLocker.UnlockForm();
    }

    /// <summary>
    /// Pobieranie list prpduktów z obu stron
    /// </summary>
    private void FormModel_RefreshDataSource(object sender, DoWorkEventArgs e)
    {
      try
      {
        this.InvokeEx(LockFilterControls);

        IEnumerable<Broker.BrokerTypes.ProductListItem> productsBroker = null;
        {
          // Pobieramy listę produktów ze sklepu.
          using (var broker = Broker.BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
          {
            // Whether service product descriptions are requested comes from the
            // GetServiceProductDescription setting.
            Broker.BrokerTypes.GetProductsListCommandResult products_result = broker.GetProductsListCommand(0, Settings.GetBool("GetServiceProductDescription"));
            productsBroker = products_result.ProductListItem;
          }
        }

        this.InvokeEx(UnlockFilterControls);

        IEnumerable<Broker.BrokerTypes.ProductListItem> productsErp = null;
        // The ERP list is requested through InvokeEx rather than directly on the worker thread.
        this.InvokeEx(() =>
        {
          productsErp = _sfera.PobierzListeTowarow(null);
        });

        // Wrzucamy pobrane produkty do grida.
        var dataSource = new List<ProductRow>();
        // Shop products drive the rows: each non-blank symbol gives one row, and ERP items with no
        // shop counterpart never appear. Every ERP item whose symbol matches, ignoring case, is
        // attached. Shop "ab1" against ERP "AB1" id 5 and "ab1" id 9 gives Ids_ERP {5, 9} and both
        // names joined with ";". A row with no match keeps Ids_ERP null, so IsBound is false.
        foreach (var productBroker in productsBroker)
        {
          if (string.IsNullOrWhiteSpace(productBroker.symbol) == true)
            continue;

          // Indeks produktu jest zdefiniowany. Produkt jest dodawany do listy.
          var product = new ProductRow
          { 
            Name_Shop = productBroker.name,
            Symbol_Shop = productBroker.symbol
          };

          // Wyszukujemy towar po indeksie.
          var productErps = productsErp.Where(a => string.Compare(a.symbol, productBroker.symbol, true) == 0);
          if (productErps.Any() == true)
          {
            product.Ids_ERP = productErps.Select(a => a.id).ToArray();
            product.Name_ERP = string.Join(";", productErps.Select(a => a.name));
          }

          dataSource.Add(product);
        }

        // _dataSource is replaced only after the whole list is built, so an exception in the loop
        // leaves the previous result in place.
        _dataSource.Clear();
        _dataSource.AddRange(dataSource);

        _sortableBindingList = new SortableBindingList<ProductRow>(_dataSource);
      }
      catch (Exception ex)
      {
        // Even after a failure a binding list exists, so the summary, filter and menu code that
        // read _sortableBindingList never get null. It wraps whatever _dataSource holds, either
        // the previous result or nothing.
        if (_sortableBindingList == null)
          _sortableBindingList = new SortableBindingList<ProductRow>(_dataSource);
        EventLog.Write(ex, null);
        Helper.ErrorBox(this, ex); 
      }
    }

    private void dgvCateg_KeyPress(object sender, KeyPressEventArgs e)
    {
      // UpdateFilterSummary commits the pending cell edit first, so a checkbox toggled by keyboard
      // is counted.
      UpdateFilterSummary();
    }

    private void dgvCateg_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
    }

    /// <summary>
    /// Zaznaczenie/odznaczenie produktów
    /// </summary>
    private void dgvCateg_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
    {
      UpdateFilterSummary();
    }

    /// <summary>
    /// Przypisanie produktów z insperowanymi do sklepu.
    /// </summary>
    private void btnAssign_Click(object sender, EventArgs e)
    {
      // Only rows that are both ticked and bound qualify, because unbound rows have no ERP ids to
      // act on.
      var action = GetProductAction();
      var prodInro = from l in _sortableBindingList where l.Selected == true && l.IsBound == true select l;
      if (prodInro.Any() == false)
      {
        Helper.MessageBox(this, "Nie wybrano żadnego towaru do powiązania.", null,
          MessageBoxIcon.Information);
        return;
      }
      else if (action.mode == ProductAction.Modes.Brak)
      {
        Helper.MessageBox(this, "Nie zdefiniowano akcji dla produktów.", null,
          MessageBoxIcon.Information);
        cbMode.DroppedDown = true;
        return;
      }
      else if (action.parameter == ProductAction.Parameters.Brak)
      {
        Helper.MessageBox(this, "Nie zdefiniowano parametru dla produktów.", null,
          MessageBoxIcon.Information);
        cbParameters.DroppedDown = true;
        return;
      }
      else if ((action.parameter == ProductAction.Parameters.Znacznik && action.znacznik == ProductAction.Znaczniki.Brak) ||
        (action.parameter != ProductAction.Parameters.Znacznik && !action.id.HasValue))
      {
        // Reached when the parameter is Znacznik and no marker was chosen, or when any other
        // parameter's value did not parse to an id in GetProductAction.
        Helper.MessageBox(this, "Nie zdefiniowano nazwy cechy, znacznika lub grupy dla produktów.", null,
          MessageBoxIcon.Information);
        cbValue.DroppedDown = true;
        return;
      }

      var msgBuilder = new System.Text.StringBuilder();
      msgBuilder.Append($"Czy na pewno zmienić parametr {action} dla ");
      // Lists at most three symbols; with five qualifying rows the text names the first three and
      // adds " i 2 pozostałych".
      msgBuilder.Append(string.Join(", ", prodInro.Take(3).Select(a => a.Symbol_Shop)));
      if (prodInro.Count() > 3)
        msgBuilder.Append($" i {prodInro.Count() - 3} pozostałych");

      var msgBoxResult = Helper.MessageBox(this, msgBuilder.ToString(), Program.Title,
        MessageBoxIcon.Question, MessageBoxButtons.OKCancel);
      if (msgBoxResult != DialogResult.OK)
        return;

      // Uruchamiamy operację asynchroniczną
      var worker = new BackgroundWorker();
      worker.DoWork += btnAssign_DoWork;
      worker.RunWorkerCompleted += btnAssign_RunWorkerCompleted;

      // The form stays locked until btnAssign_RunWorkerCompleted unlocks it.
      _formLocker.LockForm();
      worker.RunWorkerAsync(new object[] { action, prodInro.ToArray() });
    }

    private void btnAssign_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      _formLocker.UnlockForm();
      // Unpacked in the order btnAssign_DoWork packs them: failures first, then successes. Both
      // count ERP ids, not rows.
      int failures = (int)((object[])e.Result)[0];
      int successes = (int)((object[])e.Result)[1];

      var msg = $"Zakończono operację.";
      if (failures > 0)
        msg += $" Wystąpiły nieznane błędy. Poniżej ostatnie {failures} zdarzeń.";
      else
        msg += $" Wszystko przebiegło pomyślnie.";
      Helper.MessageBox(this, msg, null, failures > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
    }

    /// <summary>
    /// Zaznaczenie/odznaczenie produktów
    /// </summary>
    private void dgvCateg_ContextMenuStripWatcher_ItemClicked(object sender, EventArgs e)
    {
      // Both items act only on the highlighted grid rows: the first ticks them, the second unticks
      // them.
      if (sender == toolStripMenuItemAssignSelected || sender == toolStripMenuItemAssignSelectedAssginedOnly)
      {
        foreach (ProductRow selectedRow in dgvCateg.SelectedRows.Cast<DataGridViewRow>().Select(row => row.DataBoundItem as ProductRow))
        {
          selectedRow.Selected = sender == toolStripMenuItemAssignSelected;
        }
      }
      else if (sender == toolStripMenuItem_SelectAssigned)
      {
        foreach (var product in from p in _sortableBindingList select p)
        {
          // Overwrites every row in the current view, so ticks on unbound rows are cleared.
          product.Selected = (product.IsBound == true);
        }
      }
      else if (sender == toolStripMenuItem_UnselectAssigned)
      {
        foreach (var product in from p in _sortableBindingList select p)
        {
          // The mirror of the previous branch: only unbound rows end up ticked.
          product.Selected = (product.IsBound == false);
        }
      }
      else if (sender == toolStripMenuItem_Inverse)
      {
        foreach (var product in from p in _sortableBindingList select p)
        {
          product.Selected = !product.Selected;
        }
      }
      else if (sender == toolStripMenuItem_Copy)
      {
        // Copies the shop symbols of the highlighted rows, one per line; nothing is copied when no
        // row is highlighted.
        var text = string.Join("\r\n", dgvCateg.SelectedRows.Cast<DataGridViewRow>().Select(row => row.DataBoundItem as ProductRow).Select(p => p.Symbol_Shop));
        if (string.IsNullOrEmpty(text) == false)
          Clipboard.SetText(text);
      }
      else if (sender == toolStripMenuItem_UnselectAll)
      {
        foreach (ProductRow product in _sortableBindingList)
        {
          product.Selected = false;
        }
      }

      // Odświeżamy wyświetlane dane.
      dgvCateg.Invalidate();
      // ProductRow raises no change notifications, so the grid must be repainted to show the new
      // checkbox states.
      dgvCateg.Refresh();

      UpdateFilterSummary();
    }

    /// <summary>
    /// Uaktualnienie statystyk
    /// </summary>
    private void UpdateFilterSummary()
    {
      // Commits an in-progress checkbox edit so the counts include the click that triggered this
      // call.
      dgvCateg.EndEdit();
      // For 10 rows, 6 bound and 4 unbound, with 3 bound and 1 unbound ticked, this gives "Pobrano
      // 10", " rek. 6", " >< 4 >= 3/1".
      string summaryText = $"Pobrano {_sortableBindingList.Count()}\r\n" +
        $" rek. {_sortableBindingList.Count(p => p.IsBound == true)}\r\n" +
        $" >< {_sortableBindingList.Count(p => p.IsBound == false)} >= " +
        $"{_sortableBindingList.Where(p => p.Selected && p.IsBound == true).Count()}" +
        $"/{_sortableBindingList.Where(p => p.Selected && p.IsBound == false).Count()}";
      // Pokazujemy statystyki.
      lbSummary.Text = summaryText;
      // Fills the template kept in Tag with the number of rows the assign action would touch.
      lbDestination.Text = string.Format(lbDestination.Tag.ToString(), _sortableBindingList.Where(p => p.Selected && p.IsBound == true).Count());
    }

    /// <summary>
    /// Zmiana typu akcji powoduje aktualizację listy wyboru dostępnych parametrów akcji
    /// </summary>
    private void cbMode_SelectionChanged(object sender, EventArgs e)
    {
      cbParameters.Enabled = !string.IsNullOrEmpty(cbMode.Text);

      cbParameters.Items.Clear();
      cbParameters.Items.Clear();

      var action = GetProductAction();
      // The parameter list is rebuilt from the whole enum on each mode change; for mode Usuń the
      // entry at index 2 is then removed.
      cbParameters.Items.AddRange(LorbeTor.EnumExtensions.GetOptionsWithLabels(typeof(ProductAction.Parameters)));
      if (action.mode == ProductAction.Modes.Usuń)
      {
        cbParameters.Items.RemoveAt(2);
      }
      // Called directly so cbValue is cleared and refilled to match the new, still unselected
      // parameter list.
      cbParameters_SelectionChanged(null, null);
    }

    /// <summary>
    /// Zmiana parametru powoduje aktualizację listy dostępnych filtrów.
    /// </summary>
    private void cbParameters_SelectionChanged(object sender, EventArgs e)
    {
      // The value list depends on the parameter: marker options for Znacznik, or id and name pairs
      // for features or groups loaded with _sfera.sqlSrv.
      cbValue.Enabled = !string.IsNullOrEmpty(cbParameters.Text);
      cbValue.Text = string.Empty;
      cbValue.Items.Clear();

      var action = GetProductAction();
      if (action.parameter == ProductAction.Parameters.Znacznik)
      {
        cbValue.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(ProductAction.Znaczniki)));
      }
      else if (action.parameter == ProductAction.Parameters.Cechę)
      {
        cbValue.Items.AddRange(Sfera.PobierzCechyTowarow(_sfera.sqlSrv, _sfera is SferaNexo).Select(a => new IdNamePair(a.id.ToString(), a.value)).ToArray());
      }
      else if (action.parameter == ProductAction.Parameters.Grupę)
      {
        cbValue.Items.AddRange(Sfera.PobierzGrupyTowarow(_sfera.sqlSrv, _sfera is SferaNexo).Select(a => new IdNamePair(a.id.ToString(), a.value)).ToArray());
      }
    }

    /// <summary>
    /// Zwraca akację na podstawie wypełnionych parametrów.
    /// </summary>
    private ProductAction GetProductAction()
    {
      // Mode and parameter are parsed from the combo text ignoring case, and fall back to Brak
      // when empty or unrecognised; btnAssign_Click relies on these defaults to detect a missing
      // choice.
      var action = new ProductAction()
      {
        mode = cbMode.Text.ParseEnum(ProductAction.Modes.Brak, true),
        parameter = cbParameters.Text.ParseEnum(ProductAction.Parameters.Brak, true)
      };
      if (action.parameter == ProductAction.Parameters.Znacznik)
      {
        action.znacznik = cbValue.Text.ParseEnum(ProductAction.Znaczniki.Brak, true);
      }
      else
      {
        if (string.IsNullOrEmpty(cbValue.Text) == false)
        {
          try
          {
            // Non-marker values are IdNamePair texts; any parse or conversion error leaves id
            // null, which btnAssign_Click reports as a missing value.
            action.id = Convert.ToInt32(IdNamePair.Parse(cbValue.Text).id);
          }
          catch
          {
            action.id = null;
          }
        }
      }
      return action;
    }

    private void DiffList_KeyPress(object sender, KeyPressEventArgs e)
    {
      // The filter applies only when Enter is pressed.
      if (e.KeyChar != '\r')
        return;

      var filterString = tstbFilter.Text;
      // Case-insensitive substring match on shop symbol, ERP name or shop name, always against the
      // full _dataSource. A null field yields null and fails its test. An empty filter matches
      // every row, since IndexOf of an empty string is 0 and every row has a symbol.
      var datasource = _dataSource.Where(p =>
        (p.Symbol_Shop?.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0) ||
        (p.Name_ERP?.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0) ||
        (p.Name_Shop?.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
      // The ProductRow objects are shared with _dataSource, so ticks survive changing the filter.
      _sortableBindingList = new SortableBindingList<ProductRow>(datasource);
      dgvCateg.DataSource = _sortableBindingList;
    }

    /// <summary>
    /// Implementacja akcji
    /// </summary>
    private void btnAssign_DoWork(object sender, DoWorkEventArgs e)
    {
      int failures, successes;
      PerformProductAction(out failures, out successes);

      // This order must match the unpacking in btnAssign_RunWorkerCompleted.
      e.Result = new object[] { failures, successes };
    }

    /// <summary>
    /// Wykonanie przypisań produktów
    /// </summary>
    private void PerformProductAction(out int failures, out int successes)
    {
      // The action is read again through GetInvoke rather than from the combo boxes directly on
      // this worker thread.
      var action = this.GetInvoke<ProductAction>(GetProductActionInvoke);

      // The targets are recomputed from the current view when the work starts.
      var datasource = _sortableBindingList.Where(p => p.Selected == true && p.IsBound == true).ToArray();
      var count = datasource.Count();

      failures = 0;
      successes = 0;

      // Logujemy początek operacji.
      var msg = $"Rozpoczynam przypisanie produktów. Tryb: {action}. Liczba towarów: {count}";
      EventLog.Write(msg, EventLog.EventType.Information);

      foreach (var product in datasource)
      {
        EventLog.Write($"{product.Symbol_Shop}: {string.Join(", ", product.Ids_ERP)}{StringTable.TextItem23()}", EventLog.EventType.Information);
        // Each ERP id counts separately: a row with ids {5, 9} where 9 fails adds one success and
        // one failure, and the loop continues after an error.
        foreach (var productId in product.Ids_ERP)
        {
          try
          {
            _sfera.RunProductAction(action, productId);
            ++successes;
          }
          catch (Exception ex)
          {
            EventLog.Write(ex, $"Nie udało się wykonać operacji na produkcie id={productId}");
            ++failures;
          }
        }
      }

      // Logujemy zakończenie zadania.
      var msgEnd = $"Zakończono operację.";
      EventLog.Write(msgEnd, EventLog.EventType.Information);
    }
    #endregion

    #region Form Model
    /// <summary>
    /// A plain data row with no change notification; Bound and IsBound are derived from Ids_ERP on
    /// every read.
    /// </summary>
    class ProductRow
    {
      public string Symbol_Shop { get; set; }

      public string Bound => (IsBound ? "<>" : ">=");

      /// <summary>
      /// True only when Ids_ERP is non-null and has at least one element.
      /// </summary>
      public bool IsBound => (Ids_ERP?.Any() == true);

      public long[] Ids_ERP { get; set; }

      public string Name_Shop { get; set; }

      public string Name_ERP { get; set; }

      public bool Selected { get; set; }
    }

    #endregion

    #region Methods
    /// <summary>
    /// Przekazanie danych z formularza do widoku
    /// </summary>
    private void FormModelToListView()
    {
      statusStrip1.Text = string.Empty;

      // Column generation is off, so only the designer columns are shown, each bound through its
      // DataPropertyName.
      dgvCateg.AutoGenerateColumns = false;
      dgvCateg.DataSource = _sortableBindingList;

      UpdateFilterSummary();
    }

    /// <summary>
    /// Czyszczenie widoku przed pobraniem danych.
    /// Wykonywane z poziomu wątku UI.
    /// </summary>
    private void LockFilterControls()
    {
      if (dgvCateg.DataSource != null)
      {
        dgvCateg.DataSource = null;
      }
      statusStrip1.Text = "Pobieram informacje o produktach.";
    }

    /// <summary>
    /// Informacja o pobraniu produktów.
    /// Wykonywane z poziomu wątku UI.
    /// </summary>
    private void UnlockFilterControls()
    {
      statusStrip1.Text = "Pobrano produkty.";
    }

    /// <summary>
    /// Gives GetInvoke a method group with a ProductAction return type.
    /// </summary>
    private ProductAction GetProductActionInvoke()
    {
      return GetProductAction();
    }
    #endregion
  }
}
