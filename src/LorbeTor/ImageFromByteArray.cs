/*
 * Wraps image file bytes and compares instances by byte length and decoded pixel size, not by
 * content. GetImage decodes the bytes through a MemoryStream on each call. Both Equals overloads
 * decode both images to compare Height and Width, then dispose them.
 */
using System;
using System.Drawing;
using System.IO;

namespace LorbeTor
{
    public class ImageFromByteArray : IEquatable<ImageFromByteArray>
    {
        /// <summary>
        /// Held exactly as passed in. A null array makes GetLength and GetImage throw, and the
        /// object-typed Equals then falls back to reference equality.
        /// </summary>
        private byte[] bytes = null;
        public ImageFromByteArray(byte[] bytes)
        {
            this.bytes = bytes;
        }
        
        public long GetLength()
        {
            return this.bytes.Length;
        }
        
        public byte[] GetBytes()
        {
           return this.bytes;
        }
        
        /// <summary>
        /// The returned Image reads from the stream it was created from, so the stream is left
        /// open. The caller owns the Image, as both Equals overloads show by disposing theirs.
        /// </summary>
        public Image GetImage()
        {
            MemoryStream memoryStream = new MemoryStream(this.bytes);
            return Image.FromStream(memoryStream);
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != GetType() || this.bytes == null)
            {
                return base.Equals(obj);
            }
            
            long bytes_length = GetLength();
            long obj_bytes_length = ((ImageFromByteArray)obj).GetLength();
            
            // Lengths are compared first, so files of different size are unequal without decoding.
            // For example, two 1024-byte files of 64x32 pixels compare equal even if their pixels
            // differ.
            if (bytes_length == obj_bytes_length)
            {
                using (Image image = GetImage())
                {
                    using (Image obj_image = ((ImageFromByteArray)obj).GetImage())
                    {
                        return (image.Height == obj_image.Height && image.Width == obj_image.Width);
                    }
                }
            }
            return false;
        }
        
        public bool Equals(ImageFromByteArray other)
        {
            if (other == null)
            {
                return base.Equals(other);
            }
            
            long bytes_length = this.GetLength();
            long other_bytes_length = other.GetLength();
            
            if (bytes_length == other_bytes_length)
            {
                using (Image image = GetImage())
                {
                    using (Image obj_image = other.GetImage())
                    {
                        return (image.Height == obj_image.Height && image.Width == obj_image.Width);
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// One constant for every instance, so equal objects always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked(13 * 7);
        }
    }
}
