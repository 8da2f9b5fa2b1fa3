/*
 * Attribute template for a category: each goods property gives its refPid and whether its value is
 * Text (0) or Numeric (1).
 */
namespace Temu.Model.Attribute
{
    internal class GetAttributeTemplateResponse
    {
        public class Result
        {
            public Templateinfo templateInfo { get; set; }
        }

        public class Templateinfo
        {
            public Goodsproperty[] goodsProperties { get; set; }
        }

        public class Goodsproperty
        {
            public PropertyValueType propertyValueType { get; set; }
            public int refPid { get; set; }
        }

        public enum PropertyValueType
        {
            Text = 0,
            Numeric = 1
        }
    }
}
