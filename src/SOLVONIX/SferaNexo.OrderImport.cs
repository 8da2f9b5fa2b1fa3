using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using InsERT.Mox;
using InsERT.Moria.Sfera;
using InsERT.Moria.API;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Kadry;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Magazyn;
using InsERT.Moria.Serwis;
using InsERT.Moria;
using InsERT.Moria.Handel;
using InsERT.Moria.BibliotekaZalacznikow;
using InsERT.Moria.Numeracja;
using System.Linq.Expressions;
using System.Dynamic;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Konfiguracja;
using InsERT.Mox.Tablice;
using System.Windows.Forms;
using InsERT.Moria.DanePodmiotu;
using InsERT.Moria.ModelDanych.Sprzedaz;
using LorbeTor;
using SOLVONIX;
using WpfWrapper;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using InsERT.Moria.KSeF.KSeF2.Models;
using InsERT.Mox.DataAccess.EntityFramework;
using Broker;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        public override IEnumerable<string> DodajZamowienie(Order order, RegulaPodatkowa regulaPodatkowa,
            out List<string> warnings, int trybDok = 1, bool pokazDokument = false)
        {
            List<string> numery = new List<string>();
            
            EventLog.Write("SferaNexo.DodajZamowienie: Zamówienie " + order.GetFormattedNumber(), EventLog.EventType.Information);

            var typDokumentu = GetValueById(trybDok);
            var mozliwaRezerwacja = typDokumentu.HasFlag(TypDokumentuZamowienia.z_rezerwacjami);

            int idDokumenty = 0;
            Guid guidkonfigurazji = Guid.Empty;

            warnings = new List<string>();

            IZamowieniaOdKlientow repoZK = null;            
            IWydaniaZewnetrzne repoWZ = null;
            IDokumentySprzedazy repoDS = null;

            IZamowienieOdKlienta zk = null;            
            IWydanieZewnetrzne wz = null;
            IDokumentSprzedazy ds = null;

            string wartosc = String.Empty;

            try
            {
                if (typDokumentu.HasFlag(TypDokumentuZamowienia.ZK) || typDokumentu.HasFlag(TypDokumentuZamowienia.ZK_FS_PA) || typDokumentu.HasFlag(TypDokumentuZamowienia.ZK_WZ))
                    repoZK = lazyHandle.Value.PodajObiektTypu<IZamowieniaOdKlientow>();
                else if(typDokumentu.HasFlag(TypDokumentuZamowienia.WZ))
                    repoWZ = lazyHandle.Value.PodajObiektTypu<IWydaniaZewnetrzne>();
                else
                    repoDS = lazyHandle.Value.PodajObiektTypu<IDokumentySprzedazy>();


                var sprReal = (Settings.GetString(Tokens_SubSync2.Settings.Rezerwacja).ToLower() != "brak");
                //szukamy w towarach zamówienia czy jakiś towar jest produktem cyfrowym
                if (order.Positions.Where(x => x.product_produkt_cyfrowy == true).Any())
                {
                    sprReal = true;
                    EventLog.Write("Zamówienie zawiera pozycje z produktami cyfrowymi. Rezerwacje będą anulowane na pozycjach produktów cyfrowych!", EventLog.EventType.Information);
                }
                
                if (Settings.GetBool(Tokens_SubSync2.Settings.Bool_RezerwacjaTylkoKrajowe))
                {
                    if (CzyZamowienieZagraniczne(order))
                    {
                        EventLog.Write("Zamówienie jest z zagranicy. Rezerwacje nie będą tworzone", EventLog.EventType.Information);
                        sprReal = false;
                    }
                }

                if (RtExtensions.MethodExists("Order_StanMagazynowy_RezerwacjaTowaru"))
                {
                    dynamic order2 = new System.Dynamic.ExpandoObject();
                    order2.order = order;
                    order2.realizacja = sprReal;
                    sprReal = RtExtensions.Invoke<bool>("Order_StanMagazynowy_RezerwacjaTowaru",  order2, sprReal);
                }

                InsERT.Moria.ModelDanych.Konfiguracja konfigDokumentu;

                if (typDokumentu.HasFlag(TypDokumentuZamowienia.ZK) || typDokumentu.HasFlag(TypDokumentuZamowienia.ZK_FS_PA) || typDokumentu.HasFlag(TypDokumentuZamowienia.ZK_WZ))
                {
                    konfigDokumentu = ApplyConfigurationFromOrder(lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ZamowienieOdKlienta, order);
                    zk = repoZK.Utworz(konfigDokumentu);
                }
                else if (typDokumentu.HasFlag(TypDokumentuZamowienia.WZ))
                {
                    konfigDokumentu = ApplyConfigurationFromOrder(lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.WydanieZewnetrzne, order);
                    wz = repoWZ.Utworz(konfigDokumentu);
                }
                else
                {
                    ds = CreateSalesDocument(order, repoDS, out konfigDokumentu);
                    SetCustomerIdentifier(order.CustomerPayment.vat_id, order.DocumentType, ds);
                }

                wartosc = Settings.GetString(Tokens_SubSync2.Settings.Uwagi);
                wartosc = (wartosc.PodstawWartosciPola(order)).Truncate(4000);

                DateTime dataPlatnosci;
                FillDocumentFromOrder(order, regulaPodatkowa, GetDocumentData(zk, ds, wz), konfigDokumentu, sprReal, out dataPlatnosci);
                IObiektNumerowany iobjnum = zk as IObiektNumerowany ?? wz as IObiektNumerowany ?? ds as IObiektNumerowany;
                if (!string.IsNullOrEmpty(order.full_order_number))
                    ReserveNumber(iobjnum, Convert.ToInt32(order.full_order_number));
                var statDok = lazyHandle.Value.PodajObiektTypu<IStatusyDokumentow>().DaneDomyslne;
                if (zk != null)
                {
                    zk.Dane.StatusDokumentu = (mozliwaRezerwacja) ? statDok.ZamowienieOdKlienta_RezerwacjaStanu : statDok.ZamowienieOdKlienta_BezRezerwacji;

                    //Alternatywny status dla rezerwacji
                    if (mozliwaRezerwacja && !string.IsNullOrEmpty(Settings.GetString(Settings.AlternatywnyStatus)))
                    {
                        try
                        {
                            Type obj = statDok.GetType();
                            System.Reflection.PropertyInfo pi = obj.GetProperty(Settings.GetString(Settings.AlternatywnyStatus));
                            zk.Dane.StatusDokumentu = (InsERT.Moria.ModelDanych.StatusDokumentu)(pi.GetValue(statDok));
                        }
                        catch
                        {
                            EventLog.Write("Błędna nazwa alternatywnego statusu dla rezerwacji " + Settings.GetString(Settings.AlternatywnyStatus) + ".", EventLog.EventType.Information);
                        }
                    }
                }

                ImportPositions(order, regulaPodatkowa, GetDocumentWithItems(zk, ds, wz), sprReal, dataPlatnosci);

                if (order.total_discount > 0)
                {
                    var rabat = order.total;
                    if (Settings.GetBool(Tokens_SubSync2.Settings.rabatWaluta))
                    {
                        rabat = order.total_currency.Value;

                    }
                    DistributeDiscount(rabat, zk, ds, wz);
                }

                if (zk != null || ds != null)
                {
                    var zaplata = (Settings.GetBool(Tokens_SubSync2.Settings.zaplata0));
                    if (zaplata)
                    {
                        DistributeDiscountWithoutRelease(order.total, zk, ds);
                    }
                    zk?.Przelicz();
                    ds?.Przelicz();
                    if (!Settings.GetBool(Settings.nieWypelniajPlatnosci))
                    {
                        var platnoscDok = BuildDocumentPayment(order, zk, ds);

                        if (platnoscDok != null && !platnoscDok.FormaPlatnosci.TypPlatnosci.Odroczony)
                        {
                            try
                            {
                                platnoscDok.Data = Sfera.DataPlatnosci(order) ?? platnoscDok.Data;

                            }
                            catch
                            { 
                            
                            }
                        }

                        if (platnoscDok != null && Settings.GetBool(Settings.WypelniajIdPlatnosci) && !String.IsNullOrWhiteSpace(order.payment_id))
                        {
                            if (platnoscDok.RodzajPlatnosci == 2)
                                platnoscDok.IdentyfikatorPlatnosci = order.payment_id;
                        }
                      
                    }
                }

                if (ds != null)
                {
                    if (Settings.GetBool(Tokens_SubSync2.Settings.statusNadp))
                        ds.Dane.StatusDokumentu = GetDefaultDocumentStatus(false);
                }

                GetDocumentData(zk, ds, wz).Uwagi = wartosc;

                if (Settings.GetBool(Tokens_SubSync2.Settings.WypelnijKategoriaKHSprzedawca))
                    ApplyOrderShipment(order, GetDocumentData(zk, ds, wz));


                if (zk != null)
                {
                    zk.Dane.Uwagi = wartosc;
                    ApplyOrderConfiguration(order, typDokumentu, zk);
                }

                if(Settings.GetBool(Settings.Bool_WpiszDodatkowePolaRozliczenia))
                {
                    if (!string.IsNullOrEmpty(order.ExtendedProperties_Json))
                    {
                        Dictionary<string, string> kvp = new Dictionary<string, string>();
                        try
                        {
                            kvp = JsonConvert.DeserializeObject<Dictionary<string, string>>(order.ExtendedProperties_Json);
                        }
                        catch { }
                        finally { if (kvp == null) { kvp = new Dictionary<string, string>(); } }

                        CopyCustomFieldsToDocuments(zk, ds, wz, kvp);
                    }
                }

                if (RtExtensions.MethodExists("Order_SferaNexo_DodajZamowienie_przedDodaniem_Dictionary"))
                {
                    var nexo_slownik = RtExtensions.Invoke<Dictionary<string, string>>("Order_SferaNexo_DodajZamowienie_przedDodaniem_Dictionary", order, (Dictionary<string, string>)null);
                    if ((nexo_slownik?.Any()).GetValueOrDefault())
                    {
                        CopyCustomFieldsToDocuments(zk, ds, wz, nexo_slownik);
                    }
                }

                #region Zapis dokumentow do bazy Sfery
                if (zk != null)
                {                  
                    SaveCustomerOrder(zk, pokazDokument);
                    idDokumenty = zk.Dane.Id;
                    numery.Add(zk.Dane.NumerWewnetrzny.PelnaSygnatura);
                    guidkonfigurazji = zk.Dane.Konfiguracja.Id;
                }
                else if (ds != null)
                {
                    ApplyTaxRule(ds, regulaPodatkowa);
                    SaveSalesDocument(ds, pokazDokument);
                    try
                    {
                        SendSalesDocumentToKSeF(ds, Sfera.KSeFEngineMode, regulaPodatkowa);
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(ex, "Wystąpił błąd podczas wysyłania dokumentu do KSeF");
                        warnings.Add("Wystąpił błąd podczas wysyłania dokumentu do KSeF: " + ex.Message);
                    }

                    idDokumenty = ds.Dane.Id;
                    numery.Add(ds.Dane.NumerWewnetrzny.PelnaSygnatura);
                    guidkonfigurazji = ds.Dane.Konfiguracja.Id;

                    if (Settings.GetBool(Settings.kopiujDoSchowka))
                    {
                        PrintDocument(ds.Dane);
                    }
                }
                else if (wz != null)
                {
                    SaveExternalIssue(wz, pokazDokument);
                    idDokumenty = wz.Dane.Id;
                    numery.Add(wz.Dane.NumerWewnetrzny.PelnaSygnatura);
                    guidkonfigurazji = wz.Dane.Konfiguracja.Id;
                }
                #endregion

                ProcessOrder(idDokumenty, order, regulaPodatkowa);

                try
                {
                    if (typDokumentu.HasFlag(TypDokumentuZamowienia.ZK_FS_PA))
                    {
                        var warnAlternativeVAT = new List<string>();
                        numery.AddRange(CreateSalesDocumentFromOrder(zk, pokazDokument, regulaPodatkowa, order.DocumentType, out warnAlternativeVAT, zk.Dane.DataSprzedazy ?? zk.Dane.DataWprowadzenia, null, null));
                        warnings.AddRange(warnAlternativeVAT);
                    }
                    else if (typDokumentu.HasFlag(TypDokumentuZamowienia.ZK_WZ))
                    {
                        //Wystaw WZ przy zam
                        numery.Add(CreateIssueFromOrder(zk, pokazDokument, null));
                    }
                }
                catch
                {
                    if (zk != null && zk.Dane?.Id > 0)
                    {
                        int idZk = zk.Dane.Id;
                        EventLog.Write($"Błąd podczas wystawiania dokumentów do zamówienia, usuwanie dokumentu ZK o Id {idZk}.", EventLog.EventType.Information);
                        try
                        {
                            DeleteSalesOrder(zk);
                            EventLog.Write($"Usunięto dokument ZK o Id {idZk}.", EventLog.EventType.Information);
                            QueryPositionLink(idZk, order.id);
                        }
                        catch (Exception ex)
                        {
                            EventLog.Write(ex, "Nie udało się usunąć dokumentu ZK");
                        }
                    }
                    throw;
                }

                if (order.attachments != null && order.attachments.Any())
                {
                    IBibliotekaZalacznikow biblioteka = lazyHandle.Value.PodajObiektTypu<IBibliotekaZalacznikow>();
                    foreach (var att in order.attachments)
                    {
                        using (var zalacznikWBibliotece = biblioteka.Utworz())
                        {
                            zalacznikWBibliotece.Wczytaj(att.data, att.name, att.type);
                            if (zk != null)
                                zalacznikWBibliotece.DodajPowiazanie(zk.Dane);
                            else if (ds != null)
                                zalacznikWBibliotece.DodajPowiazanie(ds.Dane);
                            zalacznikWBibliotece.Zapisz();
                        }
                    }

                }

                if ((typDokumentu.HasFlag(TypDokumentuZamowienia.FS_PA) || typDokumentu.HasFlag(TypDokumentuZamowienia.ZK_FS_PA))
                    && (ds?.Dane?.Symbol == dokSymbolPA || ds?.Dane?.Symbol == dokSymbolPAV2)
                    && order.DocumentType == Order.DocType.Receipt)
                {
                    try
                    {
                        int idFaktury = 0;
                        int idParagonu = ds.Dane.Id;
                        ds.Dispose();
                        ds = null;
                        ds = repoDS.Znajdz(repoDS.Dane.Wszystkie().Where(dok => dok.Id == idParagonu).FirstOrDefault());
                        EventLog.Write("Wystawianie FakturyDetalicznej..." + ds.Dane.NumerWewnetrzny.PelnaSygnatura, EventLog.EventType.Information);
                        var konfigFaktury = lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaDetaliczna;
                        using (IDokumentSprzedazy fakturaDetaliczna = repoDS.Utworz(konfigFaktury))
                        {
                            var parametry = new ParametryGrupowaniaDS
                            {
                                PrzeniesPrzedplaty = PrzenoszeniePrzedplat.Przenos,
                                PrzeniesNatychmiastowe = PrzenoszeniePlatnosciNatychmiastowych.Przenos,
                                MetodaPrzenoszeniaUwag = MetodaPrzenoszeniaUwag.Brak,
                                MetodaPrzenoszeniaZalacznikow = MetodaPrzenoszeniaZalacznikow.Brak,
                                MetodaGrupowaniaPozycji = MetodaGrupowaniaPozycji.BezGrupowania
                            };
                            fakturaDetaliczna.WypelnijNaPodstawieDS(new DokumentDS[] { ds.Dane }, ds.Dane, parametry);
                            ApplyTaxRule(fakturaDetaliczna, regulaPodatkowa);
                            SaveSalesDocument(fakturaDetaliczna, pokazDokument);
                            try
                            {
                                SendSalesDocumentToKSeF(fakturaDetaliczna, Sfera.KSeFEngineMode, regulaPodatkowa);
                            }
                            catch (Exception ex)
                            {
                                EventLog.Write(ex, "Wystąpił błąd podczas wysyłania dokumentu do KSeF");
                                warnings.Add("Wystąpił błąd podczas wysyłania dokumentu do KSeF: " + ex.Message);
                            }
                            idFaktury = fakturaDetaliczna.Dane.Id;
                            numery.Add(fakturaDetaliczna.Dane.NumerWewnetrzny.PelnaSygnatura);
                            if (Settings.GetBool(Settings.kopiujDoSchowka))
                            {
                                PrintDocument(ds.Dane);
                            }
                        }
                        ProcessOrder(idFaktury, order, regulaPodatkowa);
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(ex, "Wystąpił błąd podczas wystawiania faktur na podstawie zbiorczego paragonu");
                        warnings.Add("Wystąpił błąd podczas wystawiania faktur na podstawie zbiorczego paragonu: " + ex.Message);
                    }
                }

                return numery;
            }
            catch (Exception ex)
            {
                if (ex is InsERT.Mox.Locking.AppLockNotAcquiredException)
                {
                    var tego = ex as InsERT.Mox.Locking.AppLockNotAcquiredException;
                    EventLog.Write($"SferaNexo.DodajZamowienie: użytkownik {tego.OwningUserId}, stacja {tego.OwningWorkstationName}, zasób {tego.ResourceId}.", EventLog.EventType.Information);
                }
                throw;
            }
            finally
            {
                zk?.Dispose();               
                ds?.Dispose();
                wz?.Dispose();

                if (idDokumenty > 0 && numery.Any() && guidkonfigurazji != Guid.Empty)
                {
                    try
                    {
                        FiscalizeWhenRequired(idDokumenty, guidkonfigurazji);
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(ex, "Wystąpił błąd podczas deklarowania dokumentu");
                        warnings.Add("Wystąpił błąd podczas deklarowania dokumentu " + order.GetFormattedNumber() + ": " + ex.Message);
                    }
                }
                if (warnings.Any())
                {
                    EventLog.Write("Warnings in SferaNexo.cs:\n" + string.Join("\n", warnings), EventLog.EventType.Information);
                }
            }
        }
    }

}
