/*
 * Carries one attribute value for a request, as ids plus the value in text form.
 */
namespace Temu.Model.Product.Request
{
    class AttributePayload
    {
        public int vid { get; set; }
        public string numberInputValue { get; set; }
        public string value { get; set; }
        public int refPid { get; set; }
        public int valueUnitId { get; set; }
    }
}
