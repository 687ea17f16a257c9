using System.IO;
using Framework = System.IO.Compression;

namespace Renromex.DotNetZip.Zlib
{
    /// <summary>
    /// Reads and writes gzip: deflate data with a gzip header and a CRC-32 trailer.
    /// </summary>
    public class GZipStream : ZlibBaseStream<GZipStream>, IZlibFormat
    {
        /// <summary>
        /// Open a gzip stream on the given stream; disposing it closes that stream.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <param name="mode">Whether to compress or decompress.</param>
        public GZipStream(Stream stream, CompressionMode mode) : base(stream, mode)
        {
        }

        static Stream IZlibFormat.Open(Stream stream, Framework.CompressionMode mode)
        {
            return new Framework.GZipStream(stream, mode);
        }
    }
}
