using System;
using System.IO;
using Renromex.DotNetZip.Zlib;

namespace Renromex.DotNetZip
{
    /// <summary>
    /// Helpers for gzip, deflate and zlib compression.
    /// </summary>
    public class Compression
    {

        /// <summary>
        /// Compress a string into a gzip-compressed byte array.
        /// </summary>
        /// <param name="s">String to be compressed.</param>
        /// <returns>Compressed buffer.</returns>
        public static byte[] GZipCompressString(string s)
        {
            // The output carries a gzip header and CRC-32 trailer, so only the GZip uncompress
            // methods here can read it back. The deflate and zlib methods expect different
            // framing.
            return GZipStream.CompressString(s);
        }

        /// <summary>
        /// Compress a byte array into a gzip-compressed second byte array.
        /// </summary>
        /// <param name="b">Buffer (byte[]) to be compressed.</param>
        /// <returns>Compressed buffer.</returns>
        public static byte[] GZipCompressBuffer(byte[] b)
        {
            return GZipStream.CompressBuffer(b);
        }

        /// <summary>
        /// Uncompress a gzip-compressed byte array into a non-compressed string.
        /// </summary>
        /// <param name="compressed">Compressed buffer to be uncompressed.</param>
        /// <returns>Non-compressed string.</returns>
        public static string GZipUncompressString(byte[] compressed)
        {
            // Expects bytes from GZipCompressString, because the text encoding must match the one
            // used when compressing.
            return GZipStream.UncompressString(compressed);
        }

        /// <summary>
        /// Uncompress a gzip-compressed byte array into a byte array.
        /// </summary>
        /// <param name="compressed">Compressed buffer to be uncompressed.</param>
        /// <returns>Non-compressed buffer.</returns>
        public static byte[] GZipUncompressBuffer(byte[] compressed)
        {
            return GZipStream.UncompressBuffer(compressed);
        }

        /// <summary>
        ///  Uncompress a gzip-compressed stream into a byte array.
        /// </summary>
        /// <param name="compressed">A stream to be uncompressed</param>
        /// <returns>The data in the stream, uncompressed. </returns>
        public static byte[] GZipUncompressStream(Stream compressed)
        {

            // The chunk size only sets how many reads are made; any positive length gives the same
            // result.
            byte[] working = new byte[1024];
            using (MemoryStream workingMemoryStream = new MemoryStream())
            {
                // Disposing this decompressor also closes the caller's stream, because no
                // leave-open option is passed, so the stream cannot be used after this call
                // returns.
                using (GZipStream decompressor = new GZipStream(compressed, CompressionMode.Decompress))
                {
                    int n;
                    // Read may return fewer bytes than asked before the end, so only n bytes are
                    // copied on each pass, and zero marks the end of the data. For 2500
                    // uncompressed bytes the reads give 1024, 1024, 452, then 0.
                    while ((n = decompressor.Read(working, 0, working.Length)) != 0)
                    {
                        workingMemoryStream.Write(working, 0, n);
                    }
                    // The whole output is held in memory with no size limit. ToArray copies just
                    // the written length, not the stream's spare capacity.
                    return workingMemoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Compress a string into a deflate-compressed byte array.
        /// </summary>
        /// <param name="s">String to be compressed.</param>
        /// <returns>Compressed buffer.</returns>
        public static byte[] DeflateCompressString(string s)
        {
            // The output is raw deflate data with no header or trailer, so it must be read back
            // with the Deflate uncompress methods.
            return DeflateStream.CompressString(s);
        }

        /// <summary>
        /// Compress a byte array into a deflate-compressed second byte array.
        /// </summary>
        /// <param name="b">Buffer (byte[]) to be compressed.</param>
        /// <returns>Compressed buffer.</returns>
        public static byte[] DeflateCompressBuffer(byte[] b)
        {
            return DeflateStream.CompressBuffer(b);
        }

        /// <summary>
        /// Uncompress a deflate-compressed byte array into a non-compressed string.
        /// </summary>
        /// <param name="compressed">Compressed buffer to be uncompressed.</param>
        /// <returns>Non-compressed string.</returns>
        public static string DeflateUncompressString(byte[] compressed)
        {
            return DeflateStream.UncompressString(compressed);
        }

        /// <summary>
        /// Uncompress a deflate-compressed byte array into a byte array.
        /// </summary>
        /// <param name="compressed">Compressed buffer to be uncompressed.</param>
        /// <returns>Non-compressed buffer.</returns>
        public static byte[] DeflateUncompressBuffer(byte[] compressed)
        {
            return DeflateStream.UncompressBuffer(compressed);
        }

        /// <summary>
        ///  Uncompress a deflate-compressed stream into a byte array.
        /// </summary>
        /// <param name="compressed">A stream to be uncompressed</param>
        /// <returns>The data in the stream, uncompressed. </returns>
        public static byte[] DeflateUncompressStream(Stream compressed)
        {
            byte[] working = new byte[1024];
            using (MemoryStream workingMemoryStream = new MemoryStream())
            {
                // As in the gzip version, disposing this decompressor closes the caller's stream.
                using (DeflateStream decompressor = new DeflateStream(compressed, CompressionMode.Decompress))
                {
                    int n;
                    while ((n = decompressor.Read(working, 0, working.Length)) != 0)
                    {
                        workingMemoryStream.Write(working, 0, n);
                    }
                    return workingMemoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Compress a string into a zlib-compressed byte array.
        /// </summary>
        /// <param name="s">String to be compressed.</param>
        /// <returns>Compressed buffer.</returns>
        public static byte[] ZlibCompressString(string s)
        {
            // The output wraps deflate data in a two-byte header and an Adler-32 trailer, so it
            // must be read back with the Zlib uncompress methods.
            return ZlibStream.CompressString(s);
        }

        /// <summary>
        /// Compress a byte array into a zlib-compressed second byte array.
        /// </summary>
        /// <param name="b">Buffer (byte[]) to be compressed.</param>
        /// <returns>Compressed buffer.</returns>
        public static byte[] ZlibCompressBuffer(byte[] b)
        {
            return ZlibStream.CompressBuffer(b);
        }

        /// <summary>
        /// Uncompress a zlib-compressed byte array into a non-compressed string.
        /// </summary>
        /// <param name="compressed">Compressed buffer to be uncompressed.</param>
        /// <returns>Non-compressed string.</returns>
        public static string ZlibUncompressString(byte[] compressed)
        {
            return ZlibStream.UncompressString(compressed);
        }

        /// <summary>
        /// Uncompress a zlib-compressed byte array into a byte array.
        /// </summary>
        /// <param name="compressed">Compressed buffer to be uncompressed.</param>
        /// <returns>Non-compressed buffer.</returns>
        public static byte[] ZlibUncompressBuffer(byte[] compressed)
        {
            return ZlibStream.UncompressBuffer(compressed);
        }

        /// <summary>
        ///  Uncompress a zlib-compressed stream into a byte array.
        /// </summary>
        /// <param name="compressed">A stream to be uncompressed</param>
        /// <returns>The data in the stream, uncompressed. </returns>
        public static byte[] ZlibUncompressStream(Stream compressed)
        {
            byte[] working = new byte[1024];
            using (MemoryStream workingMemoryStream = new MemoryStream())
            {
                // As in the gzip version, disposing this decompressor closes the caller's stream.
                using (ZlibStream decompressor = new ZlibStream(compressed, CompressionMode.Decompress))
                {
                    int n;
                    while ((n = decompressor.Read(working, 0, working.Length)) != 0)
                    {
                        workingMemoryStream.Write(working, 0, n);
                    }
                    return workingMemoryStream.ToArray();
                }
            }
        }

    }
}
