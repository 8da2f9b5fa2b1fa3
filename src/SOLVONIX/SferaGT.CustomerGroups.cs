/*
 * Sets a customer's group id from a classification code, and checks a database flag.
 * ResolveGroupId uses a numeric id read from the code. Otherwise, for a code with the expected
 * start and end markers, it fills in order values to build a group name, looks that name up, and
 * if needed runs a second query in a transaction to get an id.
 */
using System;
using System.Data;
using InsERT.Mox.Core;
using InsERT.Moria.API;
using InsERT.Moria.ModelDanych.Pozycje;
using InsERT.Moria.ModelDanych.Wizytowki;
using InsERT.Moria.Sfera;
using InsERT.Moria.Sfera.Model.DTO;
using InsERT.Moria.Sfera.Model.Enums;
using InsERT.Moria.Sfera.Operacje;
using InsERT.Moria.Sfera.UI.Helpers;
using InsERT.Moria.Sfera.UI.Operacje;
using InsERT.Moria.Sfera.UI.Operacje.WindowsService;
using InsERT.Moria.Sfera.UI.Services;
using InsERT.Mox.EntityFrameworkSupport.Migrations;
using Broker.BrokerTypes;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using LorbeTor;
using Order = Broker.BrokerTypes.Order;
using StringTable = App.Resources2.StringTable;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        private void ResolveGroupId(InsERT.Kontrahent customer, string classificationCode, Broker.BrokerTypes.Order order)
        {
            int groupId;
            // A failed parse leaves groupId at 0, so a non-numeric setting falls through to the
            // template branch below; a negative value is never assigned.
            int.TryParse(Settings.ParsePrefixValue(classificationCode), out groupId);
            // The name path runs only for a templated code with no positive numeric id, so a
            // direct number skips every database call.
            if (classificationCode.StartsWith(StringTable.tA()) && classificationCode.EndsWith(StringTable.zb()) && groupId < 1) {
                var groupName = StringExtension.Truncate(classificationCode.PodstawWartosciPola(order, true), 50).Trim();
                if (!string.IsNullOrEmpty(groupName)) {
                    // A result below 1 counts as not found and leads to the second query.
                    groupId = sqlSrv.GetValue<int>(StringTable.BkB() + SqlSrv.Escape(groupName) + StringTable.TextItem20());
                    if (groupId < 1) {
                        var transaction = sqlSrv.BeginTransaction();
                        try {
                            groupId = sqlSrv.GetValue<int>($"{StringTable.Bkb()}{StringTable.BkC()}{StringTable.Bkc()}{SqlSrv.Escape(groupName)}{StringTable.vK()}{StringTable.BkD()}{StringTable.Bkd()}");
                            transaction.Commit();
                        }
                        catch (Exception ex) {
                            // The rollback runs before the rethrow, which adds the group name and
                            // keeps the original error as the inner exception.
                            transaction.Rollback();
                            throw new Exception(StringTable.BkE() + groupName + StringTable.zx() + ex.Message, ex);
                        }
                    }
                }
            }
            // If no path yields a positive id, the customer's existing group is left unchanged.
            if (groupId > 0)
                customer.GrupaId = groupId;
        }

        private void EnsureFeatureEnabled()
        {
            // Throws whenever this boolean query returns false.
            if (!sqlSrv.GetValue<bool>(StringTable.Bke()))
                throw new Exception(StringTable.BkF());
        }
    }
}
