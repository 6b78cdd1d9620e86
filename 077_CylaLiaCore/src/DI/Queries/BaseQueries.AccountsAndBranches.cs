/*
 * Runs stored SQL queries for item accounts, branches, default bins and OCR names. Each method
 * makes a new QueryManager, loads SQL text by key from QueryResourceManager, binds named
 * parameters and executes it under the caller's token. GetOCRNamesForCodes reads its recordset
 * into a dictionary and disposes it; the other methods return the open recordset, so the caller
 * must dispose it.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Resources;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        /// <summary>
        /// Maps each OCR code to its name, taking column 0 of each row as the key and column 1 as
        /// the value.
        /// </summary>
        public Dictionary<string, string> GetOCRNamesForCodes(string token, IEnumerable<string> ocrCodes)
        {
            var retDic = new Dictionary<string, string>();
            // With no codes there is nothing to look up, so the database is not queried.
            if (!ocrCodes.Any())
                return retDic;

            var qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetOCRNamesForCodes");

            // The whole code list goes in as one parameter value, built by GenerateSqlInStatment.
            qm.AddParameter("OcrCodes", QueryManager.GenerateSqlInStatment(ocrCodes));

            using (var rs = qm.Execute(token))
            {
                while (!rs.EoF)
                {
                    // Indexer assignment means a repeated code keeps the last row's name rather
                    // than throwing, as Add would.
                    retDic[rs.Fields.Item(0).Value] = rs.Fields.Item(1).Value;
                    rs.MoveNext();
                }
            }

            return retDic;
        }

        public CTRecordset GetNonStockAccts(string token, string ItemCode, string WhsCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetNonStockAccts");

            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("WhsCode", WhsCode);

            // The recordset is not disposed here, so the caller must dispose it.
            return qm.Execute(token);
        }

        /// <summary>
        /// Looks up accounts for a parent item and warehouse together with a component item and
        /// warehouse, all four bound as named parameters.
        /// </summary>
        public CTRecordset GetProductionAccounts(string Token,
            string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode)
        {
            QueryManager qm = new QueryManager();
            var query = QueryResourceManager.GetResurce("GetProductionAccounts");
            qm.CommandText = query;

            qm.AddParameter("ParentItemCode", ParentItemCode);
            qm.AddParameter("ParentWhsCode", ParentWhsCode);
            qm.AddParameter("ComponentItemCode", ComponentItemCode);
            qm.AddParameter("ComponentWhsCode", ComponentWhsCode);

            return qm.Execute(Token);
        }

        public CTRecordset GetBranchData(string Token, string WhsCode)
        {
            QueryManager qm = new QueryManager();
            var query = QueryResourceManager.GetResurce("GetBranch");
            qm.CommandText = query;

            qm.AddParameter("WhsCode", WhsCode);

            return qm.Execute(Token);
        }

        public CTRecordset GetDfltBinForItem(string Token, string WhsCode, string ItemCode)
        {
            QueryManager qm = new QueryManager();
            var query = QueryResourceManager.GetResurce("GetDfltBinForItem");
            qm.CommandText = query;

            qm.AddParameter("WhsCode", WhsCode);
            qm.AddParameter("ItemCode", ItemCode);

            return qm.Execute(Token);
        }
    }
}
