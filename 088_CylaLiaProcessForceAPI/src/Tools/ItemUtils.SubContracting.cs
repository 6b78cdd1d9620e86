/*
 * Reads one flag from the configuration table that decides whether procurement documents are
 * created for subcontracting.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class SubContracting
        {
            public static bool CreateProcurmentDocuments(string token)
            {
                
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_CONFIG";
                queryManager.SetSimpleResultFields("U_ProCreateDocSchMOR");

                using (var record = queryManager.ExecuteSimpleParameters(token))
                {
                    // The first field of the result is compared with "Y", so any other value, such
                    // as "N", gives false.
                    return record.Fields.Item(0).Value == "Y";
                }
            }
        }
    }
}
