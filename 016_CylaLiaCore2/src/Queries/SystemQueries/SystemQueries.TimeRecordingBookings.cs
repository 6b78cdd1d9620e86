/*
 * Books time against an operation line and looks up a resource WIP account, using query texts
 * stored under fixed names. The two booking methods differ only in which stored query they load.
 * Each binds the working hours (rounded), time type, resource and base document entry and line,
 * then runs the query under the caller's token. GetResourceWIPAcct first reads the item code and
 * warehouse of the base document through GetMorInfo, then passes them to a third stored query.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;
using System;

namespace CylaLia.Core2.Queries.SystemQueries
{
    partial class SystemQueries : ISystemQueries
    {
        public CTRecordset OperationTimeRecordingBookings(string Token, double WorkingHours, string TimeType, string RscCode,int BaseLineNum, int BaseEntry)
        {
            QueryManager qm = new QueryManager();

            string query = QueryResourceManager.GetResurce("OperationTimeRecordingBookings");

            qm.CommandText = query;
            // Rounded to six decimals before binding, so 1.23456789 hours is sent as 1.234568.
            qm.AddParameter("WorkingHours", Math.Round(WorkingHours, 6));
            qm.AddParameter("TimeType", TimeType);
            qm.AddParameter("Resource", RscCode);
            qm.AddParameter("BaseLineNo", BaseLineNum);
            qm.AddParameter("BaseEntry", BaseEntry);

            return qm.Execute(Token);
        }

        public CTRecordset OperationAdjustmentTimeRecordingBookings(string Token, double WorkingHours, string TimeType, string RscCode, int BaseLine, int BaseEntry)
        {
            QueryManager qm = new QueryManager();

            string query = QueryResourceManager.GetResurce("OperationAdjustmentTimeRecordingBookings");

            qm.CommandText = query;
            qm.AddParameter("WorkingHours", Math.Round(WorkingHours, 6));
            qm.AddParameter("TimeType", TimeType);
            qm.AddParameter("Resource", RscCode);
            // The BaseLine argument is bound under the same "BaseLineNo" name that the booking
            // method above uses.
            qm.AddParameter("BaseLineNo", BaseLine);
            qm.AddParameter("BaseEntry", BaseEntry);

            return qm.Execute(Token);
        }

        public CTRecordset GetMorInfo(string Token, int DocEntry)
        {
            QueryManager qm = new QueryManager();
            // This lookup uses the simple table mode with where and result field lists instead of
            // setting CommandText.
            qm.SimpleTableName = "@CT_PF_OMOR";
            qm.SetSimpleWhereFields(new string[] { "DocEntry" });
            qm.SetSimpleResultFields(new string[] { "U_ItemCode", "U_Warehouse" });
            // The DocEntry value is paired by position with the single "DocEntry" where field.
            CTRecordset result = qm.ExecuteSimpleParameters(Token, new object[] { DocEntry});
            return result;
        }
        public CTRecordset GetResourceWIPAcct(string Token, int BaseEntry, int BaseLine)
        {
            string ItemCod; string Whs;
            // The using block disposes the recordset once both values have been copied out.
            using (CTRecordset mor = this.GetMorInfo(Token, BaseEntry))
            {
                ItemCod = mor.Fields.Item("U_ItemCode").Value;
                Whs = mor.Fields.Item("U_Warehouse").Value;
            }
            QueryManager qm = new QueryManager();

            string query = QueryResourceManager.GetResurce("GetResourceWIPAcct");
            qm.CommandText = query;
            qm.AddParameter("ItemCode", ItemCod);
            qm.AddParameter("WhsCode", Whs);
            qm.AddParameter("BaseEntry", BaseEntry);
            qm.AddParameter("BaseLine", BaseLine);

            return qm.Execute(Token);
        }
    }
}
