/*
 * Builds employee report lines from time bookings. It fills a query template with the selected
 * employee's ID and the Start and End dates, then runs it through the app engine client. Each
 * record that has a create date becomes an EmployeeReportLine appended to Lines, and records that
 * repeat a composite key are added once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System.Runtime.CompilerServices;

namespace CylaLia.PDC.Data.Model
{
    partial class EmployeeReportModel : INotifyPropertyChanged
    {
        #region Private methods
        
        /// <summary>
        /// Get Time Bookings
        /// </summary>
        private void GetTimeBookings()
        {
            var query = String.Format(QueryBase.GetQuery(Query.EmployeeReportTimebooking, BaseModel.Configuration.IsHana), SelectedEmployee.EmpID, Start.ToString("yyyy-MM-dd"), End.ToString("yyyy-MM-dd"));

            // Reading Result blocks the calling thread until the query finishes.
            dynamic dataSet = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            // Tracks keys seen in this call only, so lines already in Lines from earlier calls are
            // not checked.
            List<string> cachedKeys = new List<string>();
            foreach (dynamic record in dataSet)
            {
                DateTime createDate = DateTime.Now;

                // Records with an empty CreateDate produce no line.
                if (!String.IsNullOrEmpty(record.CreateDate.Value))
                {
                    // ParseExact throws if the value is not exactly eight digits in yyyyMMdd form.
                    createDate = DateTime.ParseExact((string)record.CreateDate.Value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    if (createDate != DateTime.MinValue)
                    {
                        // CreateTime is read as an HHmm integer. For example, 1435 adds
                        // floor(14.35) = 14 hours and 35 minutes, and 905 gives 9:05.
                        int time = Int32.Parse(record.CreateTime.Value);
                        createDate = createDate.AddHours(Math.Floor(time / 100.00));
                        createDate = createDate.AddMinutes(time % 100);
                    

                        EmployeeReportLine line = new EmployeeReportLine();
                        line.Date = createDate;
                        line.Identifier = record.DocNum.Value;
                        line.MOR = Int32.Parse(record.U_BaseDocNum.Value);

                        line.LineNum = Int32.Parse(record.U_BaseLineNum.Value);

                        StringBuilder sb = new StringBuilder();

                        line.Action = "Create Time Booking";
                        line.Type = "Time Booking";
                        string sourceType = record.U_TimeType.Value;
                        // Only "S" counts as setup; any other time type is reported as run.
                        if (sourceType == "S")
                        {
                            line.Remarks = String.Format("Setup, Quantity: {0}", record.U_NetQty.Value);
                        }
                        else
                        {
                            line.Remarks = String.Format("Run, Quantity: {0}", record.U_NetQty.Value);
                        }


                        //Operation
                        line.Operation = string.Format("{0} - {1}", record.U_OprCode.Value, record.U_OprName.Value);

                        //Resource
                        line.Resource = string.Format("{0} - {1}", record.U_RscCode.Value, record.U_RscName.Value);

                        // Parts are joined without separators, so different field values could
                        // produce the same key.
                        string key = sourceType + line.Identifier + line.MOR + line.Operation + line.Resource + line.LineNum;
                        if (!cachedKeys.Contains(key))
                        {
                            cachedKeys.Add(key);
                            this.Lines.Add(line);
                        

                        }

                    }
                }

            }
        }
        #endregion
    }

}
