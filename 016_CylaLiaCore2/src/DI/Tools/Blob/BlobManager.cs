/*
 * Stores and retrieves file contents kept as Base64 text in the @CT_PF_OBLOB table, keyed by a
 * table code and table name pair. Reading goes through GetBlobData, which checks its arguments and
 * pairs the stored file name with file data gathered in 2048-sized pieces by repeated queries.
 * LoadBlobFromFile reads a local file, Base64-encodes it and saves it under a newly generated
 * code. SaveBlobToFile decodes a BlobData back to bytes on disk, and DeleteBlobData removes the
 * stored entry. Each public method wraps a failure in an exception naming the operation and keeps
 * the original as its inner exception.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using System;
using System.IO;

namespace CylaLia.Core2.DI.Tools.Blob
{
    public class BlobManager
    {
        /// <summary>
        /// Returns U_FileName for the row whose U_TableCode and U_TableName equal tableCode and
        /// tableName. The where-field order must match the order of the parameter array. Returns an
        /// empty string when no row matches, and reads only the first row when several match.
        /// </summary>
        public static string GetFileName(string Token, CylaLia.BaseLayer.DI.Company company, string tableCode, string tableName)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OBLOB";
                queryManager.SetSimpleResultFields(new string[] { "U_FileName" });
                queryManager.SetSimpleWhereFields(new string[] { "U_TableCode", "U_TableName" });

                try
                {
                    var recordset = queryManager.ExecuteSimpleParameters(Token, new object[] { tableCode, tableName });
                    if (recordset.RecordCount == 0) {                    
                        // The recordset is released on both return paths, because each one exits
                        // separately.
                        recordset.CleanMemory();
                        return string.Empty;
                    }
                    var result = recordset.Fields.Item(0).Value.ToString();
                    recordset.CleanMemory();

                    return result;
                }
                catch (Exception ex)
                {
                    throw new Exception("File name could not be retrieved.", ex);
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Rebuilds the stored data by asking Queries.GetFileData for successive pieces and passing
        /// i * 2048 as the offset: 0, then 2048, then 4096, and so on. Pieces are appended in that
        /// order, and the loop ends at the first piece that comes back null or empty. A blob with
        /// no data therefore yields an empty string.
        /// </summary>
        private static string GetFileData(string Token, CylaLia.BaseLayer.DI.Company company, string tableCode, string tableName)
        {
            try
            {
                var result = new System.Text.StringBuilder();

                try
                {
                    var i = 0;
                    var isCountDone = false;

                    while (!isCountDone)
                    {
                        var resultLocal = CylaLia.Core2.DI.Queries.Query.Queries.GetFileData(Token, i * 2048, tableCode, tableName);
                        string data = resultLocal.Fields.Item(0).Value.ToString();

                        if (string.IsNullOrEmpty(data))
                            isCountDone = true;
                        else
                        {
                            result.Append(data);
                            // The offset advances only after a non-empty piece, and the recordset
                            // is released on every pass, including the last.
                            i++;
                        }

                        resultLocal.CleanMemory();
                    }

                    return result.ToString();
                }
                catch (Exception ex)
                {
                    throw new Exception("File data could not be retrieved.", ex);
                }
            }
            catch (Exception) { throw; }
        }

        public static BlobData GetBlobData(string Token, CylaLia.BaseLayer.DI.Company company, string tableCode, string tableName)
        {
            try
            {
                try
                {
                    if (company == null)
                        throw new Exception("Invalid company data.");

                    if (string.IsNullOrEmpty(tableCode))
                        throw new Exception("Invalid table code.");

                    if (string.IsNullOrEmpty(tableName))
                        throw new Exception("Invalid table name.");

                    // The file name is fetched before the file data. A failure in either is
                    // reported as "Blob data could not be retrieved." with the cause attached.
                    return new BlobData(CylaLia.Core2.DI.Tools.Blob.BlobManager.GetFileName(Token, company, tableCode, tableName),
                        CylaLia.Core2.DI.Tools.Blob.BlobManager.GetFileData(Token, company, tableCode, tableName));
                }
                catch (Exception ex)
                {
                    throw new Exception("Blob data could not be retrieved.", ex);
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Writes the decoded bytes to filePath and replaces any existing file. A failure throws
        /// instead of returning false, so the result is true whenever the method returns normally.
        /// </summary>
        public static bool SaveBlobToFile(string filePath, BlobData data)
        {
            try
            {
                try
                {
                    if (string.IsNullOrEmpty(filePath))
                        throw new Exception("Invalid file path.");

                    if (data == null)
                        throw new Exception("Invalid blob data.");

                    // FileData must be valid Base64, or Convert throws a FormatException, which is
                    // wrapped below.
                    var binaryData = System.Convert.FromBase64String(data.FileData);

                    using (var fs = new System.IO.StreamWriter(filePath, false))
                    {
                        // Writing through BaseStream sends the bytes out raw, bypassing the
                        // writer's text encoding.
                        fs.BaseStream.Write(binaryData, 0, binaryData.Length);
                        fs.Close();
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception("File could not be saved.", ex);
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Reads the whole file, Base64-encodes it, and passes it to Queries.SaveBlob together with
        /// a new code, the table code and name, and the file path.
        /// </summary>
        public static bool LoadBlobFromFile(string Token, CylaLia.BaseLayer.DI.Company company, string tableCode, string tableName, string filePath)
        {
            try
            {
                try
                {
                    // The code is generated before any argument check, so it is requested even for
                    // calls that then fail validation.
                    var code = new Core2.DI.Tools.CodeGenerator("CT_PF_OBLOB").GenerateCode(string.Empty);

                    if (string.IsNullOrEmpty(code))
                        throw new Exception("Code could not be generated.");

                    if (company == null)
                        throw new Exception("Invalid company data.");

                    if (string.IsNullOrEmpty(tableCode))
                        throw new Exception("Invalid table code.");

                    if (string.IsNullOrEmpty(tableName))
                        throw new Exception("Invalid table name.");

                    if (string.IsNullOrEmpty(filePath))
                        throw new Exception("Invalid file path.");

                    if (!File.Exists(filePath))
                        throw new Exception("Invalid file path.");

                    var base64Data = string.Empty;

                    using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        long numBytes = fs.Length;
                        var buff = new byte[numBytes];
                        // The whole file is read in one call into an array sized to its length,
                        // with the length cast to int.
                        fs.Read(buff, 0, (int)numBytes);
                        fs.Close();

                        base64Data = System.Convert.ToBase64String(buff);
                    }

                    var result = Query.Queries.SaveBlob(Token,
                        code, tableCode, tableName, filePath, base64Data);

                    result.CleanMemory();

                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception("Blob data could not be saved.", ex);
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Removes the stored blob for the table code and name pair through Queries.DelBlob, after
        /// the same argument checks as GetBlobData. Returns true once the query runs and throws a
        /// wrapped exception otherwise.
        /// </summary>
        public static bool DeleteBlobData(string Token, CylaLia.BaseLayer.DI.Company company, string tableCode, string tableName)
        {
            try
            {
                try
                {
                    if (company == null)
                        throw new Exception("Invalid company data.");

                    if (string.IsNullOrEmpty(tableCode))
                        throw new Exception("Invalid table code.");

                    if (string.IsNullOrEmpty(tableName))
                        throw new Exception("Invalid table name.");

                    var result = CylaLia.Core2.DI.Queries.Query.Queries.DelBlob(Token, tableCode, tableName);

                    result.CleanMemory();

                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception("Blob data could not be deleted.", ex);
                }
            }
            catch (Exception) { throw; }
        }
    }
}
