/*
 * Runs parameterized queries whose text is loaded by key from the query resource manager, each
 * through a new QueryManager executed under the caller's token and returned as a CTRecordset. The
 * batch lookup first picks a line table name from the document type, which may also swap in a
 * different query text. It then formats that name into the query before binding DocEntry and
 * DocType. The template lookups bind only an item code, and the confirmation query binds nothing.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.DI.Database;
namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        [Log]
        public CTRecordset GetBatchesToCreateAddtitemCodes(string Token, int DocEntry, int docType)
        {
            QueryManager QM = new QueryManager();
            var query = string.Empty;
            // This call must come before the format step, because it fills query through its out
            // parameter as well as returning the table name. For example, docType 20 yields "pdn1"
            // with the default query text.
            var tableName = GetTableNameForDocType(docType, out query);
            // The table name is inserted as text at the query's format placeholders. It always
            // comes from the fixed list in the switch, never from caller input.
            query = string.Format(query, tableName);
            QM.CommandText = query;
            QM.AddParameter("DocEntry", DocEntry);
            QM.AddParameter("DocType", docType);
            var result = QM.Execute(Token);
            return result;
        }
        [Log]
        private string GetTableNameForDocType(int ObjType, out string Query)
        {
            // Default query text, which only the two inventory cases below replace.
            Query = Resources.QueryResourceManager.GetResurce("GetBatchesToCreateAddtitemCodes");
            string tableName;
            switch (ObjType)
            {
                case 59:
                    tableName = "ign1";
                    break;
                case 20:
                    tableName = "pdn1";
                    break;
                case 18:
                    tableName = "pch1";
                    break;
                case 14:
                    tableName = "rin1";
                    break;
                case 165:
                    tableName = "csi1";
                    break;
                case 166:
                    tableName = "csv1";
                    break;
                case 16:
                    tableName = "rdn1";
                    break;
                case 163:
                    tableName = "cpi1";
                    break;
                case 164:
                    tableName = "cpv1";
                    break;
                case 10000071:
                    // Both inventory cases share this query text and differ only in the table
                    // name.
                    Query = Resources.QueryResourceManager.GetResurce("GetBatchesToCreateAddtitemCodesInventory");
                    tableName = "IQR1";
                    break;
                case 310000001:
                    Query = Resources.QueryResourceManager.GetResurce("GetBatchesToCreateAddtitemCodesInventory");
                    tableName = "iqi1";
                    break;
                // An unmatched type does not fail. It falls back to "ign1" with the default query,
                // giving the same result as type 59.
                default:
                    tableName = "ign1";
                    break;
            }
            return tableName;
        }
        [Log]
        public CTRecordset FindBatchTampate(string Token, string ItemCode)
        {
            QueryManager QM = new QueryManager();
            var query = Resources.QueryResourceManager.GetResurce("FindBatchTampate");
            QM.CommandText = query;
            // The item code is bound as a parameter, not formatted into the query text.
            QM.AddParameter("ItemCode", ItemCode);
            var result = QM.Execute(Token);
            return result;
        }
        [Log]
        public CTRecordset FindSerialTemplate(string Token, string ItemCode)
        {
            QueryManager QM = new QueryManager();
            var query = Resources.QueryResourceManager.GetResurce("FindSerialTemplate");
            QM.CommandText = query;
            QM.AddParameter("ItemCode", ItemCode);
            var result = QM.Execute(Token);
            return result;
        }
        [Log]
        public CTRecordset EnablePostResourceConfirmation(string token)
        {
            QueryManager QM = new QueryManager();
            // No parameters are bound, so the query runs only on its stored text and the token.
            QM.CommandText = Resources.QueryResourceManager.GetResurce("EnablePostResourceConfirmation");
            var result = QM.Execute(token);
            return result;
        }

    }
}
