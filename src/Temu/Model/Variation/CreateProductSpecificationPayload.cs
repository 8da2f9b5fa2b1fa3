/*
 * Payload pairing a spec ID with its parent spec ID, both long.
 */
namespace Temu.Model.Variation
{
    internal class CreateProductSpecificationPayload
    {
        public long specId { get; set; }
        public long parentSpecId { get; set; }
    }

}
