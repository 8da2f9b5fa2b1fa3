/*
 * Holds a category listing as a flat array of category records under Result, each with numeric
 * ids, a name, status and type codes, and flags, with no logic.
 */
using Temu.Enum;

namespace Temu.Model.Product
{
    class GetProductCategoryResponse
    {
        public class Result
        {
            public Goodscatslist[] goodsCatsList { get; set; }
        }

        public class Goodscatslist
        {
            public long catId { get; set; }
            public int availableStatus { get; set; }
            public int level { get; set; }
            public string catName { get; set; }
            public bool secondHandCategory { get; set; }
            public int catType { get; set; }
            public bool leaf { get; set; }
            /// <summary>
            /// Records are not nested, so the hierarchy is carried only by parentId and level.
            /// </summary>
            public long parentId { get; set; }
            public int expandCatType { get; set; }
        }

    }
}
