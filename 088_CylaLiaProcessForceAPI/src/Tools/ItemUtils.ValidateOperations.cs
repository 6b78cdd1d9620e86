/*
 * Checks that each given operation code exists in the @CT_PF_OOPR table and returns a Result
 * holding one translated CT_PF_OperationDoesNotExists error per missing code. The distinct codes
 * go to the query through GenerateSqlInStatment, and each returned U_OprCode is copied into a
 * list. Each input is then compared against that list with an exact, case-sensitive invariant
 * comparison. An empty input returns an empty Result without querying.
 */
using System;
using System.Linq;
using CylaLia.Core.Exceptions;

namespace CylaLia.ProcessForce.API.Tools
{
   
        [PostSharp.Patterns.Diagnostics.Log(AttributeExclude = false)]
        public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
        {
            public static Result ValidateOperations(string token, System.Collections.Generic.IEnumerable<string> operations)
            {
                if (!operations.Any())
                    return new Result();

                var queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OOPR";
                queryManager.SetSimpleResultFields("U_OprCode");
                var rt = new System.Collections.Generic.List<string>();
                using (var recordset = queryManager.ExecuteSimpleParameters(token, CylaLia.Core.DI.Database.QueryManager.GenerateSqlInStatment(operations.Distinct())))
                {

                    for (int i = 0; i < recordset.RecordCount; i++)
                    {
                        rt.Add(recordset.Fields.Item(0).Value);
                        recordset.MoveNext();
                    }

                }

                var result = new Result();

                foreach (var operation in operations)
                {
                    // The loop walks the original sequence, not the distinct set, so a missing
                    // code listed twice produces two errors.
                    if (!rt.Any(p => p.Equals(operation, StringComparison.InvariantCulture)))
                    {
                        result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OperationDoesNotExists", operation)));
                    }
                }

                return result;

            }  


        }
}
