/*
 * Extends CommandResults with a CommandResult list, initialised empty so callers can add to it
 * directly.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace SubSync2.BLL.Model.Command
{
    public class ServiceCommand : CommandResults
    {
        public List<CommandResult> ServiceUtilityResults { get; set; } = new List<CommandResult>();
    }
}
