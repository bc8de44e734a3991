/*
 * Loads one manifest resource of the running assembly a single time, in the static constructor,
 * passes it with the number 97 to ResourceDecoder.Decode, and keeps the returned bytes in
 * resourceBytes for all callers. The static readers then take fixed offsets into that shared
 * buffer and turn the bytes there into numbers or length-prefixed blocks. Any reader call first
 * triggers the static constructor, so loading always happens before the first read.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows;

namespace App
{
    internal sealed class EmbeddedDataReader
    {
        internal static readonly byte[] resourceBytes;
        internal readonly int dataOffset;
        static EmbeddedDataReader()
        {
            if (resourceBytes == null)
            {
                // The resource name is kept as Base64 of its UTF-8 text and is turned back into a
                // string before the lookup.
                string resourceName = "WW91VHViZVZpZGVvQW5kTXVzaWNEb3dubG9hZGVyJQ==";
                byte[] data = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(data,  0, data.Length);
                Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                resourceBytes = ResourceDecoder.Decode(97L, stream);
            }
        }
        public EmbeddedDataReader()
        {
        }
        /// <summary>
        /// Reads four bytes at offset in the machine's byte order, and throws if offset plus four
        /// runs past the buffer.
        /// </summary>
        internal static int ReadInt32(int offset)
        {
            return System.BitConverter.ToInt32(resourceBytes, offset);
        }
        internal static long ReadInt64(int offset)
        {
            return System.BitConverter.ToInt64(resourceBytes, offset);
        }
        internal static float ReadSingle(int offset)
        {
            return System.BitConverter.ToSingle(resourceBytes, offset);
        }
        internal static double ReadDouble(int offset)
        {
            return System.BitConverter.ToDouble(resourceBytes, offset);
        }
        /// <summary>
        /// The prefix byte picks the width: top bit clear means one byte (0 to 127), bits 10 means
        /// two bytes big-endian with 14 bits, and bits 11 means four bytes with 30 bits. For
        /// example, 0x81 0x2C gives (0x01 &lt;&lt; 8) | 0x2C = 300. The length counts bytes, and
        /// BlockCopy writes them from byte 0 of destination, so destination must be a primitive
        /// array at least that large.
        /// </summary>
        internal static void ReadBlock(System.Array destination, int offset)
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
            // A zero length leaves destination untouched.
            if (length < 1)
            {
                return;
            }
            System.Buffer.BlockCopy(resourceBytes, offset, destination, 0, length);
        }
    }
}
