/*
 * Adjusts the Sfera connection tab for the current store platform and licence, and fills the
 * form's controls from stored settings. It also loads the Sfera database list and tests the
 * connection. LoadSettings matches every nested control found by CollectChildControls to a
 * settings key built from the control's name. It then calls the state-sync handlers with null
 * arguments and only afterwards subscribes a few change handlers. Loading databases and testing
 * the connection each run on a BackgroundWorker. ConfigFormLocker locks the form before the worker
 * starts, and the completion handler unlocks it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using InsERT.Moria.ModelDanych;
using SOLVONIX;
using SOLVONIX.Helpers;
using static SOLVONIX.License;
using LorbeTor;
using LorbeTor.Controls;
using TextBox = System.Windows.Forms.TextBox;
using LorbeTor.Forms;
using Broker;
using Broker.BrokerTypes;

namespace SubSync2.Forms
{
  public partial class ConfigForm : FormBase
  {
    /// <summary>
    /// Keeps exactly one of TabPage170 and TabPage179, depending on the REVERSE_ORDERS scope, then
    /// retitles, refills or hides controls per platform. Later checks override earlier ones: on
    /// IdoSell, the titles set in the first two lines are replaced further down.
    /// </summary>
    private void ApplyPlatformLayout()
    {
      TabPage170.Text = "Tutaj skonfigurujesz połączenie SubSync2 ze Sferą.   Platforma: " + Program.StorePlatform.GetStorePlatformAsString();
      TabPage179.Text = "Tutaj skonfigurujesz połączenie SubSync2 ze Sferą.   Platforma: " + Program.StorePlatform.GetStorePlatformAsString();

      if (this.scope.HasFlag(Scope.REVERSE_ORDERS))
      {
        TablessControl397.TabPages.Remove(TabPage179);
      }
      else
      {
        TablessControl397.TabPages.Remove(TabPage170);
      }

      // ComboBox109 gets a single platform-specific entry. On Amazon it keeps its existing items.
      // Panel180 is shown only for Magento, and only inside this last branch.
      if (Program.StorePlatform == StorePlatform.EBAY)
      {
        ComboBox109.Items.Clear();
        ComboBox109.Items.Add("Wystawiona");
      }
      else if (Program.StorePlatform == StorePlatform.Amazon)
      {
      }
      else
      {
        Panel180.Visible = Program.StorePlatform == StorePlatform.Magento;
        ComboBox109.Items.Clear();
        ComboBox109.Items.Add("Nowe");
      }

      if (Program.StorePlatform == StorePlatform.EConsularnaIE)
      {
        // Replace leaves the group title unchanged if it does not contain the bracketed token.
        GroupBox171.Text = GroupBox171.Text.Replace("[ Sferze ]", "Se@il");
        DataGridViewTextBoxColumn175.HeaderText = "Nazwa datamodułu w Se@il";
      }

      if (Program.StorePlatform == StorePlatform.IdoSell)
      {
        TabPage170.Text = "Konfiguracja IdoSell";
        TabPage179.Text = "Konfiguracja IdoSell";
      }

      // With a SubiektXL licence this label and combo are hidden, except on EConsularnaIE where
      // they stay visible.
      if (Program.Licensing.HasFeature(Features.SubiektXL) && Program.StorePlatform != StorePlatform.EConsularnaIE)
      {
        Label313.Visible = false;
        ComboBox312.Visible = false;
      }

      // On platforms without address mapping, both mapping rows are hidden and their link texts
      // are cleared.
      if (MainForm.NoAddressPlatforms.Contains(Program.StorePlatform))
      {
        Label392.Visible = false;
        LinkLabel396.Visible = false;
        LinkLabel396.Text = null;
        Label425.Visible = false;
        LinkLabel424.Visible = false;
        LinkLabel424.Text = null;
      }
    }

    /// <summary>
    /// Builds each settings key by removing a type prefix ("num", "chk", "cb", "txt", "rb") from
    /// the control's Name. For example, a CheckBox named "chkFoo" reads Settings.GetBool("Foo").
    /// Replace removes every occurrence of the prefix, not only a leading one. A name that becomes
    /// empty is skipped.
    /// </summary>
    private void LoadSettings()
    {
      List<Control> list = this.CollectChildControls(this);
      string setting_name;
      foreach (Control item in list)
      {
        setting_name = "";

        // Controls tagged "dntstg" are never filled from settings.
        if (item.Tag != null && item.Tag.ToString() == "dntstg")
          continue;

        if (item is NumericUpDown)
        {
          setting_name = item.Name.Replace("num", "");
          if (!string.IsNullOrEmpty(setting_name))
          {
            decimal @decimal = Settings.GetDecimal(setting_name);
            // A stored value outside Minimum..Maximum is ignored and the control keeps its current
            // value, because the Value setter would throw.
            if (((NumericUpDown)item).Minimum <= @decimal && ((NumericUpDown)item).Maximum >= @decimal)
            {
              ((NumericUpDown)item).Value = @decimal;
            }
          }
        }
        else if (item is CheckBox)
        {
          setting_name = item.Name.Replace("chk", "");
          if (!string.IsNullOrEmpty(setting_name))
          {
            ((CheckBox)item).Checked = Settings.GetBool(setting_name);
          }
        }
        else if (item is ComboBox)
        {
          setting_name = item.Name.Replace("cb", "");
          ComboBox comboBox = (ComboBox)item;
          if (!string.IsNullOrEmpty(setting_name))
          {
            // A DropDownList combo cannot take arbitrary text, so index 0 is selected first. Then
            // the item whose ParsePrefixValue equals the stored string is selected; if several
            // match, the last one wins. Any exception is swallowed and the selection stays
            // wherever it got to.
            if (comboBox.DropDownStyle == ComboBoxStyle.DropDownList && comboBox.Items.Count > 0)
            {
              try
              {
                comboBox.SelectedIndex = 0;
                foreach (object item2 in comboBox.Items)
                {
                  if (Settings.ParsePrefixValue(item2.ToString()) == Settings.GetString(setting_name))
                  {
                    comboBox.SelectedItem = item2;
                  }
                }
              }
              catch
              {
              }

              // The continue skips the plain Text assignment below. An editable combo, or a list
              // with no items, gets the stored text instead.
              continue;
            }

            (item as ComboBox).Text = Settings.GetString(setting_name);
          }
        }
        else if (item is TextBox || item is MaskedTextBox)
        {
          setting_name = item.Name.Replace("txt", "");
          if (!string.IsNullOrEmpty(setting_name))
          {
            // Boxes that show a password character are read through GetStringMasked rather than
            // GetString.
            if (item is TextBox ? (item as TextBox).UseSystemPasswordChar : (item as MaskedTextBox).UseSystemPasswordChar)
            {
              item.Text = Settings.GetStringMasked(setting_name);
            }
            else
            {
              item.Text = Settings.GetString(setting_name);
            }
          }
        }
        else if (item is RadioButton)
        {
          setting_name = item.Name.Replace("rb", "");
          if (!string.IsNullOrEmpty(setting_name))
          {
            // The name encodes both key and value around "sep". For example, "rbModesep2" splits
            // into ["Mode", "2"], and the button is checked when GetInt("Mode") is 2. Any other
            // number of parts leaves the button untouched.
            string[] array = setting_name.Split(new string[1]
            {
              "sep"
            }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length == 2 && Settings.GetInt(array[0]).ToString() == array[1])
            {
              (item as RadioButton).Checked = true;
            }
          }
        }
      }
      // Any stored value other than 1 selects RadioButton209. BeginSave writes this choice back as
      // "1" or "0".
      if (Settings.GetInt("SfSettingProgram") == 1)
      {
        RadioButton208.Checked = true;
      }
      else
      {
        RadioButton209.Checked = true;
      }
      PrimaryMapping = Settings.GetObject<IdNamePairMapping>("SfSettingIdToKontrahentaMapping");
      SecondaryMapping = Settings.GetObject<IdNamePairMapping>("SfSettingIdToPlatnikMapping");
      if (!scope.HasFlag(Scope.REVERSE_ORDERS))
      {
        // CheckBox189 is only loaded outside REVERSE_ORDERS scope.
        CheckBox189.Checked = Settings.GetBool("SfSettingAlwaysReverse");
      }
      if (Program.StorePlatform == StorePlatform.Amazon)
      {
        CheckBox178.Checked = true;
        CheckBox178.Visible = false;
      }

      // These checks depend on the text boxes already having been filled by the loop above, so
      // they must stay after it.
      if (!string.IsNullOrEmpty(TextBox346.Text)) CheckBox144.Checked = true;
      if (!string.IsNullOrEmpty(TextBox347.Text)) CheckBox143.Checked = true;

      cbAllegroWebHookSecret_CheckedChanged(null, null);
      chkSubSync2WebHookSecret_CheckedChanged(null, null);

      // A missing mapping becomes an empty array, so the link's Tag holds an array rather than
      // null before RefreshStatusLinkText is called for that link.
      IdNamePair[] bankMapping = Settings.GetObject<IdNamePair[]>("SfSettingIdToBankMapping") ?? new IdNamePair[0];

      LinkLabel322.Tag = bankMapping;
      RefreshStatusLinkText(LinkLabel322);

      if (HasExtendedScope)
      {
        IdNamePair[] magentoMapping = Settings.GetObject<IdNamePair[]>("magentoPaymentToBankMapping") ?? new IdNamePair[0];

        LinkLabel387.Tag = magentoMapping;
        RefreshStatusLinkText(LinkLabel387);
        magentoMapping = (Settings.GetObject<IdNamePair[]>("SubSyncMagentoPaymentCurrencyToBankMapping") ?? new IdNamePair[0]);
        LinkLabel396.Tag = magentoMapping;
        RefreshStatusLinkText(LinkLabel396);
        magentoMapping = Settings.GetObject<IdNamePair[]>("SubSyncMagentoShippingtToTransporterMapping") ?? new IdNamePair[0];
        LinkLabel424.Tag = magentoMapping;
        RefreshStatusLinkText(LinkLabel424);
      }

      IdNamePair[] paymentMapping = Settings.GetObject<IdNamePair[]>("SubSyncBankToPaymentMapping") ?? new IdNamePair[0];

      LinkLabel323.Tag = paymentMapping;
      RefreshStatusLinkText(LinkLabel323);

      paymentMapping = Settings.GetObject<IdNamePair[]>("SubSyncCashboxToPaymentMapping") ?? new IdNamePair[0];
      LinkLabel324.Tag = paymentMapping;
      RefreshStatusLinkText(LinkLabel324);
      // Single-pair mappings are parsed from strings and stored as-is in each link's Tag.
      IdNamePair value = IdNamePair.Parse(Settings.GetString("SubSyncBankToPaymentCardMapping"));
      LinkLabel341.Tag = value;
      RefreshStatusLinkText(LinkLabel341);
      value = IdNamePair.Parse(Settings.GetString("SubSyncCashboxToPaymentCardMapping"));
      LinkLabel342.Tag = value;
      RefreshStatusLinkText(LinkLabel342);
      value = IdNamePair.Parse(Settings.GetString("SubSyncDefaultCardPaymentMapping"));
      LinkLabel354.Tag = value;
      RefreshStatusLinkText(LinkLabel354);
      value = IdNamePair.Parse(Settings.GetString("SubSyncDefaultCardPaymentSubiektXL"));

      // The SubiektXL card mapping is shown, and CheckBox358 checked, only when the parsed pair
      // exists and has a non-empty id.
      if (!string.IsNullOrEmpty(value?.id))
      {
        LinkLabel357.Tag = value;
        RefreshStatusLinkText(LinkLabel357);
        CheckBox358.Checked = true;
      }
      else
      {
        CheckBox358.Checked = false;
      }

      value = IdNamePair.Parse(Settings.GetString("SubSySyncPaymentCardSpecialMapping"));
      LinkLabel404.Tag = value;
      RefreshStatusLinkText(LinkLabel404);
      value = IdNamePair.Parse(Settings.GetString("SubSySyncPaymentCardSpecialMappingEBAY"));
      LinkLabel405.Tag = value;
      RefreshStatusLinkText(LinkLabel405);
      // Calls the dependent-state handlers with null sender and args so that enabled, visible and
      // checked states match the values just loaded.
      UpdateStoreControls(null, null);
      OnExclusiveCheckChanged(null, null);
      OnStockNotesChecked(null, null);
      OnOrdersNotesChecked(null, null);
      UpdateStockControlsState(null, null);
      ShowEmptyTagsWarning(null, null);
      UpdateNotesPanelVisibility(null, null);
      UpdateStoreTabEnabled(null, null);
      UpdatePaymentOptionsState(null, null);
      UpdateShippingOptionsState(null, null);
      UpdateDocumentOptionsState(null, null);
      UpdateInvoiceOptionsState(null, null);
      UpdateCustomerOptionsState(null, null);
      UpdateWarehouseOptionsState(null, null);
      UpdateStatusOptionsState(null, null);
      cbOrdersPayment_SelectedIndexChanged(null, null);
      cbOnlyFBA_CheckedChanged(null, null);
      UpdateNotificationOptionsState(null, null);
      SyncSecondaryEnabled(null, null);
      SyncOptionalPanelVisibility(null, null);
      SyncFccEnabled(null, null);
      try
      {
        // A missing stock mapping is replaced with an empty one. Any exception in this block is
        // swallowed, which can leave the grid partly filled.
        StockMap = Settings.GetObject<StockMapping>("SubSyncGlobalStockMapping");
        if (StockMap == null)
        {
          StockMap = new StockMapping();
        }

        if (!scope.HasFlag(Scope.REVERSE_ORDERS))
        {
          // Outside REVERSE_ORDERS scope, only the first mapping item is shown, excluding stocks
          // with id "0". Names A and B would display as "[A, B]".
          StockMappingItem obj = StockMap.Items.FirstOrDefault();
          IEnumerable<string> enumerable = obj != null ? obj.stocks?.Where(it => it.id != "0").Select(it => it.name) : null;
          if (enumerable != null && enumerable.Any())
          {
            TextBox185.Text = "[" + string.Join(", ", enumerable) + "]";
          }
        }
        else
        {
          foreach (StockMappingItem item in StockMap.Items)
          {
            // Each grid row holds the store, the stock names joined by " | ", and the mapping item
            // itself in the third cell.
            DataGridView174.Rows.Add(item.store, string.Join(" | ", item.stocks.Select(it => it.name)), item);
          }
        }
      }
      catch
      {
      }

      UpdateStockPanelVisibility(null, null);
      UpdateTestPanelVisibility(null, null);
      LoadStockVersionData(Settings.GetString("SubSyncMagentoShippingToCarrierMap"), Settings.GetString("SubSyncMagentoPaymentToObjectMap"));
      // These handlers are attached only after loading, so the values set above do not fire them.
      // The two handlers also invoked earlier run once explicitly for that reason.
      ComboBox220.SelectedIndexChanged += new EventHandler(OnRefreshClick);
      ComboBox96.SelectedIndexChanged += new EventHandler(ShowEmptyTagsWarning);
      ComboBox160.SelectedIndexChanged += new EventHandler(cbOrdersPayment_SelectedIndexChanged);
      CheckBox230.CheckedChanged += new EventHandler(cbOnlyFBA_CheckedChanged);
      // Cleared after every load step, so the form starts in an unmodified state.
      sqlModified = false;
      UpdateServiceButtons();
      btn_get_hooks(null, null);
      btnGetSubiektOrderHooks_Click(null, null);
      combo_IdoSell_stock_fill(null, null);
      IdoSell_stock_fill(null, null);
      IdoSell_status_fill(null, null);
      combo_IdoSell_status_fill(null, null);
      SyncLinkedControlEnabled(null, null);
      SyncTertiaryEnabled(null, null);
      UpdateFreeHandlingVisibility(null, null);
      SyncSanitizeOptionsEnabled(null, null);
      SyncFbeEnabled(null, null);
      SyncFbrEnabled(null, null);
      SyncLinkedEnabledByText(null, null);
      // Checked when SfAutoOrders is 0 or more; -1 means turned off.
      CheckBox408.Checked = (Settings.GetInt("SfAutoOrders") > -1);

      // A missing filter becomes a default ProductFilter, so LinkLabel287 always gets text from an
      // object.
      ProductFilterValue = Settings.GetObject<ProductFilter>("SfSettingProductFilter");
      if (ProductFilterValue == null)
      {
        ProductFilterValue = new ProductFilter();
      }

      LinkLabel287.Text = ProductFilterValue.ToString();
      // Price-group mappings are listed only with a SubiektGT licence or the PRICES scope.
      if (Program.Licensing.HasFeature(Features.SubiektGT) || ((Enum)scope).HasFlag((Enum)Scope.PRICES))
      {
        PriceGroupsMapping priceGroupsMapping = Settings.GetObject<PriceGroupsMapping>("SubSyncStoreToPriceGroupMapping");
        if (priceGroupsMapping != null)
        {
          ListBox117.Items.AddRange(priceGroupsMapping.PriceMappings.ToArray());
        }
      }

      RegulaPodatkowa[] value3 = Settings.GetObject<RegulaPodatkowa[]>("Reguly_Podatkowe");
      if (value3 != null && value3.Any())
      {
        ListBox317.Items.AddRange(value3);
      }

      // The SMTP configuration is read last, and configPage is told loading is finished only after
      // every control is filled.
      SmtpSettings = SOLVONIX.EmailClient.GetSMTPConfiguration();
      configPage.OnSettingsLoaded(this);
    }

    /// <summary>
    /// Picks the screen of the form opened just before this one, or this form's own screen if it is
    /// first. Check_DLL_Symmary runs on a new thread, but Join blocks the UI thread until it
    /// returns. If it reports false, nothing is loaded. Otherwise this proceeds like BeginLoad. The
    /// method contains no await, so it runs to the end synchronously.
    /// </summary>
    private async void SaveAsync(object sender, EventArgs e)
    {
      bool dll_loaded = false;

      Screen current_screen = Application.OpenForms.Cast<Form>().ToList().IndexOf(this) > 0 ?
          Screen.FromControl(Application.OpenForms[Application.OpenForms.Cast<Form>().ToList().IndexOf(this) - 1]) :
          Screen.FromControl(this);

      Thread thread = new Thread(() => dll_loaded = Core.Check_DLL_Symmary(current_screen));
      thread.Start();
      thread.Join();

      if (!dll_loaded)
      {
        return;
      }

      BackgroundWorker bw = new BackgroundWorker();
      bw.DoWork += new DoWorkEventHandler(LoadDatabases);
      bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FinishLoad);

      ConfigFormLocker.LockForm();

      bw.RunWorkerAsync();
    }

    /// <summary>
    /// Locks the form and runs LoadDatabases on a worker. FinishLoad unlocks the form when the
    /// worker completes, whether it succeeded or not.
    /// </summary>
    private void BeginLoad(object sender, EventArgs e)
    {
      BackgroundWorker bw = new BackgroundWorker();
      bw.DoWork += new DoWorkEventHandler(LoadDatabases);
      bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FinishLoad);

      ConfigFormLocker.LockForm();

      bw.RunWorkerAsync();
    }

    private void FinishLoad(object sender, RunWorkerCompletedEventArgs e)
    {
      FormLocker obj = ConfigFormLocker;
      obj.UnlockForm();
    }

    /// <summary>
    /// Runs on the worker thread. The connection and the database query happen here, and the combo
    /// is updated through InvokeEx. The flag passed to PobierzBazyDanych is the negation of
    /// ReadFlagOnUiThread().
    /// </summary>
    private void LoadDatabases(object sender, DoWorkEventArgs e)
    {
      try
      {
        using (SqlSrv sqlSrv = this.OpenConnection(false))
        {
          IList<DatabaseEntry> bazy = Sfera.PobierzBazyDanych(sqlSrv, !ReadFlagOnUiThread()).ToList();
          this.InvokeEx(delegate
          {
            this.cbDatabase.DataSource = bazy;

            DatabaseEntry savedBaza = Settings.GetObject<DatabaseEntry>("SubSyncSelectedSferaDatabase");
            if (savedBaza != null)
            {
              // FindString returns the first entry whose text starts with the saved name, ignoring
              // case. If none does, it returns -1, which leaves nothing selected.
              this.cbDatabase.SelectedIndex = this.cbDatabase.FindString(savedBaza.db_name);
            }
          });
        }
      }
      catch (Exception ex)
      {
        // Errors are shown here, so they do not reach FinishLoad as e.Error.
        Helper.ErrorBox(this, ex);
      }
    }

    /// <summary>
    /// Panel210 is enabled only while RadioButton209 is selected, and Label365 is visible only
    /// while RadioButton208 is selected.
    /// </summary>
    private void UpdateStoreControls(object sender, EventArgs e)
    {
      Panel210.Enabled = RadioButton209.Checked;
      Label365.Visible = RadioButton208.Checked;
      OnSettingsChanged(null, null);
    }

    /// <summary>
    /// Copies control values into a NameValueCollection on the UI thread, and passes it as the
    /// worker argument so SaveInBackground reads the copy rather than the controls. Checkbox values
    /// are stored as "1" or "0".
    /// </summary>
    private void BeginSave(object sender, EventArgs e)
    {
      NameValueCollection config = new NameValueCollection();

      FlagYly = false;

      config.Add("SfSettingVersion", Settings.ParsePrefixValue(ComboBox220.Text));
      config.Add("SfSettingHostName", ComboBox207.Text);
      config.Add("SfSettingProgram", RadioButton208.Checked ? "1" : "0");
      config.Add("SfSettingLogin", TextBox213.Text);
      config.Add("SfSettingPassword", TextBox211.Text);
      config.Add("SfSettingSferaDatabase", TextBox217.Text);
      config.Add("SubSync2FirebirdServer", ComboBox203.Text);
      config.Add("SubSync2FirebirdPassword", TextBox204.Text);
      config.Add("SubSync2FirebirdPath", CheckBox219.Checked ? "1" : "0");
      config.Add("SfSettingGoldSuit", CheckBox196.Checked ? "1" : "0");
      config.Add("SfSettingGoldSuitServer", ComboBox197.Text);
      config.Add("SfSettingGoldSuitDatabase", TextBox199.Text);

      BackgroundWorker bw = new BackgroundWorker();
      bw.DoWork += new DoWorkEventHandler(SaveInBackground);
      bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FinishSave);

      ConfigFormLocker.LockForm();
      bw.RunWorkerAsync(config);
    }

    /// <summary>
    /// Unlocks the form before reporting. An error is logged and shown. Otherwise,
    /// ConfirmConfigurationSetup(false) runs only when Result is the boolean true.
    /// </summary>
    private void FinishSave(object sender, RunWorkerCompletedEventArgs e)
    {
      ConfigFormLocker.UnlockForm();

      if (e.Error != null)
      {
        EventLog.Write(e.Error, "Test połączenia ze Sferą");
        Helper.ErrorBox(this, e.Error);
      }
      else
      {
        if (e.Result != null && e.Result is bool && (bool)e.Result)
        {
          ConfirmConfigurationSetup(false);
        }
      }
    }

    /// <summary>
    /// The version is parsed before the try, so the NEXO-specific handling below only covers
    /// failures inside the try.
    /// </summary>
    private void SaveInBackground(object sender, DoWorkEventArgs e)
    {
      NameValueCollection config = e.Argument as NameValueCollection;

      WersjaSubiekta wgtTestSett = Sfera.ParsujWersje(config["SfSettingVersion"]);

      try
      {
        // BeginSave always adds this key. An empty database name fails the save with a message,
        // which arrives as e.Error in FinishSave.
        if (config["SfSettingSferaDatabase"].Length < 1)
        {
          throw new Exception("Wpisz wymagane dane połączenia ze Sferą");
        }

        this.InvokeEx(delegate
        {
          // The connection test runs through InvokeEx. With RadioButton209 selected it opens and
          // disposes an InsERTConnection and an SQL connection; otherwise it opens and disposes a
          // Sessions object.
          if (RadioButton209.Checked)
          {
            using (InsERTConnection insERTConnection = new InsERTConnection())
            {
              using (SqlSrv sqlSrv = this.OpenConnection(false))
              {
              }
            }
          }
          else
          {
            using (Sessions sessions = new Sessions())
            {
            }
          }
        });
      }
      catch (Exception ex)
      {
        // For the NEXO version, RethrowTypeInitError gets the exception first. Then throw rethrows
        // it with its stack trace kept, and the worker reports it in e.Error.
        if (wgtTestSett == WersjaSubiekta.NEXO)
        {
          SferaNexo.RethrowTypeInitError(ex);
        }

        throw;
      }
    }

    /// <summary>
    /// Depth-first pre-order: each child is added before its own descendants. For example, a Panel
    /// holding a TextBox yields [Panel, TextBox]. The same list instance is filled and returned.
    /// </summary>
    private List<Control> CollectChildControls(Control parent, List<Control> controls)
    {
      foreach (Control child in parent.Controls)
      {
        controls.Add(child);
        if (child.Controls.Count > 0) controls = this.CollectChildControls(child, controls);
      }

      return controls;
    }

    /// <summary>
    /// Starts the recursion with a new list. The parent control itself is not included.
    /// </summary>
    private List<Control> CollectChildControls(Control parent)
    {
      return this.CollectChildControls(parent, new List<Control>());
    }
  }
}
