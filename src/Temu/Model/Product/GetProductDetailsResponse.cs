/*
 * Describes one product's details as nested data classes with no logic. Result holds the top-level
 * ids, codes and description plus an array of Skulist entries. Each Skulist carries its spec ids,
 * image strings, an optional external id with its type, and a Listprice. The other nested classes
 * cover service terms, origin, gallery, trademark, packaging, weight and volume, retail price and
 * property values. Many of their fields are typed object, so they take values of any type.
 */
using Temu.Enum;

namespace Temu.Model.Product
{
    class GetProductDetailsResponse
    {
        public class Result
        {
            /// <summary>
            /// Arrays such as skuList stay null when nothing assigns them, so check them before
            /// looping.
            /// </summary>
            public Skulist[] skuList { get; set; }
            public long goodsId { get; set; }
            public long catId { get; set; }
            public string outGoodsSn { get; set; }
            public string goodsDesc { get; set; }
            
        }
        public class Goodsservicepromise
        {
            public int shipmentLimitDay { get; set; }
            public string costTemplateId { get; set; }
            public int fulfillmentType { get; set; }
            
        }

        public class Goodsorigininfo
        {
            
            public string originRegionName1 { get; set; }
            
            /// <summary>
            /// Unlike the first name, this one is typed object and takes a value of any type,
            /// including null.
            /// </summary>
            public object originRegionName2 { get; set; }
        }

        public class Goodsgallery
        {
            
            public string[] detailImage { get; set; }
        }

        public class Goodstrademark
        {
            
            public object trademarkBizId { get; set; }
            
            public object trademarkId { get; set; }
            
            public object brandId { get; set; }
        }
        public class Skulist
        {
            public long[] specIdList { get; set; }
            public string[] images { get; set; }
            /// <summary>
            /// Nullable, so a missing type stays null instead of falling back to the enum's zero
            /// member; it goes with externalProductId below.
            /// </summary>
            public ExternalProductIdType? externalProductType { get; set; }
            public string outSkuSn { get; set; }
            public string externalProductId { get; set; }
            public long skuId { get; set; }
            /// <summary>
            /// Price is kept as a text amount plus a currency code, so turning it into a number is
            /// left to the caller.
            /// </summary>
            public Listprice listPrice { get; set; }
        }

        public class Multiplepackage
        {
            
            /// <summary>
            /// Mixes object fields, which stay null when unset, with int and bool fields, which
            /// default to 0 and false.
            /// </summary>
            public object originNetContentNumber { get; set; }

            
            public int numberOfPieces { get; set; }

            
            public bool individuallyPacked { get; set; }

            
            public object netContentUnitCode { get; set; }

            
            public int skuClassification { get; set; }

            
            public object mixedSetType { get; set; }

            
            public object originTotalNetContentNumber { get; set; }

            
            public int pieceUnitCode { get; set; }                                   
        }
        public class Productexpressinfo
        {
            /// <summary>
            /// Shipping data splits into a weight record and a volume record, each with its own
            /// unit string.
            /// </summary>
            public Weightinfo weightInfo { get; set; }
            public Volumeinfo volumeInfo { get; set; }
            
        }

        public class Weightinfo
        {
            
            public string unit { get; set; }
            
            /// <summary>
            /// Weight is text and is read together with the unit string of the same record.
            /// </summary>
            public string weight { get; set; }
        }

        public class Volumeinfo
        {
            
            /// <summary>
            /// This one unit string applies to all three dimensions below.
            /// </summary>
            public string unit { get; set; }
            
            public string width { get; set; }
            
            public string length { get; set; }
            
            public string height { get; set; }
        }

        public class Retailprice
        {
            
            public string amount { get; set; }
            
            public string currency { get; set; }
        }

        public class Listprice
        {
            public string amount { get; set; }
            public string currency { get; set; }
        }
        public class Goodsproperty
        {
            
            public object specId { get; set; }

            
            public object templateModuleId { get; set; }

            
            public object note { get; set; }

            
            public object parentSpecId { get; set; }

            
            public object groupId { get; set; }

            
            public object valueUnit { get; set; }

            
            /// <summary>
            /// pid, templatePid, vid and refPid are plain ints, so an absent value reads as 0,
            /// while the object fields beside them stay null.
            /// </summary>
            public int pid { get; set; }

            
            public int templatePid { get; set; }

            
            public int vid { get; set; }

            
            public object imgUrl { get; set; }

            
            public object parentSpecName { get; set; }

            
            public object valueUnitId { get; set; }

            
            public object subGroupId { get; set; }

            
            public object numberInputValue { get; set; }

            
            public object multiLineInputValue { get; set; }

            
            public string value { get; set; }

            
            public int refPid { get; set; }
        }
    }                                 
}
