/*
 * Reports the outcome of a return import back to the shop through the broker. It runs only when
 * the store platform is Shop and performs three steps in order: it sets the imported status on
 * returns, sends their ERP document numbers, and sets the failure status on failed returns. All
 * three steps share one broker proxy, which is disposed when the call ends. Each step catches its
 * own exceptions, logs them, flags the activity as errored and appends details, so a failing step
 * does not stop the later ones. The outer catch handles errors outside the steps, such as failing
 * to get the proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using SOLVONIX;

namespace App.Erp.Sync;

internal class ReturnStatusUpdater
{
	private const string DocumentNumbersTitle = "[Zwroty][Sklep] Przesyłanie numerów dokumentów ERP dla zwrotów";

	private const string FailedImportStatusTitle = "[Zwroty][Sklep] Aktualizacja statusu zwrotów po nie udanym zaimportowaiu";

	private const string ImportedStatusTitle = "[Zwroty][Sklep] Aktualizacja statusu zwrotów na zaimportowany";

	internal static void UpdateReturnStatuses(Dictionary<RemoteOrSubId, string> documentNumbers, IdNamePair importedStatus, SubSync2.Binding_Activity activity, RemoteOrSubId[] failedReturns, IdNamePair failedStatus)
	{
		if (SubSync2.Program.StorePlatform != StorePlatform.Shop)
		{
			return;
		}
		try
		{
			using BrokerProxy brokerProxy = SubSync2.Program.BrokerConnection.GetBrokerProxy();
			// The imported status is applied to the keys of the document-number map, so only
			// returns that received a document number are marked imported.
			SetImportedStatus(documentNumbers.Keys.ToArray(), importedStatus, brokerProxy, activity);
			SendDocumentNumbers(brokerProxy, documentNumbers, activity);
			SetFailedStatus(failedReturns, brokerProxy, activity, failedStatus);
		}
		catch (Exception ex)
		{
			EventLog.Write(ex, null);
			activity.HasError = true;
			activity.Details.Append(StringTable.GetString3540() + ExceptionHelpers.GetExceptionDetails(ex, false) + StringTable.GetString2146(), true);
		}
	}

	private static void SetImportedStatus(RemoteOrSubId[] returnIds, IdNamePair status, BrokerProxy brokerProxy, SubSync2.Binding_Activity activity)
	{
		try
		{
			// The step is skipped without logging when there are no ids or the status id does not
			// parse as a long. For example, id "12" gives 12, while a null status or id "abc"
			// skips.
			if (returnIds == null || returnIds.Length == 0 || !long.TryParse(status?.id, out var result))
			{
				return;
			}
			string idList = string.Join(StringTable.GetString3541(), returnIds.Select(id => id.ToString()));
			string message = StringTable.GetString3542() + StringTable.GetString3543() + status + StringTable.GetString3544() + idList;
			EventLog.Write(message, EventLog.EventType.Information);
			activity.Details.Append(message, true);
			CommandResults commandResults = brokerProxy.SetOrderReturnStatusCommand(returnIds, result);
			// Unsuccessful broker results become an exception here, which the catch below turns
			// into an activity error.
			commandResults.ThrowIfErrors();
		}
		catch (Exception ex)
		{
			EventLog.Write(ex, null);
			activity.HasError = true;
			activity.Details.Append(StringTable.GetString3545() + ExceptionHelpers.GetExceptionDetails(ex, false) + StringTable.GetString2146(), true);
		}
	}

	private static void SetFailedStatus(RemoteOrSubId[] returnIds, BrokerProxy brokerProxy, SubSync2.Binding_Activity activity, IdNamePair status)
	{
		try
		{
			// Same guard as the imported step: no ids, a null status or a non-numeric status id
			// skips silently.
			if (returnIds == null || returnIds.Length == 0 || !long.TryParse(status?.id, out var result))
			{
				return;
			}
			string idList = string.Join(StringTable.GetString3541(), returnIds.Select(id => id.ToString()));
			// This message includes the parsed numeric status id, whereas the imported-status
			// message concatenates the status object itself.
			string message = StringTable.GetString3546() + StringTable.GetString3543() + result + StringTable.GetString3544() + idList;
			EventLog.Write(message, EventLog.EventType.Information);
			activity.Details.Append(message, true);
			CommandResults commandResults = brokerProxy.SetOrderReturnStatusCommand(returnIds.ToArray(), result);
			commandResults.ThrowIfErrors();
		}
		catch (Exception ex)
		{
			EventLog.Write(ex, null);
			activity.HasError = true;
			activity.Details.Append(StringTable.GetString3547() + ExceptionHelpers.GetExceptionDetails(ex, false), true);
		}
	}

	private static void SendDocumentNumbers(BrokerProxy brokerProxy, Dictionary<RemoteOrSubId, string> documentNumbers, SubSync2.Binding_Activity activity)
	{
		try
		{
			// A null or empty map sends nothing.
			if (documentNumbers != null && documentNumbers.Count > 0)
			{
				string idList = string.Join(StringTable.GetString3541(), documentNumbers.Keys.Select(id => id.ToString()));
				string message = StringTable.GetString3548() + idList;
				EventLog.Write(message, EventLog.EventType.Information);
				activity.Details.Append(message, true);
				// The whole map is sent in one command, pairing each return id with its ERP
				// document number.
				CommandResults commandResults = brokerProxy.SetOrderReturnFieldsCommand(documentNumbers);
				commandResults.ThrowIfErrors();
			}
		}
		catch (Exception ex)
		{
			EventLog.Write(ex, null);
			activity.HasError = true;
			activity.Details.Append(StringTable.GetString3549() + ExceptionHelpers.GetExceptionDetails(ex, false) + StringTable.GetString2146(), true);
		}
	}
}
