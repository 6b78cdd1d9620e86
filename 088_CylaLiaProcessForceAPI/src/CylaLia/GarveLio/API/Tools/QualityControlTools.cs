/*
 * Looks up reason records in "@CT_PF_ORSN" by reason code, reads the status and document number of
 * a QC test in "@CT_PF_OQCT", and links a QC test to a manufacturing operation line in
 * "@CT_PF_MOR12". Each lookup builds a QueryManager with a table, result columns and a where
 * column, then runs it with the token and one parameter value. It takes the first row's values and
 * returns an empty string when no row matches. The methods share no state.
 */
using System.Linq;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    internal partial class QualityControlTools
    {
		/// <summary>
		/// Returns the Code column of the first reason row whose U_RsnCode equals code.
		/// </summary>
		public static string GetReasonTableCode(string token, string code)
		{
            string value;
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSN";
            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("U_RsnCode");
            using (CylaLia.Core.DI.Database.CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { code }))
            {
                if (rs.RecordCount > 0)
                {
                    value = rs.Fields.Item(0).Value;
                }
                else
                {
                    value = "";
                }
            }
            return value;
        }

        /// <summary>
        /// Same lookup as GetReasonTableCode, but returns the reason's U_RsnName instead of its
        /// Code.
        /// </summary>
        public static string GetReasonName(string token, string code)
		{
            string value;
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSN";
            qm.SetSimpleResultFields("U_RsnName");
            qm.SetSimpleWhereFields("U_RsnCode");
            using (CylaLia.Core.DI.Database.CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { code }))
            {
                if (rs.RecordCount > 0)
                {
                    value = rs.Fields.Item(0).Value;
                }
                else
                {
                    value = "";
                }
            }
            return value;
        }

        public static string GetOperationQCTestStatus(string token, int qcTestDocEntry, ref string QCTestDocNum)
		{
            string value;
            // The out value is cleared first, so a zero entry or a missing row never leaves the
            // caller's old number in place.
            QCTestDocNum = "";
            // A DocEntry of 0 skips the query entirely and reports an empty status.
            if (qcTestDocEntry == 0)
            {
                value = "";
            }
            else
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OQCT";
                qm.SetSimpleResultFields("U_TestStatus", "DocNum");
                qm.SetSimpleWhereFields("DocEntry");
                using (CylaLia.Core.DI.Database.CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { qcTestDocEntry }))
                {
                    if (rs.RecordCount > 0)
                    {
                        // Result columns follow SetSimpleResultFields order: index 1 is DocNum,
                        // formatted to text, and index 0 is U_TestStatus.
                        QCTestDocNum = string.Format("{0}", rs.Fields.Item(1).Value);
                        value = rs.Fields.Item(0).Value;
                    }
                    else
                    {
                        value = "";
                    }
                }
            }
            return value;
        }

        public static void UpdateOperationQCTestDocEntry(string token, int qcTestNo, int morDocEntry, int morOperationLineId)
		{
            string sql = string.Format("update \"@CT_PF_MOR12\" set \"U_QCTestDocEntry\" = (select top 1 \"DocEntry\" from \"@CT_PF_OQCT\" where \"U_QcTestNo\" = {0}) where \"DocEntry\" = {1} and \"LineId\" = {2}", qcTestNo, morDocEntry, morOperationLineId);
            new QueryManager() { CommandText = sql }.Execute(token);
        }
    }
}
