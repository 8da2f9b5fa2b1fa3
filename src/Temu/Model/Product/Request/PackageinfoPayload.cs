/*
 * Holds a package's length, width, weight and height as text, with no unit field.
 */
namespace Temu.Model.Product.Request
{
    class PackageinfoPayload
    {
        public string length { get; set; }
        public string width { get; set; }
        public string weight { get; set; }
        public string height { get; set; }
    }
}
