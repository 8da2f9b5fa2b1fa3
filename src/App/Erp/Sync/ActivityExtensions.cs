/*
 * Copies every message from a service command's utility results, then from its command results,
 * into the binding activity's details and the event log as information. It then sets the
 * activity's error flag from those command results.
 */
using Broker.BrokerTypes;
using SOLVONIX;
using SubSync2.BLL.Model.Command;

namespace App.Erp.Sync;

internal static class ActivityExtensions
{
    internal static void AppendResults(this SubSync2.Binding_Activity binding_activity, ServiceCommand serviceCommand)
    {
        CommandResults commandResults = serviceCommand;

        foreach(CommandResult cr in serviceCommand.ServiceUtilityResults)
        {
            binding_activity.Details.Append(cr.message, true);
            EventLog.Write(cr.message, EventLog.EventType.Information);
        }

        foreach (CommandResult cr in commandResults.Results)
        {
            binding_activity.Details.Append(cr.message, true);
            EventLog.Write(cr.message, EventLog.EventType.Information);
        }

        // This assigns the flag rather than combining it, so a true set earlier on this activity
        // becomes false when these results have no errors.
        binding_activity.HasError = commandResults.HasErrors();
    }
}
