using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    // Reading the end of a log file without loading it.
    public static class LogFileTail
    {
        /// <summary>
        /// Also the FileStream and StreamReader buffer size.
        /// </summary>
        private const int ChunkSize = 64 * 1024;
        private const byte Newline = 10;
        public const int DefaultMaxLines = 100000;
        public const long DefaultMaxBytes = 32L * 1024 * 1024;

        public sealed class Result
        {
            public string[] Lines;
            public bool Truncated;
            public long TotalLines;
            public long FileLength;
            public LogFileStamp Stamp;

            public int ShownLines
            {
                get { return Lines == null ? 0 : Lines.Length; }
            }
        }

        /// <summary>
        /// The last <paramref name="maxLines"/> lines and about <paramref name="maxBytes"/> bytes of the
        /// file, in original order, and how many lines the file holds if that is not all of them.
        ///
        /// Throws IOException/UnauthorizedAccessException when the file cannot be opened.
        /// </summary>
        public static Result Read(string path, int maxLines, long maxBytes, CancellationToken cancellation)
        {
            // Sharing write and delete lets the logging process keep writing or rolling the file
            // while it is read.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete, ChunkSize))
            {
                long length = stream.Length;
                var result = new Result { FileLength = length, Stamp = LogFileStamp.Of(path) };
                if (length == 0L)
                {
                    result.Lines = new string[0];
                    return result;
                }

                var buffer = new byte[ChunkSize];
                // Byte offset where the shown lines start; 0 means the whole file is shown.
                long cut = FindCut(stream, length, maxLines, maxBytes, buffer, cancellation);

                var list = new List<string>(cut > 0L ? maxLines : 1024);
                stream.Position = cut;

                // Detects a byte order mark only when reading from the start; leaveOpen keeps the
                // stream for the line count.
                using (var reader = new StreamReader(stream, new UTF8Encoding(false), cut == 0L, ChunkSize, true))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        list.Add(line);
                }

                result.Lines = list.ToArray();
                result.Truncated = cut > 0L;
                // When nothing was cut, the shown count is the total.
                result.TotalLines = result.Truncated ? CountFileLines(stream, buffer, cancellation) : result.ShownLines;
                return result;
            }
        }

        /// <summary>
        /// Scans backwards in ChunkSize blocks. With maxLines 3 and a file "a\nb\nc\nd\n", the
        /// trailing newline is skipped and the third newline found is the one after "a", so the cut
        /// lands on "b".
        /// </summary>
        private static long FindCut(FileStream stream, long length, int maxLines, long maxBytes, byte[] buffer, CancellationToken cancellation)
        {
            long position = length;
            int newlines = 0;

            while (position > 0L)
            {
                cancellation.ThrowIfCancellationRequested();

                int read = (int)Math.Min(buffer.Length, position);
                position -= read;
                stream.Position = position;
                ReadExactly(stream, buffer, read);

                for (int i = read - 1; i >= 0; i--)
                {
                    // The final newline is the terminator of the file's last line; counting it would
                    // make "the last N lines" N-1 lines.
                    if (buffer[i] != Newline) continue;
                    if (position + i == length - 1L) continue;

                    if (++newlines >= maxLines)
                        return position + i + 1L;
                }

                // The byte cap is checked only per chunk, so up to one chunk beyond maxBytes may
                // be kept.
                if (length - position >= maxBytes)
                    return FirstLineStartAfter(stream, position, buffer);
            }

            return 0L;
        }

        // The cut against the byte cap lands anywhere, including the middle of a line. Starting at the
        // next line gives the StreamReader a whole line to begin with.
        private static long FirstLineStartAfter(FileStream stream, long from, byte[] buffer)
        {
            stream.Position = from;
            long position = from;
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                int index = Array.IndexOf(buffer, Newline, 0, read);
                if (index >= 0)
                    return position + index + 1L;
                position += read;
            }

            // No newline after the cut point: fall back to the cut itself, possibly mid-line.
            return from;
        }

        // Counted only when truncated, since it is a second full pass over the file.
        private static long CountFileLines(FileStream stream, byte[] buffer, CancellationToken cancellation)
        {
            stream.Position = 0L;

            long newlines = 0L;
            // Starting at Newline makes an empty read count zero lines rather than one.
            byte last = Newline;
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                cancellation.ThrowIfCancellationRequested();
                for (int i = 0; i < read; i++)
                {
                    if (buffer[i] == Newline) newlines++;
                }
                last = buffer[read - 1];
            }

            // A non-empty file that ends in anything but a newline still has one partial line.
            return last != Newline ? newlines + 1L : newlines;
        }

        /// <summary>
        /// FileStream.Read may return fewer bytes than asked; the backward scan needs the full
        /// chunk at a known position.
        /// </summary>
        private static void ReadExactly(Stream stream, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read <= 0) throw new EndOfStreamException();
                done += read;
            }
        }
    }
}
