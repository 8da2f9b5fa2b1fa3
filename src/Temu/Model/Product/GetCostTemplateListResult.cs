/*
 * Result listing cost templates, each with a name and an ID held as a string.
 */
namespace Temu.Model.Product
{
    internal class GetCostTemplateListResult
    {
        public class Result
        {
            public Templatelist[] templateList { get; set; }
        }

        public class Templatelist
        {
            public string templateName { get; set; }
            public string templateId { get; set; }
        }

    }
}
