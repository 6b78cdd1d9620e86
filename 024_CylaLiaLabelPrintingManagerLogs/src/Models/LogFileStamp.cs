/*
 * Snapshots a file's byte length and UTC last write time as one value that equals another only
 * when both fields match.
 */
using System;

namespace CylaLia.LabelPrinting.Manager.Logs.Models;

public struct LogFileStamp : IEquatable<LogFileStamp>
{
    public long Length;
    public DateTime LastWriteTimeUtc;

    /// <summary>
    /// FileInfo.Length throws when the path does not exist, so a missing file fails here instead of
    /// producing a stamp.
    /// </summary>
    public static LogFileStamp Of(string path)
    {
        var fi = new System.IO.FileInfo(path);
        return new LogFileStamp { Length = fi.Length, LastWriteTimeUtc = fi.LastWriteTimeUtc };
    }

    public bool Equals(LogFileStamp other)
        => Length == other.Length && LastWriteTimeUtc == other.LastWriteTimeUtc;

    public override bool Equals(object obj)
        => obj is LogFileStamp s && Equals(s);

    public override int GetHashCode()
        => Length.GetHashCode() ^ LastWriteTimeUtc.GetHashCode();
}
