using System.Collections.Generic;
using System.Windows.Forms;
using Broker.BrokerTypes;

namespace Broker
{
    /// <summary>
    /// The connection page of the shop-side broker: its address and its key. The settings window
    /// fills and saves the text boxes by name (txtBrokerUrl, txtBrokerToken: the settings
    /// BrokerUrl and BrokerToken).
    /// </summary>
    public class BrokerConfigPage : ConfigPage
    {
        private readonly Label labelBrokerUrl = new Label { Name = "labelBrokerUrl", Text = "Adres brokera", AutoSize = true, Left = 8, Top = 11 };
        private readonly TextBox txtBrokerUrl = new TextBox { Name = "txtBrokerUrl", Left = 140, Top = 8, Width = 360 };
        private readonly Label labelBrokerToken = new Label { Name = "labelBrokerToken", Text = "Klucz brokera", AutoSize = true, Left = 8, Top = 39 };
        private readonly TextBox txtBrokerToken = new TextBox { Name = "txtBrokerToken", Left = 140, Top = 36, Width = 360 };

        public BrokerConfigPage()
        {
            Name = "BrokerConfigPage";
            Dock = DockStyle.Fill;
            Controls.AddRange(new Control[] { labelBrokerUrl, txtBrokerUrl, labelBrokerToken, txtBrokerToken });
        }

        public string BrokerUrl => txtBrokerUrl.Text;

        public string BrokerToken => txtBrokerToken.Text;

        public override IEnumerable<string> CheckRequiredFields()
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(txtBrokerUrl.Text))
                list.Add("Połączenie ze sklepem > " + labelBrokerUrl.Text);
            if (string.IsNullOrEmpty(txtBrokerToken.Text))
                list.Add("Połączenie ze sklepem > " + labelBrokerToken.Text);
            return list;
        }
    }
}
