using System.Windows.Forms;
using Broker;
using Broker.BrokerTypes;
using SOLVONIX;
using LorbeTor.Forms;

namespace SubSync2.Forms
{
	public partial class ConfigForm : FormBase
	{
		/// <summary>
		/// Tworzy okno ustawień dat dokumentów.
		/// </summary>
		/// <returns>Okno ustawień.</returns>
		private ConfigDocumentDatesForm CreateDocumentDatesForm()
		{
			// The dialog gets this form's scope instead of creating its own.
			return new ConfigDocumentDatesForm(scope);
		}

		/// <summary>
		/// Metoda tworzy nowy obiekt serwera aplikacji (Broker).
		/// </summary>
		private BrokerProxy GetBroker()
		{
			// The proxy's setup comes only from configPage.
			return BrokerProxy.BrokerProxyFactory(configPage);
		}
	}
}
