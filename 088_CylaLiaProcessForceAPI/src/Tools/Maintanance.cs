
/*
 * Looks up a downtime reason's Name in @CT_PF_ODTRS by its Code and returns an empty string when
 * no row matches.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils
    {

        [PostSharp.Patterns.Diagnostics.Log(AttributeExclude = false)]
        public partial class Maintanance
        {
            public static string GetDownTimeReasonName(string token, string code)
            {
                var queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = "@CT_PF_ODTRS";
                queryManager.SetSimpleResultFields("Name");
                queryManager.SetSimpleWhereFields("Code");

                using (var recordset = queryManager.ExecuteSimpleParameters(token, code))
                {
                    int recordCount = recordset.RecordCount;
                    if (recordCount == 0) return "";
                    // Index 0 is Name, the only result field configured above, and only the first
                    // matching row is read.
                    string name = recordset.Fields.Item(0).Value;
                    return name;
                }
            }
        }
    }
}
