/*
 * Loads a second manifest resource through ResourceDecoder.Decode once, in the static constructor,
 * and serves strings out of it. ReadString reads the same length prefix that
 * EmbeddedDataReader.ReadBlock uses at the given offset, then decodes that many bytes as a string.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows;

namespace App
{
    internal sealed class EmbeddedStringReader
    {
        internal static readonly byte[] resourceBytes;
        static EmbeddedStringReader()
        {
            if (resourceBytes == null)
            {
                string resourceName = "WW91VHViZVZpZGVvQW5kTXVzaWNEb3dubG9hZGVyJA==";
                byte[] data = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(data,  0, data.Length);
                Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                resourceBytes = ResourceDecoder.Decode(97L, stream);
            }
        }
        public EmbeddedStringReader()
        {
        }
        /// <summary>
        /// The length is a byte count, not a character count, so a five-character string has the
        /// prefix 0x0A (10 bytes). A zero length returns string.Empty. Otherwise the text is
        /// interned, so reading the same offset again returns the same instance.
        /// </summary>
        internal static string ReadString(int offset)
        {
            int length = 0;
            if ((resourceBytes[offset] & 0x80) == 0)
            {
                length = resourceBytes[offset];
                offset++;
            }
            else if ((resourceBytes[offset] & 0x40) == 0)
            {
                length = (resourceBytes[offset] & ~0x80) << 8;
                length |= resourceBytes[offset + 1];
                offset += 2;
            }
            else
            {
                length = (resourceBytes[offset] & ~0xc0) << 24;
                length |= resourceBytes[offset + 1] << 16;
                length |= resourceBytes[offset + 2] << 8;
                length |= resourceBytes[offset + 3];
                offset += 4;
            }
            if (length < 1)
            {
                return string.Empty;
            }
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character.
            string text = System.Text.Encoding.Unicode.GetString(resourceBytes, offset, length);
            return string.Intern(text);
        }
    }
}
