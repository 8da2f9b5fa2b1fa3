using System;
using Newtonsoft.Json;

namespace AllegroClient.REST_Types
{
    /// <summary>
    /// Lista ofert sprzedawcy; Offer służy też do tworzenia oferty (pola nieustawione nie są wysyłane)
    /// </summary>
    public class GetSaleOffersResult
    {
        public Offer[] offers { get; set; }
        public int totalCount { get; set; }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        public class Offer
        {
            public string name { get; set; }
            public External external { get; set; }
            public Description description { get; set; }
            public Sellingmode sellingMode { get; set; }
            public Tax tax { get; set; }
            public Payments payments { get; set; }
            public Image[] images { get; set; }
            public Stock stock { get; set; }
            public string language { get; set; }
        }

        public class External
        {
            public string id { get; set; }
        }

        public class Description
        {
            public Sections[] sections { get; set; }
        }

        public class Sections
        {
            public Item[] items { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        public class Item
        {
            public string type { get; set; }
            public string content { get; set; }
            public string url { get; set; }
        }

        public class Sellingmode
        {
            public string format { get; set; }
            public Price price { get; set; }
        }

        public class Price
        {
            public decimal amount { get; set; }
            public string currency { get; set; }
        }

        public class Tax
        {
            public decimal percentage { get; set; }
        }

        public class Payments
        {
            public string invoice { get; set; }
        }

        public class Image
        {
            public string url { get; set; }
        }

        public class Stock
        {
            public int available { get; set; }
        }
    }

    /// <summary>
    /// Oferta produktowa (/sale/product-offers/{id})
    /// </summary>
    public class GetSaleProductOffersResult
    {
    }

    /// <summary>
    /// Oferta produktowa z wynikiem walidacji
    /// </summary>
    public class GetProductOffersResult
    {
        public Validation validation { get; set; }

        public class Validation
        {
            public Errors.Error[] errors { get; set; }
        }
    }

    /// <summary>
    /// Tworzenie oferty produktowej (pola nieustawione nie są wysyłane)
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class CreateProductOffers
    {
        public Productset[] productSet { get; set; }
        public string name { get; set; }
        public External external { get; set; }
        public Sellingmode sellingMode { get; set; }
        public Tax tax { get; set; }
        public Payments payments { get; set; }
        public Parameter[] parameters { get; set; }
        public Delivery delivery { get; set; }
        public Aftersalesservices afterSalesServices { get; set; }
        public Stock stock { get; set; }
        public Publication publication { get; set; }

        public class Productset
        {
            public Product product { get; set; }
            public Quantity quantity { get; set; }
        }

        public class Product
        {
            public string id { get; set; }
            public string idType { get; set; }
        }

        public class Quantity
        {
            public int value { get; set; }
        }

        public class External
        {
            public string id { get; set; }
        }

        public class Sellingmode
        {
            public string format { get; set; }
            public Price price { get; set; }
        }

        public class Price
        {
            public decimal amount { get; set; }
            public string currency { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        public class Tax
        {
            public decimal percentage { get; set; }
            public string subject { get; set; }
        }

        public class Payments
        {
            public string invoice { get; set; }
        }

        public class Parameter
        {
            public string id { get; set; }
            public string[] valuesIds { get; set; }
            public string name { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        public class Delivery
        {
            public GetShippingRatesResult.Shippingrate shippingRates { get; set; }
            public string handlingTime { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        public class Aftersalesservices
        {
            public Returnpolicy returnPolicy { get; set; }
            public Impliedwarranty impliedWarranty { get; set; }
            public Warranty warranty { get; set; }
        }

        public class Returnpolicy
        {
            public string id { get; set; }
        }

        public class Impliedwarranty
        {
            public string id { get; set; }
        }

        public class Warranty
        {
            public string id { get; set; }
        }

        public class Stock
        {
            public int available { get; set; }
            public string unit { get; set; }
        }

        public class Publication
        {
            public string status { get; set; }
        }
    }

    /// <summary>
    /// Oferta utworzona przez API (odczytywany jest tylko jej identyfikator)
    /// </summary>
    public class UpdateOfferResult
    {
        public long id { get; set; }
    }

    /// <summary>
    /// Wynik aktualizacji oferty; gdy API przyjęło zmianę do kolejki (202), accepted = false,
    /// a stan zmiany odczytuje się spod operation_url nie wcześniej niż retry_after
    /// </summary>
    public class OfferUpdateResult
    {
        public long offer_id { get; set; }
        public bool accepted { get; set; }
        public string operation_url { get; set; }
        public DateTime retry_after { get; set; }
    }

    /// <summary>
    /// Stan zmiany oferty przyjętej do kolejki
    /// </summary>
    public class GetProductOffersOperationsResult
    {
    }

    /// <summary>
    /// Polecenie zmiany ceny oferty
    /// </summary>
    public class UpdatePriceRequest
    {
        public string id { get; set; }
        public Input input { get; set; } = new Input();

        public class Input
        {
            public BuyNowPrice buyNowPrice { get; set; } = new BuyNowPrice();
        }

        public class BuyNowPrice
        {
            public decimal amount { get; set; }
        }
    }

    /// <summary>
    /// Wynik polecenia zmiany ceny
    /// </summary>
    public class UpdatePriceResult
    {
        public Output output { get; set; }

        public class Output
        {
            public Errors.Error[] errors { get; set; }
        }
    }

    /// <summary>
    /// Wynik wysłania zdjęcia (adres zdjęcia na serwerze)
    /// </summary>
    public class UploadImageResult
    {
        public string location { get; set; }
    }

    /// <summary>
    /// Cenniki dostawy
    /// </summary>
    public class GetShippingRatesResult
    {
        public class Shippingrate
        {
            public string id { get; set; }
        }
    }

    /// <summary>
    /// Warunki zwrotów
    /// </summary>
    public class GetReturnPoliciesResult
    {
    }

    /// <summary>
    /// Warunki reklamacji
    /// </summary>
    public class GetImpliedWarrantiesResult
    {
    }

    /// <summary>
    /// Gwarancje
    /// </summary>
    public class GetWarrantiesResult
    {
    }

    /// <summary>
    /// Parametry kategorii
    /// </summary>
    public class GetCategoryParametersResult
    {
    }
}
