/*
 * Looks up a report type code in table RTYP by add-on name and form type, and returns an empty
 * string when no row matches.
 */
using System;
using CylaLia.Core.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Tools
{
    public class ReportTypeTools
    {
        [Log]
        public static string GetReportType(string Token, string FormTypeEx, string AddonName)
        {
            try
            {
                DI.Database.QueryManager qMgr = new DI.Database.QueryManager();
                qMgr.SimpleTableName = "RTYP";
                qMgr.SetSimpleResultFields(new string[1] { "CODE" });
                qMgr.SetSimpleWhereFields(new string[2] { "ADD_NAME", "FRM_TYPE" });
                // The values follow the where-field order: add-on name, then form type.
                var res = qMgr.ExecuteSimpleParameters(Token, AddonName, FormTypeEx);
                // Only the first field of the first result row is read.
                dynamic result = res.RecordCount == 0 ? "" : res.Fields.Item(0).Value;
                res.CleanMemory();
                string final = result;
                return final;
            }
            catch (Exception)
            {
                throw;

            }

        }



    }
}
