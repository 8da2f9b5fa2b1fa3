/*
 * Holds the url string returned for an uploaded image.
 */
namespace Temu.Model.Product
{
    class UploadImageResponse
    {
        public class Result
        {
            public string url { get; set; }
        }
    }
}
