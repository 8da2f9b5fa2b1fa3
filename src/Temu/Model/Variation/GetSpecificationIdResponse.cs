/*
 * Result carrying a single spec ID as a long.
 */
namespace Temu.Model.Variation
{
    internal class GetSpecificationIdResponse
    {
        public class Result
        {
            public long specId { get; set; }
        }
    }
}
