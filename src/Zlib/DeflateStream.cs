using System.IO;
using Framework = System.IO.Compression;

namespace Renromex.DotNetZip.Zlib
{
    /// <summary>
    /// Reads and writes raw deflate: deflate data with no header or trailer.
    /// </summary>
    public class DeflateStream : ZlibBaseStream<DeflateStream>, IZlibFormat
    {
        /// <summary>
        /// Open a deflate stream on the given stream; disposing it closes that stream.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <param name="mode">Whether to compress or decompress.</param>
        public DeflateStream(Stream stream, CompressionMode mode) : base(stream, mode)
        {
        }

        static Stream IZlibFormat.Open(Stream stream, Framework.CompressionMode mode)
        {
            return new Framework.DeflateStream(stream, mode);
        }
    }
}
