using System.IO;
using Framework = System.IO.Compression;

namespace Renromex.DotNetZip.Zlib
{
    /// <summary>
    /// Reads and writes zlib: deflate data in a two-byte header and an Adler-32 trailer.
    /// </summary>
    public class ZlibStream : ZlibBaseStream<ZlibStream>, IZlibFormat
    {
        /// <summary>
        /// Open a zlib stream on the given stream; disposing it closes that stream.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <param name="mode">Whether to compress or decompress.</param>
        public ZlibStream(Stream stream, CompressionMode mode) : base(stream, mode)
        {
        }

        static Stream IZlibFormat.Open(Stream stream, Framework.CompressionMode mode)
        {
            return new Framework.ZLibStream(stream, mode);
        }
    }
}
