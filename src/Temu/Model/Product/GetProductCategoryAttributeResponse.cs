/*
 * Attributes a category requires or allows, identified by catId and language. Each entry has a
 * name, a required flag, a refPid, allowed values grouped under attributeValueDetail, and optional
 * units. Its rules cover the input control, the maximum choice count and the numeric limits.
 */
using Temu.Enum;

namespace Temu.Model.Product
{
    internal class GetProductCategoryAttributeResponse
    {
        public class Result
        {
            public int catId { get; set; }
            public Attributelist[] attributeList { get; set; }
            public string language { get; set; }
        }

        public class Attributelist
        {
            public Attributevaluedetail[] attributeValueDetail { get; set; }
            public string attributeName { get; set; }
            public Attributerules attributeRules { get; set; }
            public bool required { get; set; }
            public Attributevalueunitlist[] attributeValueUnitList { get; set; }
            /// <summary>
            /// refPid has the same name and int type as Goodsproperty.refPid in the attribute
            /// template response.
            /// </summary>
            public int refPid { get; set; }
        }

        public class Attributerules
        {
            public AttributeInputMode controlType { get; set; }
            public int chooseMaxNum { get; set; }
            public object transnationalAttribute { get; set; }
            public Attributevaluerules attributeValueRules { get; set; }
        }

        public class Attributevaluerules
        {
            public int valuePrecision { get; set; }
            /// <summary>
            /// minValue and maxValue are strings, so numeric limits need parsing before any
            /// comparison; valuePrecision is an int.
            /// </summary>
            public string minValue { get; set; }
            public object numberInputTitle { get; set; }
            public int valueRule { get; set; }
            public string maxValue { get; set; }
            public object propertyChooseTitle { get; set; }
        }

        public class Attributevaluedetail
        {
            public Attributevaluelist[] attributeValueList { get; set; }
            public object groupId { get; set; }
        }

        public class Attributevaluelist
        {
            /// <summary>
            /// vid is the int value ID paired with the display value.
            /// </summary>
            public int vid { get; set; }
            public object[] childAttribute { get; set; }
            public string value { get; set; }
        }

        public class Attributevalueunitlist
        {
            public string valueUnitName { get; set; }
            public int valueUnitId { get; set; }
        }


    }
}
