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
        private void ResolveGroupId(InsERT.Kontrahent ak, string al, Broker.BrokerTypes.Order am)
        {
            int an;
            // A failed parse leaves an at 0, so a non-numeric setting falls through to the
            // template branch below; a negative value is never assigned.
            int.TryParse(Settings.ParsePrefixValue(al), out an);
            if (al.StartsWith(StringTable.tA()) && al.EndsWith(StringTable.zb()) && an < 1) {
                // The filled-in name is cut to 50 characters before trimming, so the stored group
                // name can be shorter than 50.
                var ap = StringExtension.Truncate(al.PodstawWartosciPola(am, true), 50).Trim();
                if (!string.IsNullOrEmpty(ap)) {
                    an = sqlSrv.GetValue<int>(StringTable.BkB() + SqlSrv.Escape(ap) + StringTable.TextItem20());
                    if (an < 1) {
                        // Creation runs in its own transaction so a failed insert leaves no
                        // partial group; the failure is rethrown with the group name and inner
                        // message.
                        var @as = sqlSrv.BeginTransaction();
                        try {
                            an = sqlSrv.GetValue<int>($"{StringTable.Bkb()}{StringTable.BkC()}{StringTable.Bkc()}{SqlSrv.Escape(ap)}{StringTable.vK()}{StringTable.BkD()}{StringTable.Bkd()}");
                            @as.Commit();
                        }
                        catch (Exception au) {
                            @as.Rollback();
                            throw new Exception(StringTable.BkE() + ap + StringTable.zx() + au.Message, au);
                        }
                    }
                }
            }
            // Zero or below means no group was found or created, and the customer's existing
            // GrupaId stays unchanged.
            if (an > 0)
                ak.GrupaId = an;
        }

        private void EnsureFeatureEnabled()
        {
            if (!sqlSrv.GetValue<bool>(StringTable.Bke()))
                throw new Exception(StringTable.BkF());
        }
    }
}
