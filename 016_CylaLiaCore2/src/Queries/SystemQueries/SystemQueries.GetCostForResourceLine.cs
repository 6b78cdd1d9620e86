/*
 * Fetches the resource-line cost by loading the stored "GetCostForResourceLine" query and binding
 * the working hours, time type and base document line and entry as named parameters. The query
 * then runs under the given token, and its recordset is returned.
 */
namespace CylaLia.Core2.Queries.SystemQueries
{
    using CylaLia.Core2.DI.Database;
    using CylaLia.Core2.Resources;

    internal partial class SystemQueries : ISystemQueries
    {
        // GetCostForResourceLine
        public CTRecordset GetCostForResourceLine(string Token, int BaseLineNum, int BaseEntry, double WorkingHours, string TimeType)
        {
            var qm = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("GetCostForResourceLine");
            qm.CommandText = QueryText;
            // Hours are rounded to six decimals before binding, so 2.1234567 is sent as 2.123457.
            qm.AddParameter("WorkingHours",System.Math.Round( WorkingHours,6));
            qm.AddParameter("TimeType", TimeType);
            qm.AddParameter("BaseLineNum", BaseLineNum);
            qm.AddParameter("BaseEntry", BaseEntry);
            CTRecordset rs = qm.Execute(Token);
            return rs;
        }
    }

}
