/*
 * Result listing recommended category IDs as ints.
 */
namespace Temu.Model.Product
{
    internal class GetProductCategoryRecommendedResponse
    {
        public class Result
        {
            public int[] catIdList { get; set; }
        }

    }
}
