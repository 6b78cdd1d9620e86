using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Indicators;
using StructureMap;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// Planned and actual quantities and times of the manufacturing orders' operation resources (CT_PF_MOR16),
    /// grouped by the columns the model includes; the actual quantities are the net quantities booked on the
    /// operation time recordings (CT_PF_OTR1, run time 3 and setup time 4).
    /// </summary>
    public class MultiStatePerformanceIndicator : BaseSecureService, IMultiStatePerformanceIndicator
    {
        public MultiStatePerformanceIndicator(Session session, IContainer container) : base(session, container)
        {
        }

        /// <summary>
        /// Builds one aggregate query. Grouped columns come back with values, and every other key
        /// column comes back NULL. With no group flags set, the result is one row totalling all
        /// matching resource lines.
        /// </summary>
        public List<MultiStatePerformanceIndicatorResultModel> GetMultiStatePerformanceIndicator(MultiStatePerformanceIndicatorModel model)
        {
            var groups = new List<string>();
            if (model.IncludeGrpDocEntry != 0) groups.Add("R.\"DocEntry\"");
            if (model.IncludeGrpU_LineNum != 0) groups.Add("R.\"U_LineNum\"");
            if (model.IncludeGrpU_OprCode != 0) groups.Add("R.\"U_OprCode\"");
            if (model.IncludeGrpU_RscCode != 0) groups.Add("R.\"U_RscCode\"");
            if (model.IncludeGrpU_RscGrpCode != 0) groups.Add("G.\"U_RscGrpCode\"");
            if (model.IncludeGrpU_ItemCode != 0) groups.Add("M.\"U_ItemCode\"");

            var query = new QueryManager();
            var where = new List<string>();
            // Each non-empty filter list becomes one IN condition, and the conditions are joined
            // with AND. A null or empty list adds no condition.
            AddFilter(query, where, "R.\"DocEntry\"", "FDE", model.FilterDocEntry);
            AddFilter(query, where, "R.\"U_LineNum\"", "FLN", model.FilterU_LineNum);
            AddFilter(query, where, "R.\"U_OprCode\"", "FOC", model.FilterU_OprCode);
            AddFilter(query, where, "R.\"U_RscCode\"", "FRC", model.FilterU_RscCode);
            AddFilter(query, where, "G.\"U_RscGrpCode\"", "FRG", model.FilterU_RscGrpCode);
            AddFilter(query, where, "M.\"U_ItemCode\"", "FIC", model.FilterU_ItemCode);

            // The strings here must match the ones added to groups exactly. Otherwise the column
            // reads as NULL.
            Func<string, string> column = g => groups.Contains(g) ? g : "NULL";
            // The quantity subqueries sum booked net quantity per resource line, and IFNULL counts
            // a line with no bookings as 0. The LEFT JOIN keeps lines whose resource is not in
            // @CT_PF_ORSC, with a NULL group code.
            query.CommandText =
                "SELECT " + column("R.\"DocEntry\"") + " AS \"DocEntry\", " + column("R.\"U_LineNum\"") + " AS \"U_LineNum\", "
                + column("R.\"U_OprCode\"") + " AS \"U_OprCode\", " + column("R.\"U_RscCode\"") + " AS \"U_RscCode\", "
                + column("G.\"U_RscGrpCode\"") + " AS \"U_RscGrpCode\", " + column("M.\"U_ItemCode\"") + " AS \"U_ItemCode\", "
                + "MIN(R.\"U_RunStartDate\") AS \"OperStartDateTime\", "
                + "SUM(R.\"U_PlannedQty\") AS \"PlnQty\", "
                + "SUM((SELECT IFNULL(SUM(T.\"U_NetQty\"), 0) FROM \"@CT_PF_OTR1\" T WHERE T.\"U_BaseEntry\" = R.\"DocEntry\" AND T.\"U_BaseLineNum\" = R.\"U_LineNum\" AND T.\"U_TimeType\" = '3')) AS \"ActQtyRun\", "
                + "SUM((SELECT IFNULL(SUM(T.\"U_NetQty\"), 0) FROM \"@CT_PF_OTR1\" T WHERE T.\"U_BaseEntry\" = R.\"DocEntry\" AND T.\"U_BaseLineNum\" = R.\"U_LineNum\" AND T.\"U_TimeType\" = '4')) AS \"ActQtySetup\", "
                + "SUM(R.\"U_RunTime\") AS \"PlnTimeRun\", SUM(R.\"U_SetupTime\") AS \"PlnTimeSetup\", SUM(R.\"U_QueueTime\") AS \"PlnTimeQueue\", SUM(R.\"U_StockTime\") AS \"PlnTimeStock\", "
                + "SUM(R.\"U_ActRun\") AS \"ActTimeRun\", SUM(R.\"U_ActSetup\") AS \"ActTimeSetup\", SUM(R.\"U_ActQueue\") AS \"ActTimeQueue\", SUM(R.\"U_ActStock\") AS \"ActTimeStock\" "
                + "FROM \"@CT_PF_MOR16\" R INNER JOIN \"@CT_PF_OMOR\" M ON M.\"DocEntry\" = R.\"DocEntry\" "
                + "LEFT OUTER JOIN \"@CT_PF_ORSC\" G ON G.\"Code\" = R.\"U_RscCode\""
                + (where.Any() ? " WHERE " + string.Join(" AND ", where) : "")
                + (groups.Any() ? " GROUP BY " + string.Join(", ", groups) : "");

            var result = new List<MultiStatePerformanceIndicatorResultModel>();
            using (query)
            {
                var rs = query.Execute(Token);
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var f = rs.Fields;
                    // Include flags only zero a value after reading it; the query always computes
                    // every sum. Ungrouped key columns come back as 0, an empty string or
                    // DateTime.MinValue.
                    var row = new MultiStatePerformanceIndicatorResultModel
                    {
                        DocEntry = Value<int>(f, "DocEntry"),
                        U_LineNum = Value<int>(f, "U_LineNum"),
                        U_OprCode = Value<string>(f, "U_OprCode"),
                        U_RscCode = Value<string>(f, "U_RscCode"),
                        U_RscGrpCode = Value<string>(f, "U_RscGrpCode"),
                        U_ItemCode = Value<string>(f, "U_ItemCode"),
                        OperStartDateTime = Value<DateTime>(f, "OperStartDateTime"),
                        PlnQty = model.IncludePlnQty != 0 ? Value<decimal>(f, "PlnQty") : 0,
                        ActQtyRun = model.IncludeActQtyRun != 0 ? Value<decimal>(f, "ActQtyRun") : 0,
                        ActQtySetup = model.IncludeActQtySetup != 0 ? Value<decimal>(f, "ActQtySetup") : 0,
                        PlnTimeRun = model.IncludePlnTimeRun != 0 ? Value<decimal>(f, "PlnTimeRun") : 0,
                        PlnTimeSetup = model.IncludePlnTimeSetup != 0 ? Value<decimal>(f, "PlnTimeSetup") : 0,
                        PlnTimeQueue = model.IncludePlnTimeQueue != 0 ? Value<decimal>(f, "PlnTimeQueue") : 0,
                        PlnTimeStock = model.IncludePlnTimeStock != 0 ? Value<decimal>(f, "PlnTimeStock") : 0,
                        ActTimeRun = model.IncludeActTimeRun != 0 ? Value<decimal>(f, "ActTimeRun") : 0,
                        ActTimeSetup = model.IncludeActTimeSetup != 0 ? Value<decimal>(f, "ActTimeSetup") : 0,
                        ActTimeQueue = model.IncludeActTimeQueue != 0 ? Value<decimal>(f, "ActTimeQueue") : 0,
                        ActTimeStock = model.IncludeActTimeStock != 0 ? Value<decimal>(f, "ActTimeStock") : 0,
                    };
                    // Planned and actual quantity of the included states; the expected quantity is the planned
                    // quantity scaled to the actual run time against the planned run time.
                    row.PlnQtyCalc = row.PlnQty;
                    row.ActQtyCalc = row.ActQtyRun + row.ActQtySetup;
                    // For example, PlnQty 100, ActTimeRun 30 and PlnTimeRun 60 give 50. A planned
                    // run time of 0 gives 0 instead of dividing by zero.
                    row.ExpQtyCalc = row.PlnTimeRun != 0 ? row.PlnQty * row.ActTimeRun / row.PlnTimeRun : 0;
                    result.Add(row);
                    rs.MoveNext();
                }
            }
            return result;
        }

        private static void AddFilter<TV>(QueryManager query, List<string> where, string column, string name, List<TV> values)
        {
            if (values == null || !values.Any())
                return;
            var names = new List<string>();
            for (int i = 0; i < values.Count; i++)
            {
                // Parameters are named by prefix and position, for example FDE0 and FDE1, shown as
                // @FDE0, @FDE1 in the condition. Each prefix must stay unique across filters.
                query.AddParameter(name + i, values[i]);
                names.Add("@" + name + i);
            }
            where.Add(column + " IN (" + string.Join(", ", names) + ")");
        }

        /// <summary>
        /// Null, DBNull, or an empty string for a non-string T gives default(T). So an ungrouped
        /// DocEntry reads as 0. Other values go through Convert.ChangeType, which throws on text it
        /// cannot convert.
        /// </summary>
        private static T Value<T>(ICTFields fields, string name)
        {
            object value = fields.Get(name);
            // The DI API reads a NULL text column (a column the request does not group by) as an empty string.
            return value == null || value is DBNull || (value is string text && text.Length == 0 && typeof(T) != typeof(string))
                ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
