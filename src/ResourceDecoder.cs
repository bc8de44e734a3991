using System.IO;

namespace App
{
    /// <summary>
    /// The program's hidden data resources are not part of this source, and nothing here decodes
    /// them: Decode returns null, so the first read through EmbeddedDataReader or
    /// EmbeddedStringReader fails.
    /// </summary>
    internal static class ResourceDecoder
    {
        internal static byte[] Decode(long key, Stream stream)
        {
            return null;
        }
    }
}
