using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace CylaLia.PDC.Data.Model
{
    // QuickBookingModel.LoadLines, which the paging, filter and booking commands call.
    internal partial class QuickBookingModel
    {
        /// <summary>
        /// Reads the tasks (the plug-in's GetAllTasks query with the filters' WHERE clause from
        /// PrepareQuery, one row per resource line of an operation) and shows page CurrentPage of
        /// RowsInPage rows: one collapsed row per order operation, standing for its first resource
        /// and carrying all of them (Resources) with the operation's totals. Key numbers the rows of
        /// the page from 1; with IsExpendRows the rows open one level (ExecExpandLines).
        /// </summary>
        private void LoadLines()
        {
            try
            {
                var query = PrepareQuery(QueryBase.GetQuery(Query.GetAllTasks, BaseModel.Configuration.IsHana));
                dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;

                // Rows of one order operation, in the order the query gives them.
                var groups = new List<List<dynamic>>();
                var index = new Dictionary<string, List<dynamic>>();
                foreach (dynamic row in rows)
                {
                    string key = $"{row.DocEntry.Value}|{row.U_OprCode.Value}|{row.U_OprName.Value}";
                    List<dynamic> group;
                    if (!index.TryGetValue(key, out group))
                    {
                        group = new List<dynamic>();
                        index.Add(key, group);
                        groups.Add(group);
                    }
                    group.Add(row);
                }

                AllRecords = groups.Count;
                int rowsInPage = RowsInPage > 0 ? RowsInPage : Math.Max(AllRecords, 1);
                Pages = (AllRecords + rowsInPage - 1) / rowsInPage;
                if (CurrentPage > Pages) CurrentPage = Pages;
                if (CurrentPage < 1) CurrentPage = 1;

                var lines = new ObservableCollection<QuickBookingEntry>();
                int lineKey = 1;
                foreach (var group in groups.Skip((CurrentPage - 1) * rowsInPage).Take(rowsInPage))
                {
                    var resources = new List<ResourceElem>();
                    foreach (dynamic r in group)
                    {
                        resources.Add(new ResourceElem
                        {
                            ResourceCode = r.U_RscCode.Value,
                            RscCode = r.U_RscCode.Value,
                            ResourceName = r.U_RscName.Value,
                            ActualQty = BaseModel.GetDouble((string)r.ActualQty.Value?.ToString(), 0d),
                            ActualRecordedTime = (int)BaseModel.GetDouble((string)r.ActualRecordedTime.Value?.ToString(), 0d)
                        });
                    }
                    dynamic first = group[0];
                    string status = first.U_Status.Value;
                    var morStatus = _MorStatusList.FirstOrDefault(s => s.Status == status) ?? new StatusElem { Status = status, Description = status };
                    var entry = new QuickBookingEntry(lineKey++,
                        int.Parse(first.DocNum.Value.ToString()),
                        int.Parse(first.DocEntry.Value.ToString()),
                        morStatus,
                        (string)first.U_ItemCode.Value,
                        (string)first.U_Description.Value,
                        (string)first.U_RtgCode.Value,
                        (string)first.U_OprCode.Value,
                        (string)first.U_OprName.Value,
                        resources[0].ResourceCode,
                        resources[0].ResourceName,
                        BaseModel.GetDouble((string)first.U_PlannedQty.Value?.ToString(), 0d),
                        resources,
                        int.Parse(first.U_LineNum.Value.ToString()),
                        ParseDate((string)first.U_RequiredDate.Value?.ToString()),
                        ParseDate((string)first.U_SetupStartDate.Value?.ToString()),
                        this)
                    { MasterLine = true };
                    entry.Batch = first.U_DistNumber.Value;
                    entry.SetupTime = BaseModel.GetDouble((string)first.U_SetupTime.Value?.ToString(), 0d);
                    entry.RunTime = BaseModel.GetDouble((string)first.U_RunTime.Value?.ToString(), 0d);
                    entry.StockTime = BaseModel.GetDouble((string)first.U_StockTime.Value?.ToString(), 0d);
                    entry.QueueTime = BaseModel.GetDouble((string)first.U_QueueTime.Value?.ToString(), 0d);
                    entry.OprStatus = first.U_OprStatus.Value;
                    // The collapsed row shows the totals over all its resources.
                    entry.ActualQty = resources.Sum(t => t.ActualQty);
                    entry.ActualRecordedTime = resources.Sum(t => t.ActualRecordedTime);
                    lines.Add(entry);
                }
                Lines = lines;
                if (IsExpendRows)
                    ExecExpandLines(null);
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// The query's dates come as yyyyMMdd text; an empty one is DateTime.MinValue.
        /// </summary>
        private static DateTime ParseDate(string value)
        {
            if (string.IsNullOrEmpty(value))
                return DateTime.MinValue;
            return DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
