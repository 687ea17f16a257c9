namespace Renromex.DotNetZip.Zlib
{
    /// <summary>
    /// Whether a stream of this namespace compresses or decompresses.
    /// </summary>
    public enum CompressionMode
    {
        /// <summary>
        /// Compress the data.
        /// </summary>
        Compress,

        /// <summary>
        /// Decompress the data.
        /// </summary>
        Decompress
    }
}
