/*
 * Reads a document's branch code and name through GetMorBranch or GetMaintenanceOrderBranch, keyed
 * by token and DocEntry. Each getter runs its own query, so reading both code and name costs two
 * queries. An empty result gives -1 for a code and an empty string for a name.
 */
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        [LogException(LogLevel.Warn)]
        [Log]
        public static int GetMorBranchCode(string Token, int DocEntry)
        {
            // The using block disposes the record set even when reading a field throws.
            using (var rs = Queries.Query.SystemQueries.GetMorBranch(Token, DocEntry))
            {
                // With no rows this returns -1, which callers must check for before using the
                // code.
                return rs.RecordCount > 0 ? rs.Fields.Item("Code").Value : -1;
            }
        }

        [LogException(LogLevel.Warn)]
        [Log]
        public static string GetMorBranchName(string Token, int DocEntry)
        {
            using (var rs = Queries.Query.SystemQueries.GetMorBranch(Token, DocEntry))
            {
                return rs.RecordCount > 0 ? rs.Fields.Item("Name").Value : string.Empty;
            }
        }
        [LogException(LogLevel.Warn)]
        [Log]
        public static int GetMaintenanceOrderBranchCode(string Token, int DocEntry)
        {
            using (var rs = Queries.Query.SystemQueries.GetMaintenanceOrderBranch(Token, DocEntry))
            {
                return rs.RecordCount > 0 ? rs.Fields.Item("Code").Value : -1;
            }
        }

        [LogException(LogLevel.Warn)]
        [Log]
        public static string GetMaintenanceOrderBranchName(string Token, int DocEntry)
        {
            using (var rs = Queries.Query.SystemQueries.GetMaintenanceOrderBranch(Token, DocEntry))
            {
                // An empty name means no row matched, not a branch whose name is blank.
                return rs.RecordCount > 0 ? rs.Fields.Item("Name").Value : string.Empty;
            }
        }
    }
}
