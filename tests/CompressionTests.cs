/*
 * Tests drive the Compression helpers for gzip, deflate and zlib through four checks. Each format
 * must round-trip a string, a byte array and a stream, and decode bytes made by standard tools.
 * Gzip and zlib output must wrap exactly the raw deflate bytes in their own header and trailer.
 * Each format must reject the other two formats' data with InvalidDataException.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Renromex.DotNetZip.Tests
{
    public class CompressionTests
    {
        // Over 1024 bytes, so the read loop of the UncompressStream methods makes several passes.
        private static readonly string Text = string.Concat(Enumerable.Repeat("Grüße, 世界. ", 200));
        /// <summary>
        /// Data is the UTF-8 form of Text, so the buffer checks run on the same bytes the string
        /// methods encode.
        /// </summary>
        private static readonly byte[] Data = Encoding.UTF8.GetBytes(Text);

        // "Grüße, 世界" as the gzip program and a zlib library make it.
        private static readonly byte[] GZipFromTool = Convert.FromHexString("1f8b0800000000000203732f3abce7f0fc541d85273ba63d9fda03004c0c46520f000000");
        private static readonly byte[] ZlibFromTool = Convert.FromHexString("789c732f3abce7f0fc541d85273ba63d9fda030041420886");
        /// <summary>
        /// These bytes match the middle of the two arrays above, between the gzip ten-byte header
        /// and eight-byte trailer and between the zlib two-byte header and four-byte trailer.
        /// </summary>
        private static readonly byte[] DeflateFromTool = Convert.FromHexString("732f3abce7f0fc541d85273ba63d9fda0300");

        [Fact]
        public void GZipRoundTripsStringsBuffersAndStreams()
        {
            Assert.Equal(Text, Compression.GZipUncompressString(Compression.GZipCompressString(Text)));
            Assert.Equal(Data, Compression.GZipUncompressBuffer(Compression.GZipCompressBuffer(Data)));
            MemoryStream stream = new MemoryStream(Compression.GZipCompressString(Text));
            Assert.Equal(Data, Compression.GZipUncompressStream(stream));
            // CanRead turning false shows that GZipUncompressStream disposed the stream it was
            // handed, so a caller must not reuse it afterwards.
            Assert.False(stream.CanRead);
        }

        [Fact]
        public void DeflateRoundTripsStringsBuffersAndStreams()
        {
            Assert.Equal(Text, Compression.DeflateUncompressString(Compression.DeflateCompressString(Text)));
            Assert.Equal(Data, Compression.DeflateUncompressBuffer(Compression.DeflateCompressBuffer(Data)));
            MemoryStream stream = new MemoryStream(Compression.DeflateCompressString(Text));
            Assert.Equal(Data, Compression.DeflateUncompressStream(stream));
            Assert.False(stream.CanRead);
        }

        [Fact]
        public void ZlibRoundTripsStringsBuffersAndStreams()
        {
            Assert.Equal(Text, Compression.ZlibUncompressString(Compression.ZlibCompressString(Text)));
            Assert.Equal(Data, Compression.ZlibUncompressBuffer(Compression.ZlibCompressBuffer(Data)));
            MemoryStream stream = new MemoryStream(Compression.ZlibCompressString(Text));
            Assert.Equal(Data, Compression.ZlibUncompressStream(stream));
            Assert.False(stream.CanRead);
        }

        [Fact]
        public void ReadsWhatStandardToolsMake()
        {
            Assert.Equal("Grüße, 世界", Compression.GZipUncompressString(GZipFromTool));
            Assert.Equal("Grüße, 世界", Compression.ZlibUncompressString(ZlibFromTool));
            Assert.Equal("Grüße, 世界", Compression.DeflateUncompressString(DeflateFromTool));
        }

        [Fact]
        public void GZipAndZlibFrameTheRawDeflateData()
        {
            byte[] deflate = Compression.DeflateCompressBuffer(Data);
            byte[] gzip = Compression.GZipCompressBuffer(Data);
            byte[] zlib = Compression.ZlibCompressBuffer(Data);
            // gzip: magic number and deflate method in a ten-byte header, CRC-32 and length after.
            Assert.Equal(new byte[] { 0x1f, 0x8b, 8 }, gzip[..3]);
            // The range drops the ten header bytes and the eight trailer bytes; a 60-byte gzip
            // result, say, leaves bytes 10 to 51, which must equal the deflate output byte for
            // byte.
            Assert.Equal(deflate, gzip[10..^8]);
            // zlib: a two-byte header that is a multiple of 31, Adler-32 after.
            Assert.Equal(0, (zlib[0] * 256 + zlib[1]) % 31);
            Assert.Equal(deflate, zlib[2..^4]);
        }

        [Fact]
        public void EachFormatRefusesTheOthersData()
        {
            // Each format is tried on both other formats' tool bytes, giving six mismatched pairs.
            Assert.Throws<InvalidDataException>(() => Compression.GZipUncompressBuffer(ZlibFromTool));
            Assert.Throws<InvalidDataException>(() => Compression.GZipUncompressBuffer(DeflateFromTool));
            Assert.Throws<InvalidDataException>(() => Compression.DeflateUncompressBuffer(GZipFromTool));
            Assert.Throws<InvalidDataException>(() => Compression.DeflateUncompressBuffer(ZlibFromTool));
            Assert.Throws<InvalidDataException>(() => Compression.ZlibUncompressBuffer(GZipFromTool));
            Assert.Throws<InvalidDataException>(() => Compression.ZlibUncompressBuffer(DeflateFromTool));
        }
    }
}
