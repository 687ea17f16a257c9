using System;
using System.IO;
using System.Text;
using Framework = System.IO.Compression;

namespace Renromex.DotNetZip.Zlib
{
    /// <summary>
    /// What the gzip, deflate and zlib streams share; they differ only in their framing.
    /// </summary>
    /// <typeparam name="TFormat">The format, whose framework stream does the work.</typeparam>
    public abstract class ZlibBaseStream<TFormat> : IDisposable where TFormat : IZlibFormat
    {
        private readonly Stream _stream;

        /// <summary>
        /// Open a stream of this format on the given stream.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <param name="mode">Whether to compress or decompress.</param>
        protected ZlibBaseStream(Stream stream, CompressionMode mode)
        {
            _stream = Open(stream, mode);
        }

        /// <summary>
        /// Read decompressed bytes into a buffer.
        /// </summary>
        /// <param name="buffer">The buffer to fill.</param>
        /// <param name="offset">Where in the buffer to start.</param>
        /// <param name="count">The most bytes to read.</param>
        /// <returns>The bytes read; zero at the end of the data.</returns>
        public int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }

        /// <summary>
        /// Close this stream and the stream that it reads.
        /// </summary>
        public void Dispose()
        {
            _stream.Dispose();
        }

        /// <summary>
        /// Compress a string, as UTF-8, into a byte array of this format.
        /// </summary>
        /// <param name="s">String to be compressed.</param>
        /// <returns>Compressed buffer.</returns>
        public static byte[] CompressString(string s)
        {
            return CompressBuffer(Encoding.UTF8.GetBytes(s));
        }

        /// <summary>
        /// Compress a byte array into a second byte array of this format.
        /// </summary>
        /// <param name="b">Buffer to be compressed.</param>
        /// <returns>Compressed buffer.</returns>
        public static byte[] CompressBuffer(byte[] b)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // The trailer is written when the compressor is closed, so close it before
                // taking the bytes.
                using (Stream compressor = Open(output, CompressionMode.Compress))
                {
                    compressor.Write(b, 0, b.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// Uncompress a byte array of this format into a string, read as UTF-8.
        /// </summary>
        /// <param name="compressed">Compressed buffer to be uncompressed.</param>
        /// <returns>Non-compressed string.</returns>
        public static string UncompressString(byte[] compressed)
        {
            return Encoding.UTF8.GetString(UncompressBuffer(compressed));
        }

        /// <summary>
        /// Uncompress a byte array of this format into a byte array.
        /// </summary>
        /// <param name="compressed">Compressed buffer to be uncompressed.</param>
        /// <returns>Non-compressed buffer.</returns>
        public static byte[] UncompressBuffer(byte[] compressed)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (Stream decompressor = Open(new MemoryStream(compressed), CompressionMode.Decompress))
                {
                    decompressor.CopyTo(output);
                }
                return output.ToArray();
            }
        }

        private static Stream Open(Stream stream, CompressionMode mode)
        {
            return TFormat.Open(stream, mode == CompressionMode.Compress ? Framework.CompressionMode.Compress : Framework.CompressionMode.Decompress);
        }
    }
}
