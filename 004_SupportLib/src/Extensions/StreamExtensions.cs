/*
 * Reads a stream from its current position to the end into a new byte array, and disposes the
 * passed stream afterwards.
 */
using System.IO;

namespace SupportLib.Extensions
{
    public static class StreamExtensions
    {
        public static byte[] ToByteArray(this Stream stream)
        {
            using (stream)
            {
                using (var memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);

                    return memoryStream.ToArray();
                }
            }
        }
    }
}
