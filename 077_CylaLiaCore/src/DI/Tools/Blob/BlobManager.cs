/*
 * Stores files as Base64 text in the user table "@CT_PF_OBLOB", with each row found by a table
 * code and table name pair. GetBlobData reads the stored file name through a QueryManager, then
 * pulls the Base64 text in repeated chunked queries and returns both as a BlobData. SaveBlobToFile
 * decodes that text back into bytes on disk. LoadBlobFromFile goes the other way: it reads a whole
 * file, encodes it and saves it under a newly generated code, while DeleteBlobData removes the
 * data for a pair. Most failures are rethrown wrapped in an exception with a method-specific
 * message, and each recordset is released with CleanMemory once its value has been read.
 */
namespace CylaLia.Core.DI.Tools.Blob
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state apart from the database
    /// itself.
    /// </summary>
    public class BlobManager
    {
        ///<summary>
        ///Gets the file name for requested criteria.
        ///</summary>
        public static string GetFileName(string Token, SAPbobsCOM.Company company, string tableCode, string tableName)
        {
            try
            {
                // Builds a simple select of U_FileName filtered on U_TableCode and U_TableName,
                // and the parameters at execution must follow that same order.
                var queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OBLOB";
                queryManager.SetSimpleResultFields(new string[] { "U_FileName" });
                queryManager.SetSimpleWhereFields(new string[] { "U_TableCode", "U_TableName" });

                try
                {
                    CylaLia.Core.DI.Database.CTRecordset recordset = queryManager.ExecuteSimpleParameters(Token, tableCode, tableName);
                    // A missing row gives an empty string instead of an exception, and the
                    // recordset is released on both return paths.
                    if (recordset.RecordCount == 0) { recordset.CleanMemory(); return string.Empty; }
                    // Only the first field of the current row is read, so if several rows match
                    // the pair, only one name is returned.
                    string fileName = recordset.Fields.Item(0).Value.ToString();
                    recordset.CleanMemory();
                    return fileName;
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("File name could not be retrieved.", ex);
                }
                finally
                {

                }
            }
            catch (System.Exception)
            {
                // Rethrows unchanged, which keeps the stack trace, and this also covers failures
                // while setting up the query outside the inner try.
                throw;
            }
        }

        ///<summary>
        ///Gets the file data for requested criteria.
        ///</summary>
        private static string GetFileData(string Token, SAPbobsCOM.Company company, string tableCode, string tableName)
        {
            try
            {
                // Pieces are appended in order, so the result is the concatenation of every
                // non-empty chunk.
                var sb = new System.Text.StringBuilder();
                int counter = 0;
                var endOfData = false;
                while (endOfData == false)
                {
                    // The query receives counter * 2048, giving 0, 2048, 4096 and so on, so each
                    // pass asks for the next piece.
                    CylaLia.Core.DI.Database.CTRecordset recordset = CylaLia.Core.DI.Queries.Query.Queries.GetFileData(Token, counter * 2048, tableCode, tableName);
                    string FileData = recordset.Fields.Item(0).Value.ToString();
                    // An empty chunk is the only stop condition, so stored data that is empty from
                    // the start gives an empty string after one query.
                    if (string.IsNullOrEmpty(FileData))
                    {
                        endOfData = true;
                    }
                    else
                    {
                        sb.Append(FileData);
                        counter++;
                    }

                    // Runs on every pass, including the final empty one.
                    recordset.CleanMemory();
                }

                return sb.ToString();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("File data could not be retrieved.", ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Gets the blob data by requested criteria.
        /// </summary>
        public static BlobData GetBlobData(string Token, SAPbobsCOM.Company company, string tableCode, string tableName)
        {            
            try
            {                
                // The validation checks sit inside this try, so their messages arrive as the inner
                // exception of "Blob data could not be retrieved."
                try
                {
                    //Check data
                    if (company == null) { throw new System.Exception("Invalid company data."); }
                    if (string.IsNullOrEmpty(tableCode)) { throw new System.Exception("Invalid table code."); }
                    if (string.IsNullOrEmpty(tableName)) { throw new System.Exception("Invalid table name."); }

                    //Execute
                    string fileName = GetFileName(Token, company, tableCode, tableName);
                    // The name and the data come from separate queries, so an empty name can be
                    // paired with non-empty data.
                    string fileData = GetFileData(Token, company, tableCode, tableName);

                    return new BlobData(fileName, fileData);

                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("Blob data could not be retrieved.", ex);
                }
                finally
                {

                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the data to the file.
        /// </summary>
        public static bool SaveBlobToFile(string filePath, BlobData data)
        {
            try
            {
                try
                {
                    //Check data
                    if (string.IsNullOrEmpty(filePath)) { throw new System.Exception("Invalid file path."); }
                    if (data == null) { throw new System.Exception("Invalid blob data."); }

                    //Execute
                    byte[] FileBytes = System.Convert.FromBase64String(data.FileData);
                    // Passing false overwrites any existing file instead of appending, and the
                    // bytes go straight to BaseStream, so they skip the writer's text encoding.
                    using (var memoryStreamManager = new System.IO.StreamWriter(filePath, false))
                    {
                        memoryStreamManager.BaseStream.Write(FileBytes, 0, FileBytes.Length);
                        memoryStreamManager.Close();
                    }

                    // Failure never returns false, because every error path throws, so true is the
                    // only return value.
                    return true;
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("File could not be saved.", ex);
                }
                finally
                {

                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the data from the file.
        /// </summary>
        public static bool LoadBlobFromFile(string Token, SAPbobsCOM.Company company, string tableCode, string tableName, string filePath)
        {
            try
            {
                try
                {
                    //Validate the data structure
                    string Code = new CodeGenerator("CT_PF_OBLOB").GenerateCode(string.Empty);
                    if (string.IsNullOrEmpty(Code)) { throw new System.Exception("Code could not be generated."); }
                    if (company == null) { throw new System.Exception("Invalid company data."); }
                    if (string.IsNullOrEmpty(tableCode)) { throw new System.Exception("Invalid table code."); }
                    if (string.IsNullOrEmpty(tableName)) { throw new System.Exception("Invalid table name."); }
                    if (string.IsNullOrEmpty(filePath)) { throw new System.Exception("Invalid file path."); }
                    // A path that does not exist gets the same message as an empty one.
                    if (!System.IO.File.Exists(filePath)) { throw new System.Exception("Invalid file path."); }

                    //OPEN THE FILE IN A STREAM. CREATE A READER AND PASS THE STREAM TO THE READER
                    string FileData = string.Empty;
                    using (var stream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // The whole file is held in memory, and the int cast limits it to
                        // int.MaxValue bytes.
                        long numBytes = stream.Length;
                        byte[] data = new byte[numBytes];
                        stream.Read(data, 0, (int)numBytes);
                        stream.Close();

                        // Base64 needs 4 characters per 3 bytes, so a 3000-byte file becomes 4000
                        // characters.
                        FileData = System.Convert.ToBase64String(data);
                    }

                    //Everything is OK so continue saving the data
                    CylaLia.Core.DI.Database.CTRecordset Recordset = CylaLia.Core.DI.Queries.Query.Queries.SaveBlob(Token, Code, tableCode, tableName, filePath, FileData);
                    Recordset.CleanMemory();
                    return true;
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("Blob data could not be saved.", ex);
                }
                finally
                {

                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the blob data for requested criteria.
        /// </summary>
        public static bool DeleteBlobData(string Token, SAPbobsCOM.Company company, string tableCode, string tableName)
        {
            try
            {
                try
                {
                    //Check data
                    if (company == null) { throw new System.Exception("Invalid company data."); }
                    if (string.IsNullOrEmpty(tableCode)) { throw new System.Exception("Invalid table code."); }
                    if (string.IsNullOrEmpty(tableName)) { throw new System.Exception("Invalid table name."); }

                    //Execute
                    CylaLia.Core.DI.Database.CTRecordset Recordset = CylaLia.Core.DI.Queries.Query.Queries.DelBlob(Token, tableCode, tableName);
                    Recordset.CleanMemory();
                    return true;
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("Blob data could not be deleted.", ex);
                }
                finally
                {

                }
            }
            catch (System.Exception)
            {                
                // Rethrows unchanged so the wrapped "could not be deleted" exception reaches the
                // caller as it is.
                throw;
            }
        }
    }
}
