/*
 * Serves attachment files named in database records. GetAttachment resolves the requested table
 * and field against a per-server, per-company cache of definitions that Init loads from the schema
 * tables. It then queries the stored file path and refreshes a copy in the configured attachments
 * directory when that copy is missing or differs byte for byte. Optionally it builds a 120×120
 * thumbnail, then reads the result back under a retry loop that waits out file locks. Separate
 * static helpers pack an AttachmentInfo into a gzip-compressed Base64 string and back.
 */
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Tools;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure.Services
{
    public class AttachmentService
    {
        private readonly IConfigurationManager _configurationManager;

        /// <summary>
        /// Keyed by server name and company database. Init fills an entry on first use, and again
        /// whenever that entry is missing or empty.
        /// </summary>
        public MultiKeyDictionary<string, string, List<AttachmentDefinition>> AttachmentDefinitions;

        public AttachmentService(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
        }

        /// <summary>
        /// Init must run first so the lookup below finds the entry for this session's server and
        /// database. Every failure to find the definition, the database row, the source file or a
        /// usable image surfaces as NotFoundException with the id "key-lineNum"; for key "15" and
        /// no line it is "15-".
        /// </summary>
        public AttachmentResult GetAttachment(Session session, bool thumbnail, string attachmentSource, string key, string attachmentField, int? lineNum)
        {
            Init(session);
            var attachmentDefinition = AttachmentDefinitions[session.Company.Server, session.Company.CompanyDB].FirstOrDefault(a =>
                a.TableID.Equals(attachmentSource, StringComparison.InvariantCultureIgnoreCase)
                && a.AliasID.Equals(attachmentField, StringComparison.InvariantCultureIgnoreCase)
            );
            if (attachmentDefinition == null)
                throw new NotFoundException(attachmentSource ?? "", $"{key}-{lineNum}");

            var tempDir = _configurationManager.Get<string>("General:AttachmentsDirectory");

            var attachmentFullPath = "";
            try
            {
                QueryManager qm = new QueryManager();

                // For table "ABC", field "U_Pic" and key "15" of a document this builds SELECT
                // "U_Pic" FROM "@ABC" where "DocEntry" = '15'. Single quotes in the key are
                // doubled to stay inside the literal.
                qm.CommandText = $"SELECT \"{attachmentDefinition.AliasID}\" FROM \"@{attachmentDefinition.TableID}\" ";
                var keyName = attachmentDefinition.IsDocument ? "DocEntry" : "Code";

                qm.CommandText += $"where \"{keyName}\" = '{key?.Replace("'", "''")}'";

                // Only added when a line number is given, so the query then targets one child row
                // instead of the header.
                if (lineNum.HasValue)
                {
                    qm.CommandText += $" and \"U_LineNum\" = {lineNum}";
                }

                using (var rs = qm.Execute(session.Token))
                {
                    attachmentFullPath = rs.Fields.Item(0).Value.ToString();
                }
            }
            catch (Exception)
            {
                throw new NotFoundException(attachmentSource ?? "", $"{key}-{lineNum}");
            }

            var attachmentFileName = Path.GetFileName(attachmentFullPath);
            var tmpAttachmentFullPath = Path.Combine(tempDir, attachmentFileName);

            if (!File.Exists(attachmentFullPath))
            {
                throw new NotFoundException(attachmentSource ?? "", $"{key}-{lineNum}");
            }


            // A fresh copy is made when the cached file is absent or its bytes differ. If the
            // comparison keeps hitting IOException for five seconds, TimeoutFileAction yields
            // false, which also forces a copy.
            var copy = false;
            if (File.Exists(tmpAttachmentFullPath))
            {
                var filesAreSame = TimeoutFileAction(() => CompareFiles(tmpAttachmentFullPath, attachmentFullPath));
                if (!filesAreSame)
                {
                    copy = true;
                }
            }
            else
            {
                copy = true;
            }

            if (copy)
            {
                if (!Directory.Exists(tempDir))
                {
                    var directory = Directory.CreateDirectory(tempDir);
                }
                // Overwrite is on because a stale copy may already sit at this path.
                File.Copy(attachmentFullPath, tmpAttachmentFullPath, true);
            }

            // The thumbnail is stored beside the copy with an "m_" prefix. An existing thumbnail
            // is returned as is, without comparing it to the source.
            if (thumbnail)
            {
                copy = false;
                attachmentFileName = "m_" + Path.GetFileName(attachmentFullPath);
                tmpAttachmentFullPath = Path.Combine(tempDir, attachmentFileName);

                if (File.Exists(tmpAttachmentFullPath))
                {
                    copy = false;
                }
                else
                {
                    copy = true;
                }

                if (copy)
                {
                    try
                    {
                        // Reads from the source file, not the cached copy. A file that is not a
                        // decodable image throws, and that becomes NotFoundException.
                        using (var image = System.Drawing.Image.FromFile(attachmentFullPath))
                        using (var thumb = image.GetThumbnailImage(120, 120, () => false, IntPtr.Zero))
                        {
                            thumb.Save(tmpAttachmentFullPath);
                        }
                    }
                    catch (Exception)
                    {
                        throw new NotFoundException(attachmentSource ?? "", $"{key}-{lineNum}");
                    }
                }
            }

            // If the file stays locked for the full five seconds, the default value null is
            // returned to the caller.
            return TimeoutFileAction<AttachmentResult>(() =>
            {
                var response = new AttachmentResult();
                byte[] bytes = File.ReadAllBytes(tmpAttachmentFullPath);
                // A second read-only stream is opened just to sniff the header bytes through
                // IsImage.
                using (FileStream fileStream = new FileStream(tmpAttachmentFullPath, FileMode.Open, FileAccess.Read))
                {
                    response.Bytes = bytes;
                    response.FileName = attachmentFileName;
                    response.FileExtension = Path.GetExtension(attachmentFileName).Replace(".", "");
                    response.IsImage = IsImage(fileStream);
                }

                return response;
            });
        }

        /// <summary>
        /// Reads up to eight bytes as two-digit hex strings. After each byte it returns true once
        /// every value in some signature list is among the bytes read so far, regardless of their
        /// order. Bytes FF then D8 match the first list on the second read.
        /// </summary>
        public static bool IsImage(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);

            List<string> jpg = new List<string> { "FF", "D8" };
            List<string> bmp = new List<string> { "42", "4D" };
            List<string> gif = new List<string> { "47", "49", "46" };
            List<string> png = new List<string> { "89", "50", "4E", "47", "0D", "0A", "1A", "0A" };
            List<List<string>> imgTypes = new List<List<string>> { jpg, bmp, gif, png };

            List<string> bytesIterated = new List<string>();

            for (int i = 0; i < 8; i++)
            {
                string bit = stream.ReadByte().ToString("X2");
                bytesIterated.Add(bit);

                bool isImage = imgTypes.Any(img => !img.Except(bytesIterated).Any());
                if (isImage)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the AttachPath column of the first row of OADP.
        /// </summary>
        public string GetAttachmentsPath(Session session)
        {
            var attachPath = "";
            QueryManager qm = new QueryManager();
            qm.CommandText = "select \"AttachPath\" from \"OADP\" ";
            using (var rs = qm.Execute(session.Token))
            {
                attachPath = rs.Fields.Item("AttachPath").Value.ToString();
            }

            return attachPath;
        }

        /// <summary>
        /// The entry is set to an empty list before querying. If the query throws, the error is
        /// only written to the console and the empty entry makes the next call try again.
        /// </summary>
        private void Init(Session session)
        {
            if (AttachmentDefinitions == null)
            {
                AttachmentDefinitions = new MultiKeyDictionary<string, string, List<AttachmentDefinition>>();
            }

            if (!AttachmentDefinitions.ContainsKey(session.Company.Server, session.Company.CompanyDB)
                || AttachmentDefinitions[session.Company.Server, session.Company.CompanyDB].Count == 0)
            {
                try
                {
                    AttachmentDefinitions[session.Company.Server, session.Company.CompanyDB] =
                        new List<AttachmentDefinition>();

                    var query = "";
                    // The two queries differ only in Length versus Len, the string-length function
                    // of each server type.
                    if (session.Company.DbServerType == BoDataServerTypes.dst_HANADB)
                    {
                        // The substring drops the first character of CUFD.TableID so it can match
                        // UDO table names, so "@ABC" becomes "ABC".
                        query = @"SELECT
    T2.""TYPE"" as ""TYPE"", T1.""TableName"", T0.""AliasID"", T0.""TypeID"", T0.""EditType""
FROM ""CUFD"" T0
    JOIN 
	(select ""Code"", ""TableName"" from ""UDO1""
		union 
		select ""Code"", ""TableName"" from ""OUDO""
	) as T1
	on T1.""TableName"" = substring(T0.""TableID"", 2, Length(T0.""TableID"") - 1)
	JOIN ""OUDO"" T2 on T2.""Code"" = T1.""Code""
where
    (T0.""TypeID"" = 'A' and T0.""EditType"" = 'I') or(T0.""TypeID"" = 'M' and T0.""EditType"" = 'B')
";
                    }
                    else
                    {
                        query = @"SELECT
    T2.""TYPE"" as ""TYPE"", T1.""TableName"", T0.""AliasID"", T0.""TypeID"", T0.""EditType""
FROM ""CUFD"" T0
    JOIN 
	(select ""Code"", ""TableName"" from ""UDO1""
		union 
		select ""Code"", ""TableName"" from ""OUDO""
	) as T1
	on T1.""TableName"" = substring(T0.""TableID"", 2, Len(T0.""TableID"") - 1)
	JOIN ""OUDO"" T2 on T2.""Code"" = T1.""Code""
where
    (T0.""TypeID"" = 'A' and T0.""EditType"" = 'I') or(T0.""TypeID"" = 'M' and T0.""EditType"" = 'B')
";
                    }

                    QueryManager qm = new QueryManager();
                    qm.CommandText = query;
                    using (var rs = qm.Execute(session.Token))
                    {
                        var num = rs.RecordCount;
                        for (int i = 0; i < num; i++)
                        {
                            var type = rs.Fields.Item("TYPE").Value;
                            AttachmentDefinitions[session.Company.Server, session.Company.CompanyDB].Add(new AttachmentDefinition
                            {
                                IsDocument = type?.ToString() == "3",
                                TableID = rs.Fields.Item("TableName").Value.ToString(),
                                AliasID = "U_" + rs.Fields.Item("AliasID").Value.ToString()

                            });

                            // Advance explicitly; the loop counts rows with RecordCount rather
                            // than checking for end of data.
                            rs.MoveNext();
                        }

                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Identical paths count as equal without opening anything. Different lengths return false
        /// at once. Otherwise bytes are read in step until they differ or both streams return -1 at
        /// the end, and only that end case gives 0 below.
        /// </summary>
        private static bool CompareFiles(string file1, string file2)
        {

            if (file1 == file2)
            {
                return true;
            }

            int output;
            int num2;

            using (FileStream fileStream = new FileStream(file1, FileMode.Open, FileAccess.Read))
            {
                using (FileStream fileStream2 = new FileStream(file2, FileMode.Open, FileAccess.Read))
                {
                    if (fileStream.Length != fileStream2.Length)
                    {
                        fileStream.Close();
                        fileStream2.Close();

                        return false;
                    }

                    do
                    {
                        output = fileStream.ReadByte();
                        num2 = fileStream2.ReadByte();
                    }
                    while (output == num2 && output != -1);
                }
            }

            return (output - num2) == 0;
        }

        /// <summary>
        /// Retries the action immediately after each IOException for up to 5000 ms, with no pause
        /// between tries. Any other exception propagates at once. On timeout it returns default(T):
        /// false for the comparison, null for the result.
        /// </summary>
        T TimeoutFileAction<T>(Func<T> func)
        {
            var begin = DateTime.UtcNow;
            while ((DateTime.UtcNow - begin).TotalMilliseconds < 5000)
            {
                try
                {
                    return func.Invoke();
                }
                catch (IOException) { }
            }
            return default(T);
        }

        /// <summary>
        /// Serializes to JSON, encodes as UTF-8 and gzips. It then prefixes the four BitConverter
        /// bytes of the uncompressed length and Base64-encodes the whole buffer. DecompressString
        /// relies on this layout.
        /// </summary>
        public static string CompressString(AttachmentInfo attachmentInfo)
        {
            var byteArray = System.Text.Encoding.UTF8.GetBytes((attachmentInfo.ToJson()));
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // leaveOpen is true so the memory stream survives disposing the gzip stream; disposing
            // it flushes the final compressed block first.
            using (GZipStream gzipStream = new GZipStream(ms, CompressionMode.Compress, true))
            {
                gzipStream.Write(byteArray, 0, byteArray.Length);
            }
            ms.Position = 0;

            byte[] compressedData = new byte[ms.Length];
            ms.Read(compressedData, 0, compressedData.Length);

            byte[] gZipBuffer = new byte[compressedData.Length + 4];
            System.Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
            System.Buffer.BlockCopy(System.BitConverter.GetBytes(byteArray.Length), 0, gZipBuffer, 0, 4);
            return System.Convert.ToBase64String(gZipBuffer);
        }


        public static AttachmentInfo DecompressString(string compressedText)
        {
            byte[] gZipBuffer = System.Convert.FromBase64String(compressedText);
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // The first four bytes hold the uncompressed length and size the output buffer;
                // the gzip data starts at offset 4.
                int dataLength = System.BitConverter.ToInt32(gZipBuffer, 0);
                ms.Write(gZipBuffer, 4, gZipBuffer.Length - 4);
                byte[] buffer = new byte[dataLength];
                ms.Position = 0;

                using (GZipStream gzipStream = new GZipStream(ms, CompressionMode.Decompress))
                {
                    gzipStream.Read(buffer, 0, buffer.Length);
                }

                return System.Text.Encoding.UTF8.GetString(buffer).JsonToObject<AttachmentInfo>();
            }
        }

        public enum FileType
        {
            Unknown,
            Jpeg,
            Bmp,
            Gif,
            Png,
            Pdf
        }


    }

    /// <summary>
    /// Filled by GetAttachment; FileExtension has its dot removed, so "a.png" gives "png".
    /// </summary>
    public class AttachmentResult
    {
        public byte[] Bytes { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        public bool IsImage { get; set; }
    }

    /// <summary>
    /// One attachment field found by Init; AliasID already carries the "U_" prefix.
    /// </summary>
    public class AttachmentDefinition
    {
        public bool IsDocument { get; set; }
        public string TableID { get; set; }
        public string AliasID { get; set; }
    }

    /// <summary>
    /// Carries the same lookup values GetAttachment takes, in the form packed by CompressString.
    /// </summary>
    public class AttachmentInfo
    {
        public string AttachmentSource { get; set; }

        public string Key { get; set; }
        public string AttachmentField { get; set; }

        public int? LineNum { get; set; }
    }
}
