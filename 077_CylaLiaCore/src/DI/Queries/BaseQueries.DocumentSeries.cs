/*
 * Looks up document-series settings and a serial-uniqueness value for the database session
 * identified by Token. All but the first method follow the same path: build a new QueryManager,
 * load the SQL text from QueryResourceManager by key, bind named parameters, execute with the
 * token, and return the first field of the first row. The recordset is disposed by a using block.
 * An empty result gives a sentinel value: -999 for the time-zone offset and 0 for each series
 * lookup.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using Newtonsoft.Json;

namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        [Log(Level = LogLevel.Debug, AttributeExclude = false)]

        public string GetSerialUniqueBy(string Token)
        {
            // Passes the table "OADM" and the field "SriUniqFld" to the shared helper, which runs
            // the query and returns the value as a string.
            return QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "SriUniqFld");
        }
        [Log(Level = LogLevel.Debug, AttributeExclude = false)]

        public int GetTimeZoneOffset(string Token)
        {
            QueryManager manager = new QueryManager();

            string query = CylaLia.Core.Resources.QueryResourceManager.GetResurce("GetTimeZoneOffset");

            manager.CommandText = query;
            using (var recordset = manager.Execute(Token))
            {
                // -999 lets callers tell a missing row apart from a real offset of 0.
                if (recordset.RecordCount == 0) return -999;
                return recordset.Fields.Item(0).Value;
            }
        }
        [Log(Level = LogLevel.Debug, AttributeExclude = false)]

        public int GetDefaultSeries(string Token, int userSignature, string documentType, string date, int branchID)
        {
            QueryManager manager = new QueryManager();

            manager.CommandText = CylaLia.Core.Resources.QueryResourceManager.GetResurce("GetDefaultSeries");
            manager.AddParameter("userSignature", userSignature);
            manager.AddParameter("documentType", documentType);
            manager.AddParameter("date", date);
            manager.AddParameter("branchID", branchID);
            using (var recordset = manager.Execute(Token))
            {
                // Returns 0 when no series matches the user, document type, date and branch.
                if (recordset.RecordCount == 0) return 0;
                return recordset.Fields.Item(0).Value;
            }
        }
        [Log(Level = LogLevel.Debug, AttributeExclude = false)]

        public int GetDefaultSeriesNextNumber(string Token, int series, string documentType)
        {
            QueryManager manager = new QueryManager();

            manager.CommandText = CylaLia.Core.Resources.QueryResourceManager.GetResurce("GetDefaultSeriesNextNumber");
            manager.AddParameter("series", series);
            manager.AddParameter("documentType", documentType);
            using (var recordset = manager.Execute(Token))
            {
                // Returns 0 when the series has no row for this document type.
                if (recordset.RecordCount == 0) return 0;
                return recordset.Fields.Item(0).Value;
            }
        }
        [Log(Level = LogLevel.Debug, AttributeExclude = false)]

        public int GetWorkaroundSeriesNumber(string Token, string ObjType, string userName, int BPLID)
        {
            QueryManager manager = new QueryManager();

            string query = CylaLia.Core.Resources.QueryResourceManager.GetResurce("GetWorkaroundSeriesNumber");

            manager.CommandText = query;
            manager.AddParameter("DocType", ObjType);
            manager.AddParameter("BplID", BPLID);
            // The userName string is bound to the parameter named userId.
            manager.AddParameter("userId", userName);
            using (var recordset = manager.Execute(Token))
            {
                if (recordset.RecordCount == 0) return 0;
                return recordset.Fields.Item(0).Value;
            }
        }

    }
}
