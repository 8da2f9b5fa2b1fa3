using System;

using System.Windows.Forms;

using SOLVONIX;
using System.Linq;
using App.Erp.Sync;

#if NET5_0_OR_GREATER || NETCOREAPP
using LorbeTor;
#endif

namespace SubSync2.Forms;
/// <summary>
/// Formularz umożliwiający wyczyszczenie zapisanych wartości synchronizacji towarów od wybranej daty
/// </summary>
public class ResetFeedbackForm : Form
{
    private WersjaSubiekta wersjaSubiekta;
    private SqlSrv sqlSrv;
    private readonly bool isReturnConfigPageEnabled;
    private Label descriptionLabel;
    private CheckedListBox differenceList;
    private Button operationButton;
    private Label dateLabel;
    private Label fieldsLabel;
    private DateTimePicker resetDate;
    private System.ComponentModel.IContainer components = null;

    public ResetFeedbackForm(WersjaSubiekta wersjaSubiekta, SqlSrv sqlSrv, bool isReturnConfigPageEnabled)
    {
        this.isReturnConfigPageEnabled = isReturnConfigPageEnabled;
        InitializeComponent();

        this.wersjaSubiekta = wersjaSubiekta;
        this.sqlSrv = sqlSrv;
    }

    private class FeedbackOption
    {
        public string Value { get; }
        public string DisplayName { get; }

        public bool IsExclusive { get; }
        public FeedbackOption(string value, string displayName, bool isExclusive = false)
        {
            Value = value;
            DisplayName = displayName;
            IsExclusive = isExclusive;
        }

        public override string ToString()
        {
			return DisplayName;
        }
    }
    
    private void Checkbox_Clicked(object sender, EventArgs e)
    {
        //Przycisk operacji grupowej jest tylko wtedy wlaczony, gdy
        //   jakas opcja jest wybrana (checked)
        AssertOperationButtonAvability();
    }

    private void Checkbox_KeyPressed(object sender, KeyPressEventArgs e)
    {
        //Przycisk operacji grupowej jest tylko wtedy wlaczony, gdy
        //   jakas opcja jest wybrana (checked)
        AssertOperationButtonAvability();
    }

    private void AssertOperationButtonAvability()
    {
        operationButton.Enabled = differenceList.CheckedItems.Count > 0;
    }

    private void differenceList_SelectedIndexChanged(object sender, EventArgs e)
    {
        //Przycisk operacji grupowej jest tylko wtedy wlaczony, gdy
        //   jakas opcja jest wybrana (checked)
        AssertOperationButtonAvability();
    }

    void operationButton_Click(object sender, EventArgs e)
    {
        try
        {
            var selectedItems = differenceList.CheckedItems.Cast<FeedbackOption>();
            if (!selectedItems.Any())
            {
                throw new Exception(@"Musisz zaznaczyć co najmniej jedną wartość do wyczyszczenia.");
            }

            var date = resetDate.Value;
            date = date.Date;
            var selectedDateIsoFormat = date.AddDays(1).ToStringSql();
            var productPropertiesTableFields = selectedItems.Where(x => !x.IsExclusive).Select(x => x.Value);
            var publicationTimes = selectedItems.Where(x => x.IsExclusive).Select(x => x.Value);

            EventLog.Write($"Usunięcie zaznaczonych wartości z daty: {selectedDateIsoFormat} z pól: {string.Join(",", productPropertiesTableFields)}. StoreIdSql = {Sfera.wyroznikMapowaniaKategorii}", EventLog.EventType.Information);

            if (wersjaSubiekta == WersjaSubiekta.NEXO)
            {
                #region sqlZeroItemsTable
                if (productPropertiesTableFields.Any()) //Wywalamy to zapytanie, jeżeli nie ma co resetowac z pól produktów
                {
                    var execatedSql = $"update std set {string.Join(",", productPropertiesTableFields.Select(column => @$"[{column}] = 1"))}" +
                                            " from sc_TowaryTre as std" +
                                            " inner join sc_IntegracjaArtykulow ia on std.TrE_TrESklepId = ia.TrE_TrESklepId" +
                                            $" where ia.ostatniaAktualizacjaWariantTowarow < '{selectedDateIsoFormat}'" +
                                            $" and ia.StoreId {(!Sfera.wyroznikMapowaniaKategorii.HasValue ? "is null" : "= " + Sfera.wyroznikMapowaniaKategorii.ToString())}";
                    sqlSrv.Execute(execatedSql);
                }
                #endregion

                if (publicationTimes.Any())
                {
                    var executedSql = string.Format(MessageKeys.KeyOne, selectedDateIsoFormat, Sfera.StoreIdSqlEqualParamValue);
                    sqlSrv.Execute(executedSql);
                }
            }
            else
            {
                #region SqlFullItemsNonNexo
                if (productPropertiesTableFields.Any())
                {
                    var execatedSql =
                        "update std set " +
                        string.Join(",", productPropertiesTableFields.Select(name => $"[{name}] = 1")) +
                        " FROM sc_TowaryTre AS std INNER JOIN sc_IntegracjaArtykulow AS ia ON std.[TrE_TrESklepId] = ia.TrE_TrESklepId" +
                        " WHERE ia.[ostatniaAktualizacjaWariantTowarow] < '" + selectedDateIsoFormat + "'" +
                        $" and ia.StoreId {(!Sfera.wyroznikMapowaniaKategorii.HasValue ? "is null" : "= " + Sfera.wyroznikMapowaniaKategorii.ToString())}";
                    sqlSrv.Execute(execatedSql);
                }
                #endregion

                if (publicationTimes.Any())
                {
                    var executedSql = string.Format(LookupStrings.FirstLookupText, selectedDateIsoFormat, Sfera.StoreIdSqlEqualParamValue);
                    sqlSrv.Execute(executedSql);
                }
            }

            Helper.MessageBox(this, @"Wykonano operację", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }
        catch (Exception ex)
        {
            Helper.ErrorBox(this, ex);
        }
    }

    private void differenceList_Load(object sender, EventArgs e)
    {
        differenceList.Items.Clear();
        differenceList.Items.Add(new FeedbackOption(nameof(IntegrationArticle.RealnaDostepnoscWMomencieOstatniejOperacji), @"Realna dostępność w momencie ostatniej operacji"));
        differenceList.Items.Add(new FeedbackOption(nameof(IntegrationArticle.ostatniaDataAktStanu), @"Ostatnia data aktualizacji stanu towaru"));
        differenceList.Items.Add(new FeedbackOption(nameof(IntegrationArticle.RealnaDostepnoscWFBA), @"Realna dostępność w FBA"));
        differenceList.Items.Add(new FeedbackOption(nameof(IntegrationArticle.ostatniaAktualizacjaCenTowarow), @"Ostatnia aktualizacja cen towarów"));
        differenceList.Items.Add(new FeedbackOption(nameof(IntegrationArticle.ostatniaAktualizacjaWariantTowarow), @"Ostatnia aktualizacja wariantu towarów"));
        if (isReturnConfigPageEnabled)
        {
            differenceList.Items.Add(new FeedbackOption(nameof(IntegrationArticle.TimestampLastConfigurePublished), @"Ostatnia data konfiguracji produktów", isExclusive: true));
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetFeedbackForm));
        descriptionLabel = new Label();
        differenceList = new CheckedListBox();
        operationButton = new Button();
        dateLabel = new Label();
        fieldsLabel = new Label();
        resetDate = new DateTimePicker();
        SuspendLayout();
        // 
        // descriptionLabel
        // 
        descriptionLabel.Location = new System.Drawing.Point(12, 13);
        descriptionLabel.Name = "descriptionLabel";
        descriptionLabel.Size = new System.Drawing.Size(515, 66);
        descriptionLabel.TabIndex = 0;
        descriptionLabel.Text = resources.GetString("descriptionLabel.Text");
        // 
        // differenceList
        // 
        differenceList.CheckOnClick = true;
        differenceList.FormattingEnabled = true;
        differenceList.Location = new System.Drawing.Point(15, 130);
        differenceList.Name = "differenceList";
        differenceList.Size = new System.Drawing.Size(512, 94);
        differenceList.TabIndex = 1;
        differenceList.Click += Checkbox_Clicked;
        differenceList.SelectedIndexChanged += differenceList_SelectedIndexChanged;
        differenceList.KeyPress += Checkbox_KeyPressed;
        // 
        // operationButton
        // 
        operationButton.Enabled = false;
        operationButton.Location = new System.Drawing.Point(235, 230);
        operationButton.Name = "operationButton";
        operationButton.Size = new System.Drawing.Size(75, 23);
        operationButton.TabIndex = 2;
        operationButton.Text = "Wyczyść";
        operationButton.UseVisualStyleBackColor = true;
        operationButton.Click += operationButton_Click;
        // 
        // dateLabel
        // 
        dateLabel.AutoSize = true;
        dateLabel.Location = new System.Drawing.Point(12, 79);
        dateLabel.Name = "dateLabel";
        dateLabel.Size = new System.Drawing.Size(134, 13);
        dateLabel.TabIndex = 3;
        dateLabel.Text = "Wyczyść wartości od daty:";
        // 
        // fieldsLabel
        // 
        fieldsLabel.AutoSize = true;
        fieldsLabel.Location = new System.Drawing.Point(12, 114);
        fieldsLabel.Name = "fieldsLabel";
        fieldsLabel.Size = new System.Drawing.Size(95, 13);
        fieldsLabel.TabIndex = 4;
        fieldsLabel.Text = "Pola do wyczyszczenia:";
        // 
        // resetDate
        // 
        resetDate.Location = new System.Drawing.Point(152, 76);
        resetDate.Name = "resetDate";
        resetDate.Size = new System.Drawing.Size(200, 20);
        resetDate.TabIndex = 5;
        // 
        // ResetFeedbackForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(539, 265);
        Controls.Add(resetDate);
        Controls.Add(fieldsLabel);
        Controls.Add(dateLabel);
        Controls.Add(operationButton);
        Controls.Add(differenceList);
        Controls.Add(descriptionLabel);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Name = "ResetFeedbackForm";
        Text = "Wyczyszczenie wartości synchronizacji";
        Load += differenceList_Load;
        ResumeLayout(false);
        PerformLayout();
    }
}
