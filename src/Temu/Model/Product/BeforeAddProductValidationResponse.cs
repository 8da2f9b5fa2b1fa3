/*
 * Result of a content check run before a product is added: checkResult, plus, for each flagged
 * item, its violation warnings with type and text.
 */
namespace Temu.Model.Product
{
    internal class BeforeAddProductValidationResponse
    {
        public class Result
        {
            public Failreasonlist[] failReasonList { get; set; }
            public string checkResult { get; set; }
        }

        public class Failreasonlist
        {
            public Violationwarningcontentlist[] violationWarningContentList { get; set; }
            public string violationItem { get; set; }
        }

        public class Violationwarningcontentlist
        {
            public string violationType { get; set; }
            public string warning { get; set; }
        }

    }
}
