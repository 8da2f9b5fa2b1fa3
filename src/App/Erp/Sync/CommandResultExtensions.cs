/*
 * Turns a result set with errors into an exception whose message joins the messages of all
 * unsuccessful results with a separator from the string table.
 */
using System;
using System.Linq;
using App.Resources2;
using Broker.BrokerTypes;

namespace App.Erp.Sync;

internal static class CommandResultExtensions
{
    internal static void ThrowIfErrors(this CommandResults results)
    {
        if (results.HasErrors())
        {
            string message = string.Join(StringTable.GetString1852(), results.Results.Where(result => !result.success).Select(result => result.message));
            throw new Exception(message);
        }
    }
}
