/*
 * Variation options for a category. Each variation has a parent spec name and ID, a type, a
 * required flag, and a list of specs with optional group and subgroup.
 */
namespace Temu.Model.Variation
{
    internal class GetProductVariationResponse
    {
        public class Result
        {
            public int catId { get; set; }
            public Variation[] variations { get; set; }
            public string language { get; set; }
        }

        public class Variation
        {
            public string parentSpecName { get; set; }
            public long parentSpecId { get; set; }
            public int variationType { get; set; }
            public bool required { get; set; }
            /// <summary>
            /// Starts as an empty array, so a variation whose list is never assigned can be looped
            /// over without a null check.
            /// </summary>
            public Speclist[] specList { get; set; } = System.Array.Empty<Speclist>();
        }

        public class Speclist
        {
            public string subGroupName { get; set; }
            public int specId { get; set; }
            public string groupName { get; set; }
            public string specName { get; set; }
            public int? groupId { get; set; }
            public int? subGroupId { get; set; }
        }

    }
}
