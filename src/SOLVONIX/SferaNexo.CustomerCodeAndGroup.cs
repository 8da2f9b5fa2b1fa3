/*
 * Generates the next unused customer code and assigns a customer group from a setting. The code
 * search starts from a number read by a query and increments it until a count query finds no
 * existing record with that code. Group assignment treats a positive numeric setting as a group
 * id; otherwise it fills a field-token template from the order, matches a group by name ignoring
 * case, and creates that group if none matches.
 */
namespace SOLVONIX;

using System;
using System.Linq;
using LorbeTor;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.API;
using InsERT.Moria.Sfera;
using InsERT.Moria.DaneDomyslne;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.GenerowanieDokumentow;
using InsERT.Mox.Core;
using InsERT.Mox.Polecenia;
using Broker.BrokerTypes;
using InsERT.Moria.Logistyka;
using InsERT.Moria.PodmiotyGospodarcze;
using App.Resources2;

public partial class SferaNexo : Sfera
{
    private string NextFreeCode(SqlSrv sql)
    {
        int number = sql.GetValue<int>(StringTable.LastCodeNumberQuery());
        string code = StringTable.CodePrefix() + number.ToString().PadLeft(9, '0');
        do
        {
            // The loop runs at least once, so the first candidate is the read number plus one,
            // padded to nine digits after the prefix: 41 gives 000000042.
            ++number;
            code = StringTable.CodePrefix() + number.ToString().PadLeft(9, '0');
        } while (sql.GetValue<int>(StringTable.CodeCountQuery() + SqlSrv.Escape(code) + StringTable.TextItem20()) > 0);
        return code;
    }

    private void AssignGroup(
      IPodmiot entity,
      string groupSetting,
      Order order)
    {
        int groupId;
        // A non-numeric setting leaves groupId at 0, which routes to the template branch.
        int.TryParse(Settings.ParsePrefixValue(groupSetting), out groupId);
        IGrupy groups = lazyHandle.Value.PodajObiektTypu<IGrupy>();
        InsERT.Moria.ModelDanych.Grupa group = null;

        if (groupId > 0)
        {
            group = groups.Dane.Wszystkie().Where(x => x.Id == groupId).FirstOrDefault();
            if (group == null)
                throw new ArgumentException(StringTable.GroupNotFoundMessage() + groupId.ToString());
        }
        else if (groupSetting.StartsWith(StringTable.FieldTokenStart()) && groupSetting.EndsWith(StringTable.FieldTokenEnd()))
        {
            // The filled name is cut to 64 characters before trimming, and an empty result skips
            // assignment.
            string groupName = StringExtension.Truncate(groupSetting.PodstawWartosciPola(order, true), 64).Trim();
            if (!string.IsNullOrEmpty(groupName))
            {
                group = groups.Dane.Wszystkie().Where(x => string.Compare(x.Nazwa, groupName, true) == 0).FirstOrDefault();
                if (group == null)
                {
                    IGrupa newGroup = groups.Utworz();
                    newGroup.Dane.Nazwa = groupName;
                    newGroup.Dane.TypPodmiotu = 0;
                    if (!newGroup.Zapisz())
                        throw new Exception(StringTable.GroupCreateErrorPrefix() + groupName + StringTable.GroupCreateErrorSeparator() + ObjectErrors.GetErrors(newGroup));
                    group = newGroup.Dane;
                }
            }
        }

        if (group != null)
        {
            try
            {
                // Clearing first leaves the entity in exactly this one group.
                entity.Dane.Grupy.Clear();
                entity.Dane.Grupy.Add(group);
            }
            catch (Exception ex)
            {
                throw new Exception(StringTable.GroupAssignErrorPrefix() + ex.Message, ex);
            }
        }
    }
}
