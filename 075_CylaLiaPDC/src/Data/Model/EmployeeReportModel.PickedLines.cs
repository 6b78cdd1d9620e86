/*
 * Builds employee report lines for the selected employee and date range from a query result set.
 * GetPickedLines runs the employee-report query, turns each row's date and HHmm time into one
 * timestamp, and fills an EmployeeReportLine from the row's fields. For each row it then queries
 * the receipt or order line table chosen by the row's document type, joins the per-item picked
 * totals into the line's remarks, and appends the line to Lines. Every query blocks until its
 * result arrives.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace CylaLia.PDC.Data.Model
{
    internal partial class EmployeeReportModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Declared to satisfy INotifyPropertyChanged; GetPickedLines adds to Lines without raising
        /// it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void GetPickedLines()
        {
            // The query text depends on whether the configuration targets HANA; its placeholders
            // take start date, end date and employee ID in that order.
            string query = QueryBase.GetQuery(Query.EmpReport, BaseModel.Configuration.IsHana);

            // Only the date parts of Start and End reach the query, formatted as yyyy-MM-dd.
            string formattedQuery = String.Format(query, Start.ToString("yyyy-MM-dd"), End.ToString("yyyy-MM-dd"), SelectedEmployee.EmpID);

            // Reading Result blocks the calling thread until the query finishes.
            var result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(formattedQuery).Result;
            foreach (dynamic obj in result)
            {
                // Rows with an empty CreateDate are skipped, so this default never reaches a
                // report line.
                DateTime Date = DateTime.Now;
                if (!String.IsNullOrEmpty(obj.CreateDate.Value))
                {
                    Date = DateTime.ParseExact(obj.CreateDate.Value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    if (Date != DateTime.MinValue)
                    {
                        // CreateTime holds hours and minutes as one integer: 1435 gives 14 hours
                        // and 35 minutes, and 905 gives 9 hours and 5 minutes.
                        int CreateTime = int.Parse(obj.CreateTime.Value);
                        Date = Date.AddHours(Math.Floor((double)CreateTime / 100));
                        Date = Date.AddMinutes(CreateTime % 100);
                        var emp = new EmployeeReportLine()
                        { 
                            Date = Date,
                            Identifier = obj.U_TargetNumber.Value,
                            MOR = int.Parse(obj.U_BaseNum.Value),
                            Operation = string.Format("{0} - {1}", obj.U_OprCode.Value, obj.U_OprName.Value),
                            Resource = string.Format("{0} - {1}", obj.U_RscCode.Value, obj.U_RscName.Value),
                            LineNum = int.Parse(obj.U_RscLine.Value),
                        };
                        // TargetEntry selects which document's lines the second query reads.
                        int TargetEntry = int.Parse(obj.U_TargetEntry.Value);

                        StringBuilder sb = new StringBuilder();
                        // Only this exact document type is treated as a pick receipt; any other
                        // value is reported as a pick order.
                        if (obj.U_DocType.Value == "CT_PF_PickReceipt")
                        {
                            emp.Action = "Create Pick Receipt";
                            emp.Type = "Pick Receipt";
                            string preLineQuery = String.Format("SELECT \"U_ItemCode\", \"U_PickedQty\", \"U_ReceiptedQty\" from \"@CT_PF_PRE1\" WHERE \"DocEntry\" = {0}", TargetEntry);
                            var resultPreLines = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(preLineQuery).Result;
                            // The index only decides whether a comma separator comes before the
                            // item, giving text such as "A - Picked: 5, B - Picked: 2".
                            int preIdx = 0;
                            foreach (dynamic docLine in resultPreLines)
                            {
                                // The picked total shown per item is PickedQty plus ReceiptedQty.
                                // Both are parsed with the invariant culture, so the stored text
                                // reads the same whatever the current culture is.
                                double preQty = double.Parse(docLine.U_PickedQty.Value, System.Globalization.CultureInfo.InvariantCulture);
                                double preSecQty = double.Parse(docLine.U_ReceiptedQty.Value, System.Globalization.CultureInfo.InvariantCulture);
                                if (preIdx > 0)
                                {
                                    sb.Append(String.Format(", {0} - Picked: {1}", docLine.U_ItemCode.Value, preQty + preSecQty));
                                }
                                else
                                {
                                    sb.Append(String.Format("{0} - Picked: {1}", docLine.U_ItemCode.Value, preQty + preSecQty));
                                }
                                preIdx++;
                            }
                        }
                        else
                        {
                            emp.Action = "Create Pick Order";
                            emp.Type = "Pick Order";
                            string porLineQuery = String.Format("SELECT \"U_ItemCode\", \"U_PickedQty\", \"U_IssuedQty\" from \"@CT_PF_POR1\" WHERE \"DocEntry\" = {0}", TargetEntry);
                            var resultPorLines = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(porLineQuery).Result;
                            int porIdx = 0;
                            foreach (dynamic docLine in resultPorLines)
                            {
                                // For pick orders the shown total is PickedQty plus IssuedQty,
                                // also parsed with the invariant culture.
                                double porQty = double.Parse(docLine.U_PickedQty.Value, System.Globalization.CultureInfo.InvariantCulture);
                                double porSecQty = double.Parse(docLine.U_IssuedQty.Value, System.Globalization.CultureInfo.InvariantCulture);
                                if (porIdx > 0)
                                {
                                    sb.Append(String.Format(", {0} - Picked: {1}", docLine.U_ItemCode.Value, porQty + porSecQty));
                                }
                                else
                                {
                                    sb.Append(String.Format("{0} - Picked: {1}", docLine.U_ItemCode.Value, porQty + porSecQty));
                                }
                                porIdx++;
                            }
                        }
                        // Remarks ends up empty when the target document has no lines.
                        emp.Remarks = String.Format(sb.ToString());
                        // Lines is not cleared here, so each call adds its rows after any already
                        // present.
                        Lines.Add(emp);
                    }
                }
            }
        }
    }
}
