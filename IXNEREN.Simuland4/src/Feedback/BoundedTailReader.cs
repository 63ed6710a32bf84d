/*
 * Opens the file with shared read/write access, so a file another process is still writing can be
 * read, seeks to the last maxBytes bytes and decodes them as UTF-8.
 */
namespace IXNEREN.Simuland4.Feedback;

using System;
using System.IO;
using System.Text;

/// Reads at most maxBytes from the end of a file for the feedback message.
internal static class BoundedTailReader
{
    public static string ReadTail(string path, int maxBytes)
    {
        using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

        long start = Math.Max(0, stream.Length - maxBytes);
        if (start > 0)
            stream.Seek(start, SeekOrigin.Begin);

        using var reader = new StreamReader(stream, Encoding.UTF8, detectEncodingFromByteOrderMarks: false);
        string content = reader.ReadToEnd();

        // When reading began mid-file, the first line is probably partial, so everything up to and
        // including the first newline is dropped. With no newline the result is empty. For
        // example, a 100-byte file with maxBytes 40 starts at byte 60.
        if (start > 0)
        {
            int newline = content.IndexOf('\n');
            content = newline >= 0 ? content.Substring(newline + 1) : string.Empty;
        }

        return content;
    }
}
