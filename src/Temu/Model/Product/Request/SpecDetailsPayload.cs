/*
 * Names one spec by id and text name, with its parent spec id.
 */
namespace Temu.Model.Product.Request
{
    class SpecDetailsPayload
    {
        public long parentSpecId { get; set; }

        public long specId { get; set; }
        public string specName { get; set; }
    }
}
