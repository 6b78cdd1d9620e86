/*
 * Looks up document numbering series: the default series for an object code, which prefers the
 * current user's setting in NNM2 and otherwise falls back to the object's default in ONNM, and the
 * next number of a given series from NNM1.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools.SeriesConfiguration
{
    using PostSharp.Patterns.Diagnostics;

    [Log]
    public static class SeriesTools
    {
        public static int GetDefaultSeries(string objectCode, string token)
        {
            try
            {
                var queryManager = new QueryManager();
                queryManager.SimpleTableName = "NNM2";
                queryManager.SetSimpleResultFields(new[] { "Series" });
                queryManager.SetSimpleWhereFields(new[] { "ObjectCode", "UserSign" });

                // Values follow the order of the where fields: objectCode for ObjectCode, then the
                // company user signature for UserSign.
                using (var recordset = queryManager.ExecuteSimpleParameters(token, objectCode,
                    CylaLia.Core.Connection.ConnectionHolder.Company.UserSignature))
                {
                    // With no per-user row for this object code and user, the default series comes
                    // from ONNM.
                    if (recordset.RecordCount == 0)
                        return QueryManager.ExecuteSimpleQuery<int>(token, tableName: "ONNM", returnValue: "DfltSeries",
                            whereColumn: "ObjectCode", whereValue: objectCode);

                    var defaultSeriesValue = recordset.Fields.Item("Series").Value;

                    // A null or zero series in the user's row counts as unset and takes the same
                    // ONNM fallback.
                    if (defaultSeriesValue == null
                        || defaultSeriesValue == 0)
                        return QueryManager.ExecuteSimpleQuery<int>(token, tableName: "ONNM", returnValue: "DfltSeries",
                                whereColumn: "ObjectCode", whereValue: objectCode);

                    return defaultSeriesValue;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public static int GetNextDocumentNumber(string objectCode, int seriesId, string token)
        {
            try
            {
                // A missing object code or a non-positive series (e.g. 0) returns 1 without
                // querying.
                if (string.IsNullOrEmpty(objectCode) || seriesId <= 0)
                    return 1;
                return QueryManager.ExecuteSimpleQuery<int>(token, tableName: "NNM1", returnValue: "NextNumber",
                    whereColumns: new[] { "ObjectCode", "Series" }, whereValues: new object[] { objectCode, seriesId });
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
