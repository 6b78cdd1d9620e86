/*
 * Looks up stored query text by key, runs it against the database with the caller's token, and
 * either collects the result or hands back the open recordset. Each method builds a new
 * QueryManager, loads its command text from QueryResourceManager, binds any named parameter and
 * then calls Execute. GetCodesForBomPhantoms copies the rows into a list and disposes the
 * recordset itself. The other methods return the recordset, so the caller must dispose it.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Resources.Technology;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public List<string> GetCodesForBomPhantoms(string Token)
        {
            var codes = new List<string>();
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetCodesForBomPhantoms");

            var rs = queryManager.Execute(Token);
            try
            {
                // The loop runs RecordCount times, reading column 0 and then calling MoveNext, so
                // with three rows it adds three codes. An empty result returns an empty list.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    codes.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }
            finally
            {
                // Disposal sits in finally so the recordset is released even if reading a field
                // throws.
                if (rs != null)
                {
                    rs.Dispose();
                }
            }

            return codes;

        }

        public CTRecordset GetResourcePropertyWordsCodes(string Token, string RscPrpCode)
        {
            QueryManager queryManager = new QueryManager{CommandText = QueryResourceManager.GetResurce("GetResourcePropertyWordsCodes")};
                
            // The three property-word queries all bind the parameter name PrpCode, so their
            // resource texts must use that name.
            queryManager.AddParameter("PrpCode", RscPrpCode);

            return queryManager.Execute(Token);
        }

        public CTRecordset CheckIfThereIsResourceInNotClosedMor(string Token, string RscCode)
        {
            QueryManager queryManager = new QueryManager{CommandText = QueryResourceManager.GetResurce("CheckIfThereIsResourceInNotClosedMor")};

            queryManager.AddParameter("RscCode", RscCode);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetOperationPropertyWordsCodes(string Token, string OprPrpCode)
        {
            QueryManager queryManager = new QueryManager{CommandText = QueryResourceManager.GetResurce("GetOperationPropertyWordsCodes")};
                
            queryManager.AddParameter("PrpCode", OprPrpCode);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetOperationIOPropertyWordsCodes(string Token, string OprIOPrpCode)
        {
            QueryManager queryManager = new QueryManager{CommandText = QueryResourceManager.GetResurce("GetOperationIOPropertyWordsCodes")};

            queryManager.AddParameter("PrpCode", OprIOPrpCode);

            return queryManager.Execute(Token);
        }
    }
}
