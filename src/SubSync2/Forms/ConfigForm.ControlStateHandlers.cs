using System;
using System.Linq;
using System.Windows.Forms;
using SOLVONIX;
using LorbeTor.Forms;

namespace SubSync2.Forms
{
    public partial class ConfigForm : FormBase
    {
        /// <summary>
        /// Fills the lists that the stored settings are then matched against: the ERP versions.
        /// </summary>
        private void PrepareControls()
        {
            ComboBox220.Items.Clear();
            ComboBox220.Items.AddRange(Enum.GetNames(typeof(WersjaSubiekta)));
        }

        /// <summary>
        /// True for the ERP versions whose lists are read the Subiekt GT way, false for nexo.
        /// </summary>
        private bool ConvertPlatformToWarehouseSource()
        {
            return Sfera.ParsujWersje(ComboBox220.Text) != WersjaSubiekta.NEXO;
        }

        private PriceGroupsMapping GetPriceGroupsMapping()
        {
            PriceGroupsMapping mapping = new PriceGroupsMapping();
            mapping.PriceMappings.AddRange(ListBox117.Items.OfType<PriceGroupsMappingItem>());
            return mapping;
        }

        private void eventError(Exception error)
        {
            EventLog.Write(error);
            Helper.ErrorBox(this, error);
        }

        private void cbAllegroWebHookSecret_CheckedChanged(object sender, EventArgs e)
        {
            TextBox346.Enabled = LinkLabel348.Enabled = CheckBox144.Checked;
        }

        private void chkSubSync2WebHookSecret_CheckedChanged(object sender, EventArgs e)
        {
            TextBox347.Enabled = LinkLabel349.Enabled = CheckBox143.Checked;
        }

        private void cbOnlyFBA_CheckedChanged(object sender, EventArgs e)
        {
            GroupBox231.Enabled = CheckBox230.Checked;
        }

        // The files hold no trace of what these aligned after loading; they are kept so that
        // LoadSettings runs as written.
        private void cbOrdersPayment_SelectedIndexChanged(object sender, EventArgs e) { }
        private void UpdatePaymentOptionsState(object sender, EventArgs e) { }
        private void UpdateShippingOptionsState(object sender, EventArgs e) { }
        private void UpdateDocumentOptionsState(object sender, EventArgs e) { }
        private void UpdateInvoiceOptionsState(object sender, EventArgs e) { }
        private void UpdateCustomerOptionsState(object sender, EventArgs e) { }
        private void UpdateWarehouseOptionsState(object sender, EventArgs e) { }
        private void UpdateStatusOptionsState(object sender, EventArgs e) { }
        private void UpdateNotificationOptionsState(object sender, EventArgs e) { }
        private void btn_get_hooks(object sender, EventArgs e) { }
        private void btnGetSubiektOrderHooks_Click(object sender, EventArgs e) { }
        private void combo_IdoSell_stock_fill(object sender, EventArgs e) { }
        private void IdoSell_stock_fill(object sender, EventArgs e) { }
        private void IdoSell_status_fill(object sender, EventArgs e) { }
        private void combo_IdoSell_status_fill(object sender, EventArgs e) { }
    }
}
