/*
 * Groups the parts of a create-product request as nested data classes: shipping promise terms,
 * category with name and description, brand, second-hand grading and gallery media. The outer
 * class has no fields of its own, so each part is a separate object for the caller to assemble.
 */
using Newtonsoft.Json.Linq;

namespace Temu.Model.Product.Request
{
    class CreateProductPayload
    {
        public class Goodsservicepromise
        {
            
            public string costTemplateId { get; set; }

            
            public int fulfillmentType { get; set; }

            
            public int shipmentLimitDay { get; set; }
        }

        public class Goodsbasic
        {
            
            public long catId { get; set; }

            
            public string goodsName { get; set; }

            
            public string goodsDesc { get; set; }
        }

        public class Brand
        {
            
            public int trademarkId { get; set; }

            
            /// <summary>
            /// noTrademark is a separate flag next to trademarkId; an unset int id reads as 0.
            /// </summary>
            public bool noTrademark { get; set; }
        }

        public class Secondhand
        {
            
            public int businessScope { get; set; }

            
            public int level { get; set; }

            
            public string insName { get; set; }

            
            public string grade { get; set; }
        }

        public class Goodsgallery
        {
            
            public string carouselVideoId { get; set; }

            
            public string detailVideoId { get; set; }

            
            /// <summary>
            /// Videos are given by id strings, images by an array of strings.
            /// </summary>
            public string[] detailImage { get; set; }
        }
    }
}
