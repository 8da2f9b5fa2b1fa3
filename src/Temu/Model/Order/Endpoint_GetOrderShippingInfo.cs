/*
 * Recipient shipping data for an order: name, phone and backup phone, mail, up to four region
 * names, post code, three address lines plus a combined addressLineAll, and a national address
 * field.
 */
namespace Temu.Model.Order
{
    public class GetOrderShippingInfoResponse
    {
        public string nationalAddress { get; set; }
        public string receiptAdditionalName { get; set; }
        public string regionName3 { get; set; }
        public string regionName4 { get; set; }
        public string mail { get; set; }
        public string regionName1 { get; set; }
        public string regionName2 { get; set; }
        public string mobile { get; set; }
        /// <summary>
        /// addressExtra splits the name into first and last parts, each with an additional variant,
        /// next to the single receiptName.
        /// </summary>
        public Addressextra addressExtra { get; set; }
        public string addressLineAll { get; set; }
        public string receiptName { get; set; }
        public string backupMobile { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string postCode { get; set; }
        public string addressLine3 { get; set; }
    }

    public class Addressextra
    {
        public string additionalLastName { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string additionalFirstName { get; set; }
    }
}
