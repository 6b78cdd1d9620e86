/*
 * Decides whether a plant maintenance class or category record may be updated. It runs a
 * type-specific query with the code and entity filled in, and answers true only when no rows come
 * back. It returns null for an empty code or an unsupported type.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    using CylaLia.Core.DI.Database;

    internal class PlantMaintenanceUpdateManager
    {
        internal static bool? CanUpdate(string token, string code, string entity, ObjectTypes type)
        {
            if (string.IsNullOrEmpty(code))
                return null;

            var sql = GetSqlQuery(type);
            if (string.IsNullOrEmpty(sql))
                return null;
            
            // Single quotes are doubled before filling placeholders {0} and {1}, so a code A'1
            // becomes A''1 inside the SQL literal.
            QueryManager q = new QueryManager() { CommandText = string.Format(sql, EscapeSqlLiteral(code), EscapeSqlLiteral(entity)) };

            using (var rec = q.Execute(token))
            {
                // Any returned row blocks the update and yields false.
                return rec.RecordCount == 0 ? true : false;
            }
        }

        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string GetSqlQuery(ObjectTypes type)
        {
            switch (type)
            {
                case ObjectTypes.Class:
                    return PlantManagementUpdateQueries.Class;
                case ObjectTypes.Category:
                    return PlantManagementUpdateQueries.Category;
                default:
                    // CanUpdate treats this empty string as no query and returns null.
                    return "";
            }
        }
    }
}
