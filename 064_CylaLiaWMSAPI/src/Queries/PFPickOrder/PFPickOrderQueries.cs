/*
 * Reads the auto-issue setting from the @CT_PF_CONFIG table and reports whether it is enabled.
 */
using CylaLia.Core2.DI.Database;
using System;

namespace CylaLia.WMS.API.Queries.PFPickOrder
{
    public class PFPickOrderQueries
    {
        public bool GetPFPickOrderAutoIssueOption(string token)
        {
            bool result = false;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_CONFIG";
            queryManager.SetSimpleResultFields("U_AutoIssue");

            using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(token))
            {
                if (cTRecordset.RecordCount > 0)
                {
                    // Only the first row's first field is read; Y in any letter case gives true,
                    // and an empty table leaves the result false.
                    result = ((string)cTRecordset.Fields.Item(0).Value).Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                }
            }
            return result;
        }

    }
}
