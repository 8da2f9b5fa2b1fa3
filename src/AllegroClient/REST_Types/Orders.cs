using System;

namespace AllegroClient.REST_Types
{
    /// <summary>
    /// Lista zamówień (formularzy dostawy)
    /// </summary>
    public class GetOrdersListResult
    {
        public Checkoutform[] checkoutForms { get; set; }
        public int totalCount { get; set; }

        public class Checkoutform
        {
            public string id { get; set; }
            public DateTime lastOrderDate { get; set; }
        }
    }

    /// <summary>
    /// Szczegóły zamówienia
    /// </summary>
    public class GetOrderDetailsResult
    {
        public string id { get; set; }
        public Fulfillment fulfillment { get; set; }

        public class Fulfillment
        {
            public string status { get; set; }
        }
    }

    /// <summary>
    /// Faktury dołączone do zamówienia
    /// </summary>
    public class GetOrderInvoicesResult
    {
    }

    /// <summary>
    /// Dodanie faktury do zamówienia
    /// </summary>
    public class CreateInvoiceRequest
    {
        public File file { get; set; }
        public string invoiceNumber { get; set; }

        public class File
        {
            public string name { get; set; }
        }
    }

    public class CreateInvoiceResult
    {
        public string id { get; set; }
    }

    /// <summary>
    /// Odpowiedź na zmianę statusu realizacji zamówienia
    /// </summary>
    public class SetOrderFulfillmentResult
    {
        public Errors.Error[] errors { get; set; }
    }
}
