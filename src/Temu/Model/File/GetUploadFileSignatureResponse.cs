/*
 * Result holding the signature string returned for a file upload.
 */
namespace Temu.Model.File
{
    internal class GetUploadFileSignatureResponse
    {
        public class Result
        {
            public string signature { get; set; }
        }
    }
}
