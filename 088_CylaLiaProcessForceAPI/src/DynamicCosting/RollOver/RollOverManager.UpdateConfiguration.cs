/*
 * Marks roll-over as finished by setting U_ROFinished to 'Y' on every row of @CT_PF_CONFIG through
 * the company tied to the given token.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    internal partial class RollOverManager
    {
        public static void UpdateRollOverConfiguration(string token)
        {
            // HANA gets an upper-case N prefix and other databases a lower-case n, giving N'Y' or
            // n'Y'.
            string roFinishedField = ConnectionHolder.DbType == DatabaseType.Hana ? "N" : "n";
            string query = $"UPDATE \"@CT_PF_CONFIG\" SET \"U_ROFinished\" = {roFinishedField}\'Y\'";
            var company = ConnectionHolder.GetCompany(token);
            SAPbobsCOM.Recordset recordSet = company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;
            try
            {
                recordSet.DoQuery(query);
            }
            finally
            {
                // Runs in finally so the COM recordset is released even when DoQuery throws.
                Memory.ReleaseComObject(recordSet);
            }
        }

        public static int PriceDecimalLevel = 2;
        internal static Dictionary<string, int> NextLogInstValues = new Dictionary<string, int>(1);
    }
}
