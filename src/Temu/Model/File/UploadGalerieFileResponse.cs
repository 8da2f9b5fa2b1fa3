/*
 * Upload result with the stored image's url, width, height, size and etag, plus the error fields
 * and success flag inherited from ApiResponseBase.
 */
using Newtonsoft.Json;

namespace Temu.Model.File
{
    internal class UploadGalerieFileResponse: ApiResponseBase
    {
        public string url { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int size { get; set; }
        public string etag { get; set; }
    }
}
