/*
 * Picks a print template for a sales or logistics document and manages the lifetime of the
 * connection this class holds. GetPrintTemplate may first swap an order for an approved related
 * document. It then maps the document symbol to a template type and a name from Settings, lets a
 * database row override the name, and lets a runtime extension rewrite it. Close, Dispose and
 * IsOpened share the isConnected, isDisposed and lazyHandle state. GetDocumentData and
 * GetDocumentWithItems take three optional documents and require exactly one.
 */
using System;
using System.Collections.Specialized;
using System.Dynamic;
using System.Linq;
using InsERT.Moria.API;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Wydruki.Enums;
using InsERT.Mox.ObiektyBiznesowe;
using SubSync2.BLL;

namespace SOLVONIX;

public partial class SferaNexo : Sfera
{
    /// <summary>
    /// Returns the document the template applies to, which for ZO and ZC can differ from the input.
    /// templateName stays null when no symbol branch, database row or extension sets it.
    /// </summary>
    private InsERT.Moria.ModelDanych.Dokument GetPrintTemplate(InsERT.Moria.ModelDanych.Dokument document, out string templateName, out TypWzorcaWydruku templateType)
    {
        IDokumenty dokumenty = lazyHandle.Value.PodajObiektTypu<IDokumenty>();

        Sfera.TypyWzorcowWydruku typyWzorcowWydruku;
        // For ZO and ZC, related documents of type 64 are searched, and the first one in state
        // Zatwierdzony replaces the input; if none is found the original stays. The symbol checks
        // below read the replacement's Symbol.
        if (document.Symbol == "ZO" || document.Symbol == "ZC")
        {
            InsERT.Moria.ModelDanych.Dokument dokument = document.PodajPowiazaneDokumenty((TypDokumentu)64).Where((InsERT.Moria.ModelDanych.Dokument related) => related.Stan == StanDokumentu.Zatwierdzony).FirstOrDefault();
            if (dokument != null)
            {
                document = dokument;
            }
        }

        // These are the defaults when the symbol matches no branch below: no name, template type
        // 1200 and the PA kind passed to the extension.
        templateName = null;
        typyWzorcowWydruku = Sfera.TypyWzorcowWydruku.PA;
        templateType = (TypWzorcaWydruku)1200;
        object[] logParts = new object[5] { "wydrukZLog: DokumentNr=", null, null, null, null };
        InsERT.Moria.ModelDanych.Dokument loggedDocument = document;
        logParts[1] = loggedDocument.NumerWewnetrzny?.PelnaSygnatura;
        logParts[2] = ", Symbol=";
        logParts[3] = document.Symbol;
        logParts[4] = "\n";
        // Logs the full signature and symbol of the document actually chosen; the signature is
        // null when the document has no internal number.
        EventLog.Write(string.Concat(logParts), EventLog.EventType.Information);
        if (document.Symbol == "ZO" || document.Symbol == "ZC")
        {
            templateType = (TypWzorcaWydruku)8500;
            typyWzorcowWydruku = Sfera.TypyWzorcowWydruku.PAi;
            templateName = Settings.GetString("ZOPrintTemplate");
            // The useCustomTemplatesForPA setting replaces the ZO template type, name and kind
            // with the PA ones.
            if (Settings.GetBool("useCustomTemplatesForPA"))
            {
                templateType = (TypWzorcaWydruku)8400;
                templateName = Settings.GetString("PAPrintTemplate");
                typyWzorcowWydruku = Sfera.TypyWzorcowWydruku.PA;
            }
        }

        if (document.Symbol == "FS")
        {
            templateType = (TypWzorcaWydruku)3000;
            templateName = Settings.GetString("FSPrintTemplate");
            typyWzorcowWydruku = Sfera.TypyWzorcowWydruku.FS;
        }

        // RO and ZS change only the type and name, so the extension still receives the default PA
        // kind.
        if (document.Symbol == "RO")
        {
            templateType = (TypWzorcaWydruku)3200;
            templateName = Settings.GetString("ROPrintTemplate");
        }

        if (document.Symbol == "ZS")
        {
            templateType = (TypWzorcaWydruku)3300;
            templateName = Settings.GetString("ZSPrintTemplate");
        }

        if (document.Symbol == "WZ")
        {
            templateType = (TypWzorcaWydruku)13100;
            templateName = Settings.GetString("WZPrintTemplate");
            typyWzorcowWydruku = Sfera.TypyWzorcowWydruku.WZ;
        }

        if (document.Symbol == "FK")
        {
            templateType = (TypWzorcaWydruku)2900;
            templateName = Settings.GetString("FKPrintTemplate");
            typyWzorcowWydruku = Sfera.TypyWzorcowWydruku.FD;
        }

        // KFS uses the fixed name FS instead of a setting.
        if (document.Symbol == "KFS")
        {
            templateType = (TypWzorcaWydruku)5300;
            templateName = "FS";
            typyWzorcowWydruku = Sfera.TypyWzorcowWydruku.KFS;
        }

        // Looks up a template name for this configuration and party; the party id falls back from
        // Podmiot to NabywcaSprzedawca. When GetRow returns a row, its dsc_value overrides any
        // name set above.
        string sqlQuery = "select dsc_value " + "  from ( " + $"        select * from KonfiguracjaSekwencji_K R WHERE R.GIDTyp=2337 and R.CDNOpcji ={document.KonfiguracjaId} " + $"        and COALESCE(R.GIDNumerSlownika,R.GIDNumer)={document.Podmiot?.Id ?? document.NabywcaSprzedawca?.Id} " + "       ) R2 " + " INNER JOIN ChkDict D on R2.CDNWartosc=D.DSC_ID and D.DSC_SYMBOL='k" + "SzablonWydruku' and D.DSC_ID=2357530" + " inner join KonfiguracjaSekwencjiWartosci_S S on S.GIDNumer=R2.GIDNumerKonfiguracjaSekwencjiWartosci" + " order by S.DSC_ID";
        OrderedDictionary row = sqlSrv.GetRow(sqlQuery);
        if (row != null)
        {
            templateName = row["dsc_value"].ToString();
        }

        // If the extension exists, it receives the document id, the current name and the kind, and
        // its string result becomes the final templateName.
        bool hasExtension = RtExtensions.MethodExists("WydrukSprzedażyZLogistyki");
        if (hasExtension)
        {
            dynamic extensionArgs = new ExpandoObject();
            extensionArgs.Analiza = document.Id;
            extensionArgs.Nazwa = true;
            extensionArgs.Cennik = templateName;
            extensionArgs.typDokumentu = typyWzorcowWydruku;
            templateName = RtExtensions.Invoke<string>("WydrukSprzedażyZLogistyki", extensionArgs, templateName);
        }

        return document;
    }

    /// <summary>
    /// Marks the object disconnected before raising the close event with a null argument.
    /// </summary>
    public override void Close()
    {
        isConnected = false;
        OnSferaZamknieciePolaczenia(null);
    }

    public override void Dispose()
    {
        // isConnected makes repeated Dispose calls return early. It is cleared before any cleanup,
        // so a failure below still leaves it false.
        if (!isConnected)
        {
            return;
        }

        isConnected = false;
        try
        {
            // Errors while closing the SQL connection are swallowed so the handle below is still
            // released.
            sqlSrv.Close();
        }
        catch
        {
        }

        // By this point isConnected is already false; Close sets it again and fires the close
        // event.
        Close();
        try
        {
            // Checking IsValueCreated means only a handle that was actually created is disposed;
            // reading Value would otherwise create one.
            if (lazyHandle.IsValueCreated)
            {
                lazyHandle.Value.Dispose();
            }

            Dispose(disposing: true);
        }
        catch
        {
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        // isDisposed makes a second call through this overload do nothing.
        if (isDisposed)
        {
            return;
        }

        if (disposing && lazyHandle.IsValueCreated)
        {
            lazyHandle.Value.Dispose();
        }

        isDisposed = true;
    }

    /// <summary>
    /// A stored Sfera problem is rethrown on every call. Otherwise the object counts as open only
    /// when it is connected and the lazy handle has been created.
    /// </summary>
    public override bool IsOpened()
    {
        if (problemZeSferaException != null)
        {
            throw problemZeSferaException;
        }

        if (isConnected)
        {
            return lazyHandle?.IsValueCreated == true;
        }

        return false;
    }

    private InsERT.Moria.ModelDanych.Dokument GetDocumentData(IZamowienieOdKlienta order, IDokumentSprzedazy salesDocument, IWydanieZewnetrzne issue)
    {
        // Counts the non-null inputs. Two or three throw here, and zero falls through to the final
        // exception, so exactly one is accepted. For example, an order and an issue both set gives
        // 2 and throws.
        int orderCount = ((order != null) ? 1 : 0);
        int salesCount = ((salesDocument != null) ? 1 : 0);
        int documentCount = orderCount + salesCount + ((issue != null) ? 1 : 0);
        if (documentCount > 1)
        {
            throw new Exception("WydrukDokumentuXPOS. Wystąpił problem z parametrami metody => grupa dokumentów");
        }

        if (order != null && documentCount <= 1)
        {
            // Each interface is cast to its business-object form to reach the underlying data
            // model.
            return ((IObiektBiznesowy<DokumentZK>)order).Dane;
        }

        if (salesDocument != null)
        {
            return ((IObiektBiznesowy<DokumentDS>)salesDocument).Dane;
        }

        if (issue != null)
        {
            return ((IObiektBiznesowy<DokumentWZ>)issue).Dane;
        }

        throw new Exception("WydrukDokumentuXPOS. Nie podano grupy dokumentów");
    }

    /// <summary>
    /// Applies the same one-of-three rule as GetDocumentData, but returns the input itself as a
    /// document with items rather than its data.
    /// </summary>
    private IDokumentZPozycjami GetDocumentWithItems(IZamowienieOdKlienta order, IDokumentSprzedazy salesDocument, IWydanieZewnetrzne issue)
    {
        int orderCount = ((order != null) ? 1 : 0);
        int salesCount = ((salesDocument != null) ? 1 : 0);
        int documentCount = orderCount + salesCount + ((issue != null) ? 1 : 0);
        if (documentCount > 1)
        {
            throw new Exception("WydrukDokumentuXPOS. Wystąpił problem z parametrami metody => grupa dokumentów");
        }

        if (order != null && documentCount <= 1)
        {
            return order;
        }

        if (salesDocument != null)
        {
            return salesDocument;
        }

        if (issue != null)
        {
            return issue;
        }

        throw new Exception("WydrukDokumentuXPOS. Nie podano grupy dokumentów");
    }
}
