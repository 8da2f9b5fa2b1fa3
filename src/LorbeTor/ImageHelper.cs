/*
 * Identifies an image format from the leading bytes of its data by matching fixed signatures,
 * returning Unknown when none fits.
 */
namespace LorbeTor
{
    public class ImageHelper
    {
        public enum ImageType
        {
            Unknown,
            PNG,
            JPG,
            BMP,
            GIF
        }
        /// <summary>
        /// Each array is the start-of-file signature for the enum member it is named after. Their
        /// first bytes all differ, so at most one Compare in GetImageType can succeed, and the
        /// order of the checks does not change the result.
        /// </summary>
        static byte[] pngBytes = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 };
        static byte[] jpgBytes = new byte[] { 255, 216 };
        static byte[] bmpBytes = new byte[] { 66, 77 };
        static byte[] gifBytes = new byte[] { 71, 73, 70 };
        public static ImageType GetImageType(byte[] image)
        {
            ImageType type = ImageType.Unknown;

            if (Compare(image, pngBytes))
            {
                type = ImageType.PNG;
            }
            if (Compare(image, jpgBytes))
            {
                type = ImageType.JPG;
            }
            if (Compare(image, bmpBytes))
            {
                type = ImageType.BMP;
            }
            if (Compare(image, gifBytes))
            {
                type = ImageType.GIF;
            }

            return type;
        }
        /// <summary>
        /// Returns true when A begins with every byte of B. If A is shorter than B the result is
        /// false, an empty B gives true, and a null argument throws.
        /// </summary>
        internal static bool Compare(byte[] byteArrayA, byte[] byteArrayB)
        {
            //Compare matching start bytes of both arrays
            if (byteArrayA.Length < byteArrayB.Length)
                return false;

            for (int i = 0; i < byteArrayB.Length; i++)
            {
                if (byteArrayB[i] != byteArrayA[i])
                    return false;
            }
            return true;
        }
    }

}
