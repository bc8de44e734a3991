/*
 * Extension methods that fill or read a RichTextBox. LoadRtfFile reads a file as RTF.
 * GetXamlPackage and SetXamlPackage round-trip the content as XamlPackage bytes. Each loader
 * builds a new FlowDocument and swaps it in as the box's Document rather than editing the existing
 * one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace App
{
    internal static class RichTextBoxExtensions
    {
        internal static void LoadRtfFile(this RichTextBox richTextBox,
            string path)
        {
            // The file mode, access and share flags are int values read from fixed offsets of
            // EmbeddedDataReader. The stream is disposed once loading ends.
            using (var stream = new FileStream(path,
                (FileMode)EmbeddedDataReader.ReadInt32(680),
                (FileAccess)EmbeddedDataReader.ReadInt32(684),
                (FileShare)EmbeddedDataReader.ReadInt32(688)))
            {
                var document = new FlowDocument();
                var range = new TextRange(document.ContentStart,
                    document.ContentEnd);
                range.Load(stream,
                    DataFormats.Rtf);
                richTextBox.Document = document;
            }
        }
        internal static byte[] GetXamlPackage(this RichTextBox richTextBox)
        {
            // An empty document gives null, not an empty array. Passing that null back to
            // SetXamlPackage makes the MemoryStream constructor throw ArgumentNullException.
            if (richTextBox.Document.Blocks.Count == 0)
            {
                return null;
            }
            var stream = new MemoryStream();
            var range = new TextRange(richTextBox.Document.ContentStart,
                richTextBox.Document.ContentEnd);
            range.Save(stream,
                DataFormats.XamlPackage);
            var bytes = stream.ToArray();
            return bytes;
        }
        internal static void SetXamlPackage(this RichTextBox richTextBox,
            byte[] data)
        {
            // data must hold a XamlPackage, for example from GetXamlPackage; TextRange.Load throws
            // on other formats.
            var stream = new MemoryStream(data);
            var document = new FlowDocument();
            var range = new TextRange(document.ContentStart,
                document.ContentEnd);
            range.Load(stream,
                DataFormats.XamlPackage);
            richTextBox.Document = document;
        }
    }
}
