using System.IO;
using Framework = System.IO.Compression;

namespace Renromex.DotNetZip.Zlib
{
    /// <summary>
    /// The framing of one format: which framework stream reads and writes it.
    /// </summary>
    public interface IZlibFormat
    {
        /// <summary>
        /// Open the framework stream of this format on the given stream.
        /// </summary>
        /// <param name="stream">The stream that holds, or is to hold, the compressed data.</param>
        /// <param name="mode">Whether to compress or decompress.</param>
        /// <returns>The framework stream; disposing it closes the given stream.</returns>
        static abstract Stream Open(Stream stream, Framework.CompressionMode mode);
    }
}
