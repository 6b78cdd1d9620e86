/*
 * Looks up country data and a material flag by running stored query text through QueryManager.
 * Each method creates its own QueryManager, loads the command text from QueryResourceManager by
 * key, binds any named parameters and executes it under the caller's token; the single-value
 * lookups read the first row and dispose the recordset before returning.
 */
using System;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core2.Queries.SystemQueries
{
    partial class SystemQueries : ISystemQueries
    {
        public CTRecordset GetCountiresList(string Token)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetCountiresList");
            // The recordset is returned undisposed, so the caller owns it and must release it.
            return qm.Execute(Token);
        }
        public string GetCountryName(string Token, string CountryCode)
        {
            var qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetCountryName");
            qm.AddParameter("CountryCode", CountryCode);
            var record = qm.Execute(Token);
            using (record)
            {
                // No matching row gives an empty string rather than null.
                return record.RecordCount > 0 ? record.Fields.Item("Name").Value : "";
            }
        }
        public string GetCountryCode(string Token, string CountryName)
        {
            var qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetCountryCode");
            qm.AddParameter("CountryName", CountryName);
            var record = qm.Execute(Token);
            using (record)
            {
                return record.RecordCount > 0 ? record.Fields.Item("Code").Value : "";
            }
        }
        public bool IsPahtomMaterial(string Token, string itemCode, string revison)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("IsMaterialPhantom");
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revison);
            var record = qm.Execute(Token);
            using (record)
            {
                // True when the first or second column of the first row is "Y" in any case, so "N"
                // and "y" gives true; no rows gives false.
                return record.RecordCount == 0 ? false : ((record.Fields.Item(0).Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase) || (record.Fields.Item(1).Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase));
            }
        }
    }
}
