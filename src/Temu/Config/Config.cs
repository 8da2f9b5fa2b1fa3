/*
 * Holds the constants and per-connection state for the Temu integration. TemuConstants groups
 * operation names, request parameter keys, content types and a response scaling divisor. Context
 * carries the shop credentials, invoice data and options that are passed around the plugin. A
 * Context can only be built for the Temu platform, and it either starts empty for the caller to
 * fill or loads its credentials from the broker's settings store. The access and refresh tokens
 * are private; SetAccessTokens updates them and, when use_token_file is on, writes them to a
 * two-line text file that ReadTokensFromTokenFile can load back.
 */
using Broker.BrokerTypes;
using System;
using System.IO;
using SOLVONIX_Broker = SOLVONIX;

namespace Temu.Config
{
    /// <summary>
    ///     Stałe specyficzne dla Temu
    /// </summary>
    internal class TemuConstants
    {
        internal const string GetProductError = "Nie udało się pobrać produktu o podanym ID";
        /// <summary>
        /// Most entries are dotted operation names with a bg. or temu. prefix, while OpenApi, Api
        /// and ApiImageUpload are path fragments. GetProductCategoryAttributes and
        /// GetProductCategoryAttributesV1 name two distinct operations.
        /// </summary>
        internal class Endpoint
        {
            internal const string OpenApi = "/openapi/router";
            internal const string Api = "/api/";
            internal const string AccessTokenInfo = "bg.open.accesstoken.info.get";
            internal const string AccessTokenCreate = "bg.open.accesstoken.create";
            internal const string GetOrderList = "bg.order.list.v2.get";
            internal const string GetOrderDetails = "bg.order.detail.v2.get";
            internal const string GetOrderPriceDetails = "bg.order.amount.query";
            internal const string GetClientDecryptShippingInfo = "bg.order.decryptshippinginfo.get";
            internal const string GetProductSkuList = "bg.local.goods.sku.list.query";
            internal const string GetProductDetails = "bg.local.goods.detail.query";
            internal const string GetProductCategory = "bg.local.goods.cats.get";
            internal const string GetProductCategoryAttributes = "temu.local.product.attributes.get";
            internal const string GetProductCategoryAttributesV1 = "bg.local.goods.template.get";
            internal const string GetProductVariation = "temu.local.product.variation.get";
            internal const string GetProductSpecification = "bg.local.goods.spec.id.get";
            internal const string IllegalVocabularyCheck = "temu.local.goods.illegal.vocabulary.check";
            internal const string ImageUpload = "bg.local.goods.image.upload";
            internal const string ApiImageUpload = "galerie/v3/store_image";
            internal const string GetSignToImageUpload = "bg.local.goods.gallery.signature.get";
            internal const string AddProduct = "temu.local.goods.v2.add";
            internal const string GetCostTeplateList = "bg.freight.template.list.query";
            internal const string SkuCodeCheckExist = "bg.local.goods.sku.out.sn.check";
            internal const string UpdateProductStock = "bg.local.goods.stock.edit";
            internal const string GetProductStockList = "temu.local.goods.sku.stock.query";
            internal const string UpdateProductPrice = "bg.local.goods.priceorder.change.sku.price";
        }
        /// <summary>
        /// Every constant name matches its value character for character, so the identifier's
        /// casing is the key's casing. JSON and ALL are the only upper-case values in the group.
        /// </summary>
        internal class Request
        {
            internal const string JSON = "JSON";
            internal const string type = "type";
            internal const string sign = "sign";
            internal const string parentOrderStatus = "parentOrderStatus";
            internal const string pageSize = "pageSize";
            internal const string pageNumber = "pageNumber";
            internal const string timestamp = "timestamp";
            internal const string app_secret = "app_secret";
            internal const string app_key = "app_key";
            internal const string access_token = "access_token";
            internal const string data_type = "data_type";
            internal const string parentOrderSn = "parentOrderSn";
            internal const string pageToken = "pageToken";
            internal const string goodsSearchType = "goodsSearchType";
            internal const string ALL = "ALL";
            internal const string pageNo = "pageNo";
            internal const string skuSearchType = "skuSearchType";
            internal const string skuIdList = "skuIdList";
            internal const string skuStatusFilterType = "skuStatusFilterType";
            internal const string goodsId = "goodsId";
            internal const string goodsName = "goodsName";
            internal const string catId = "catId";
            internal const string language = "language";
            internal const string pl = "pl";
            internal const string parentCatId = "parentCatId";
            internal const string parentSpecId = "parentSpecId";
            internal const string childSpecName = "childSpecName";
            internal const string goodsDesc = "goodsDesc";
            internal const string scalingType = "scalingType";
            internal const string fileUrl = "fileUrl";
            internal const string goodsBasic = "goodsBasic";
            internal const string goodsServicePromise = "goodsServicePromise";
            internal const string goodsProperty = "goodsProperty";
            internal const string goodsOriginInfo = "goodsOriginInfo";
            internal const string goodsSize = "goodsSize";
            internal const string skuList = "skuList";
            internal const string outSkuSnList = "outSkuSnList";
            internal const string upload_sign = "upload_sign";
            internal const string image = "image";
            internal const string uploadFileType = "uploadFileType";
            internal const string skuStockTargetList = "skuStockTargetList";
            internal const string skuId = "skuId";
            internal const string stockTarget = "stockTarget";
            internal const string changeSkuPriceDTOList = "changeSkuPriceDTOList"; 
        }
        /// <summary>
        /// MIME type strings: one for JSON bodies and one for multipart form uploads.
        /// </summary>
        internal  class ContentType
        {
            internal const string ApplicationJson = "application/json";
            internal const string MltiPartFormData = "multipart/form-data";
        }
        /// <summary>
        /// For example, a raw rate of 23000000 divided by this constant gives 23, and 8000000 gives
        /// 8.
        /// </summary>
        internal class Response
        {
            // vat_rate w odpowiedzi jest mnożony przez 1000000
            //  tutaj będziemy dzielić przez:
            internal const int ResponseVatRateDividerToFullInt = 1000000; // dla wyniku w pełnych liczbach (vat_rate 23% = 23)
        }
    }

    /// <summary>
    ///     Kontekst przekazywany wewnątrz pluginu
    /// </summary>
    public class Context
    {
        /// <summary>
        /// Adres sklepu
        /// </summary>
        public string shop_url { get; set; }
        /// <summary>
        /// Token autoryzacyjny
        /// </summary>
        private string _access_token { get; set; }
        /// <summary>
        /// Token odświeżający
        /// </summary>
        private string _refresh_token { get; set; }
        /// <summary>
        /// Access key z platformy sklepu
        /// </summary>
        public string app_key { get; set; }
        /// <summary>
        /// Secret key z platformy sklepu
        /// </summary>
        public string app_secret { get; set; }
        /// <summary>
        /// Klucz autoryzacyjny sklepu
        /// </summary>
        public string auth_code { get; set; }
        /// <summary>
        /// Marketplace
        /// </summary>
        public StorePlatform storePlatform { get; set; }
        /// <summary>
        /// opóźnienie w ms pomiędzy requestami
        /// </summary>
        public int request_rate { get; set; }
        /// <summary>
        /// Pole ID w sklepie wykorzystane do obsługi produktów
        /// </summary>
        public Temu.Enum.ProductIdField product_id_field { get; set; }
        /// <summary>
        /// NIP dla faktur Temu
        /// </summary>
        public string temu_as_invoice_client_nip { get; set; }
        /// <summary>
        /// Nazwa klienta w sklepie Temu (ustawienia sklepu CDN)
        /// </summary>
        public string temu_as_invoice_client_name { get; set; }
        /// <summary>
        /// Kraj dla faktur Temu
        /// </summary>
        public string temu_as_invoice_client_country_code_iso { get; set; }
        /// <summary>
        /// Domyślny VAT dla produktu gdy Temu nie przesyła żadnej informacji o stawce (np.odczyt klienta)
        /// </summary>
        public int DefaultVatRate { get; set; } = 23;

        /// <summary>
        /// Wykorzystywać plik do odczytu i zapisu tokenów sklepu (używane głównie przy testach lub manualnej automatyzacji)
        /// </summary>
        public bool use_token_file { get; set; }
        /// <summary>
        /// Plik z tokenami
        /// </summary>
        public string token_file { get; set; }


        /// <summary>
        /// Maksymalna liczba kategorii do pobrania 
        /// </summary>
        public int getCategoriesMaxToLevel = 2; // temu ma 6-8 poziomów kategorii
        /// <summary>
        /// Nazwa jednostki miary na platformie
        /// </summary>
        public string product_unit_name = "szt";


        /// <summary>
        /// Defaults to true, and the constructor does not read it from settings even when
        /// fromSettings is true, so only an explicit assignment turns it off.
        /// </summary>
        public bool products_list_ignore_duplicates { get; set; } = true;

        /// <summary>
        /// Rejects any platform other than Temu before setting anything. With fromSettings false,
        /// only storePlatform and product_id_field are set, so the caller must assign the
        /// credentials, shop_url and token options; request_rate stays 0 and use_token_file stays
        /// false.
        /// </summary>
        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            if (storePlatform!=StorePlatform.Temu)
            {
                // The F format specifier writes the enum member by name, so the message shows the
                // platform's name rather than its number.
                throw new ArgumentException($"Próba użycia platformy '{storePlatform:F}' z platformą 'Temu'");
            }
            this.storePlatform = storePlatform;
            // Set before the settings branch, so a Context built without settings still has an ID
            // field.
            this.product_id_field = Temu.Enum.ProductIdField.SKUcode;

            if (fromSettings == true)
            {
                // shop_url is filled from the TemuApiBaseEndpoint key, not from a separate shop
                // address setting.
                this.app_key = SOLVONIX_Broker.Settings.GetString("TemuAppKey");
                this.shop_url = SOLVONIX_Broker.Settings.GetString("TemuApiBaseEndpoint");
                this.app_secret = SOLVONIX_Broker.Settings.GetString("TemuAppSecret");
                this.auth_code = SOLVONIX_Broker.Settings.GetString("TemuAuthCode");

                // The invoice buyer data are loaded together with the credentials; nothing here
                // checks that any of these strings are non-empty.
                this.temu_as_invoice_client_nip = SOLVONIX_Broker.Settings.GetString("TemuInvoiceCustomerNip");
                this.temu_as_invoice_client_name = SOLVONIX_Broker.Settings.GetString("TemuInvoiceCustomerName");
                this.temu_as_invoice_client_country_code_iso = SOLVONIX_Broker.Settings.GetString("TemuInvoiceCustomerCountryCodeIso");
                // SKUcode is passed as the default, the same value assigned above, so both paths
                // fall back to it.
                this.product_id_field = SOLVONIX_Broker.Settings.GetEnum<Temu.Enum.ProductIdField>("IdFieldShop", Temu.Enum.ProductIdField.SKUcode);
            }
        }
        /// <summary>
        /// Overwrites the whole file with the access token, a CRLF, then the refresh token, which
        /// is the layout ReadTokensFromTokenFile expects. It does not check use_token_file or
        /// validate token_file, so a null or empty path fails inside WriteAllText and comes out
        /// wrapped. A null token concatenates as empty text.
        /// </summary>
        public void SaveTokensToTokenFile()
        {
            try
            {
                File.WriteAllText(token_file, this._access_token + "\r\n" + this._refresh_token);
            }
            catch (Exception e)
            {
                // The original exception is kept as InnerException, so its type and stack trace
                // stay reachable.
                throw new Exception("Błąd zapisu pliku z tokenami: " + e.Message, e);
            }
        }
        /// <summary>
        /// All checks run before either field is touched, so a missing path, a missing file or a
        /// short file leaves the current tokens unchanged. It runs regardless of use_token_file.
        /// </summary>
        public void ReadTokensFromTokenFile()
        {
            if (string.IsNullOrEmpty(this.token_file))
            {
                throw new ArgumentException("Nie wskazano pliku z tokenami (tokenFile)");
            }
            if (!File.Exists(this.token_file))
            {
                throw new FileNotFoundException("Plik z tokenami: '" + this.token_file + "'");
            }
            // ReadAllLines splits on CR, LF or CRLF, and lines beyond the second are ignored. A
            // file written as abc, CRLF, def gives tokens[0] = abc and tokens[1] = def.
            string[] tokens = File.ReadAllLines(this.token_file);
            if (tokens.Length < 2)
            {
                throw new Exception("Plik z tokenami ma nieprawidłową strukturę");
            }
            this._access_token = tokens[0];
            this._refresh_token = tokens[1];
        }

        // ustawia token - jeśli używany jest plik tokenowy to dodatkowo nadpisuje go.
        internal void SetAccessTokens(string access_token, string refresh_token)
        {
            // Memory is updated before the file write, so if SaveTokensToTokenFile throws, this
            // Context already holds the new tokens while the file keeps the old ones.
            this._access_token = access_token;
            this._refresh_token = refresh_token;
            if (this.use_token_file) {
                SaveTokensToTokenFile();
            }
        }
    }
}
