using System;

namespace Renromex.DotNetZip.Example
{
    /// <summary>
    /// Compresses the text given on the command line in each format and reads it back.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Print each format's compressed size and the text read back from it.
        /// </summary>
        /// <param name="args">The text to compress.</param>
        /// <returns>Zero, or one when no text was given.</returns>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: dotnet run --project example -- \"some text\"");
                return 1;
            }
            string text = string.Join(" ", args);

            byte[] gzip = Compression.GZipCompressString(text);
            Console.WriteLine("gzip:    {0} bytes, read back: {1}", gzip.Length, Compression.GZipUncompressString(gzip));
            byte[] deflate = Compression.DeflateCompressString(text);
            Console.WriteLine("deflate: {0} bytes, read back: {1}", deflate.Length, Compression.DeflateUncompressString(deflate));
            byte[] zlib = Compression.ZlibCompressString(text);
            Console.WriteLine("zlib:    {0} bytes, read back: {1}", zlib.Length, Compression.ZlibUncompressString(zlib));
            return 0;
        }
    }
}
