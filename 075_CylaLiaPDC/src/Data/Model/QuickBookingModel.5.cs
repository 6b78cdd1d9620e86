using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.PDC.Data;
using System.Data;
using CylaLia.PDC.UI.Resources;
using NLog;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QuickBookingModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Called when any filter value changes. Changes made before the model is initialized are
        /// ignored, so setting up the filter defaults does not start a load.
        /// </summary>
        private void FilterElemChanged()
        {
            if (ModelStatus != ModelStatus.NotInitialized)
            {
                // Go back to the first page, because the old page number may be past the end of
                // the new, filtered result.
                CurrentPage = 1;
                LoadLines();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted literal. For example,
        /// O'Neil becomes O''Neil. A null value returns null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Builds the WHERE clause from the current filter values and puts it into getAllTasks
        /// through string.Format. getAllTasks must therefore contain a {0} placeholder, and any
        /// other literal braces in it must be doubled.
        /// </summary>
        private string PrepareQuery(string getAllTasks)
        {
            // These two conditions are always applied. Only issue type 'M' is included, and a
            // resource is left out when a row in @CT_PF_ODTM for that resource has a status other
            // than 'F'.
            var whereClause = @"WHERE t1.""U_IssueType"" = 'M'" +
                                @" AND t1.""U_RscCode"" NOT IN(select a.""U_RscCode"" from ""@CT_PF_ODTM"" a where a.""U_RscCode"" = t1.""U_RscCode"" and a.""U_Status"" <> 'F')";

            // A status value other than the three listed here adds no status condition at all.
            switch (SelectedStatus.Status)
            {
                case "RL,ST":
                    whereClause += @" AND t0.""U_Status"" in ('RL','ST') ";
                    break;
                case "RL":
                    whereClause += @" AND t0.""U_Status"" in ('RL') ";
                    break;
                case "ST":
                    whereClause += @" AND t0.""U_Status"" in ('ST') ";
                    break;
            }

            // A document number of 0 means "no lower bound".
            if (SelectedMorNumberFrom != null && SelectedMorNumberFrom.DocNumber != 0)
            {
                // The number is put in as a plain numeric literal, with no quotes.
                whereClause += @"AND t0.""DocNum"" >= " + SelectedMorNumberFrom.DocNumber.ToString() + @" ";
            }

            if (SelectedMorNumberTo != null && SelectedMorNumberTo.DocNumber != 0)
            {
                whereClause += @"AND t0.""DocNum"" <= " + SelectedMorNumberTo.DocNumber.ToString() + @" ";
            }

            // The "All" entry in the list means no operation filter is applied.
            if (SelectedOperation != null && SelectedOperation.OprCode != Translations.All)
            {
                whereClause += @"AND t1.""U_OprCode"" = '" + EscapeSqlLiteral(SelectedOperation.OprCode) + @"' ";
            }

            // In resource mode the single resource always filters the results, and the resource
            // picked in the list is ignored.
            if (IsResourceMode)
            {
                whereClause += @"AND t1.""U_RscCode"" = '" + EscapeSqlLiteral(SelectedSingleResource) + @"' ";
            }
            else if (SelectedResource != null && SelectedResource.RscCode != Translations.All)
            {
                whereClause += @"AND t1.""U_RscCode"" = '" + EscapeSqlLiteral(SelectedResource.RscCode) + @"' ";
            }

            // DateTime.MinValue means no lower date limit is set.
            if (MorReqDateFrom != DateTime.MinValue)
            {
                whereClause += @"AND t0.""U_RequiredDate"" >= '" + MorReqDateFrom.ToString("yyyy-MM-dd") + @"' ";
            }

            // Today's date is treated as "no upper limit". Only the dates are compared, so any
            // time of day on today's date leaves the upper bound off. To filter up to today, the
            // user has to pick a later date.
            if (MorReqDateTo.ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
            {
                whereClause += @"AND t0.""U_RequiredDate"" <= '" + MorReqDateTo.ToString("yyyy-MM-dd") + @"' ";
            }

            if (TaskStartDateFrom != DateTime.MinValue)
            {
                // Rows with no setup start date are kept for both the lower and upper bound.
                whereClause += @"AND (t1.""U_SetupStartDate"" >= '" + TaskStartDateFrom.ToString("yyyy-MM-dd") + @"' OR t1.""U_SetupStartDate"" IS NULL) ";
            }

            // The same rule applies here: an upper bound equal to today's date is not applied.
            if (TaskStartDateTo.ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
            {
                whereClause += @"AND (t1.""U_SetupStartDate"" <= '" + TaskStartDateTo.ToString("yyyy-MM-dd") + @"' OR t1.""U_SetupStartDate"" IS NULL) ";
            }

            if (!string.IsNullOrEmpty(FilterBatch))
            {
                // This is a case-insensitive substring match. Both sides are upper-cased, and the
                // value is wrapped in % wildcards.
                whereClause += @"AND UPPER(""U_DistNumber"") like N'%" + EscapeSqlLiteral(FilterBatch.ToUpper()) + "%'";
            }

            return string.Format(getAllTasks, whereClause);
        }

        /// <summary>
        /// Clears the flag of the page size that was selected before. The backing fields are set
        /// directly so their property setters do not run again, and the PropertyChanged event still
        /// updates the view. _prevRowsInPage keeps the old size so the current page can be mapped
        /// to the new size. If more than one flag was set, the last one checked wins.
        /// </summary>
        private void UpdateResultsNumbers(short number)
        {
            var _prevRowsInPage = 0;
            if (IsFive && number != 5)
            {
                _isFive = false;
                _prevRowsInPage = 5;
                OnPropertyChanged("IsFive");
            }

            if (IsTen && number != 10)
            {
                _isTen = false;
                _prevRowsInPage = 10;
                OnPropertyChanged("IsTen");
            }

            if (IsTwenty && number != 20)
            {
                _isTwenty = false;
                _prevRowsInPage = 20;
                OnPropertyChanged("IsTwenty");
            }

            if (IsFifty && number != 50)
            {
                _isFifty = false;
                _prevRowsInPage = 50;
                OnPropertyChanged("IsFifty");
            }

            if (IsHundred && number != 100)
            {
                _isHundred = false;
                _prevRowsInPage = 100;
                OnPropertyChanged("IsHundred");
            }

            if (IsTwoHundred && number != 200)
            {
                _isTwoHundred = false;
                _prevRowsInPage = 200;
                OnPropertyChanged("IsTwoHundred");
            }

            // If no flag other than the new size was set, _prevRowsInPage stays 0.
            UpdateLines(_prevRowsInPage);
        }

        /// <summary>
        /// Shows or hides the child rows for one time type. Each operation's first row is its
        /// master line, and rows for the other time types are inserted straight after it.
        /// </summary>
        private void TimeTypeChanged(TimeTypes type, bool active)
        {
            switch (type)
            {
                case TimeTypes.Queue:
                    if (active)
                    {
                        // When only non-zero times are wanted, operations with a time of 0 for
                        // this type get no row.
                        var linesToUpdate = IsOnlyTimesHigherThanZero
                               ? Lines.Where(l => l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType && l.QueueTime > 0).ToList()
                               : Lines.Where(l => l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType).ToList();
                        foreach (var line in linesToUpdate)
                        {
                            // A row already in SavedLines is put back instead of a new one being
                            // made, so the values the user entered are kept. The match is on
                            // document, operation code and name, resource, and time type.
                            var _prevSavedLine = SavedLines.Where(s => s.DocEntry == line.DocEntry &&
                                                                 s.OprCode == line.OprCode &&
                                                                 s.OprName == line.OprName &&
                                                                 s.RscCode == line.RscCode &&
                                                                 s.TimeType == TimeTypes.Queue).FirstOrDefault();
                            if (_prevSavedLine != null)
                            {
                                // A reinserted row is always a child. The master line stays in
                                // front of it.
                                _prevSavedLine.MasterLine = false;
                                Lines.Insert(Lines.IndexOf(line) + 1, _prevSavedLine);
                            }
                            else
                            {
                                // A new child row copies every value from its master line. The two
                                // true flags are passed the same way for every time type.
                                QuickBookingEntry qbline = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName, line.Routing,
                                        line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                        line.TaskStartDate, this, true, true, TimeTypes.Queue)
                                {
                                    Batch = line.Batch
                                };

                                qbline.SetupTime = line.SetupTime;
                                qbline.RunTime = line.RunTime;
                                qbline.StockTime = line.StockTime;
                                qbline.QueueTime = line.QueueTime;
                                qbline.OprStatus = line.OprStatus;
                                qbline.ActualQty = line.ActualQty;
                                qbline.ActualRecordedTime = line.ActualRecordedTime;
                                qbline.StartDate = line.StartDate;
                                Lines.Insert(Lines.IndexOf(line) + 1, qbline);
                            }
                        }
                    }
                    else
                    {
                        // Removes every visible row of this type. This includes a master line
                        // whose own type is being hidden.
                        var linesToUpdate = Lines.Where(l => l.IsVisibleTimeType && l.TimeType == TimeTypes.Queue).ToList();
                        foreach (var line in linesToUpdate)
                        {
                            Lines.Remove(line);
                            // If the removed row was the master, the first remaining row of the
                            // same operation with a different type becomes master. This keeps one
                            // master per operation while any of its rows are left.
                            if (line.MasterLine)
                            {
                                var nextLine = Lines.Where(l => l.DocEntry == line.DocEntry &&
                                                                l.OprCode == line.OprCode &&
                                                                l.OprName == line.OprName &&
                                                                l.RscCode == line.RscCode &&
                                                                l.TimeType != line.TimeType).FirstOrDefault();
                                if (nextLine != null)
                                {
                                    nextLine.MasterLine = true;
                                }
                            }
                        }
                    }
                    break;
                case TimeTypes.Setup:
                    if (active)
                    {
                        var linesToUpdate = IsOnlyTimesHigherThanZero
                               ? Lines.Where(l => l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType && l.SetupTime > 0).ToList()
                               : Lines.Where(l => l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType).ToList();
                        foreach (var line in linesToUpdate)
                        {
                            var _prevSavedLine = SavedLines.Where(s => s.DocEntry == line.DocEntry &&
                                                                s.OprCode == line.OprCode &&
                                                                s.OprName == line.OprName &&
                                                                s.RscCode == line.RscCode &&
                                                                s.TimeType == TimeTypes.Setup).FirstOrDefault();
                            if (_prevSavedLine != null)
                            {
                                _prevSavedLine.MasterLine = false;
                                Lines.Insert(Lines.IndexOf(line) + 1, _prevSavedLine);
                            }
                            else
                            {
                                QuickBookingEntry qbline = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName, line.Routing,
                                        line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                        line.TaskStartDate, this, true, true, TimeTypes.Setup)
                                {
                                    Batch = line.Batch
                                };

                                qbline.SetupTime = line.SetupTime;
                                qbline.RunTime = line.RunTime;
                                qbline.StockTime = line.StockTime;
                                qbline.QueueTime = line.QueueTime;
                                qbline.OprStatus = line.OprStatus;
                                qbline.ActualQty = line.ActualQty;
                                qbline.ActualRecordedTime = line.ActualRecordedTime;
                                qbline.StartDate = line.StartDate;
                                Lines.Insert(Lines.IndexOf(line) + 1, qbline);
                            }
                        }
                    }
                    else
                    {
                        var linesToUpdate = Lines.Where(l => l.IsVisibleTimeType && l.TimeType == TimeTypes.Setup).ToList();
                        foreach (var line in linesToUpdate)
                        {
                            Lines.Remove(line);
                            if (line.MasterLine)
                            {
                                var nextLine = Lines.Where(l => l.DocEntry == line.DocEntry &&
                                                                l.OprCode == line.OprCode &&
                                                                l.OprName == line.OprName &&
                                                                l.RscCode == line.RscCode &&
                                                                l.TimeType != line.TimeType).FirstOrDefault();
                                if (nextLine != null)
                                {
                                    nextLine.MasterLine = true;
                                }
                            }
                        }
                    }
                    break;
                case TimeTypes.Run:
                    if (active)
                    {
                        var linesToUpdate = IsOnlyTimesHigherThanZero
                               ? Lines.Where(l => l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType && l.RunTime > 0).ToList()
                               : Lines.Where(l => l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType).ToList();
                        foreach (var line in linesToUpdate)
                        {
                            var _prevSavedLine = SavedLines.Where(s => s.DocEntry == line.DocEntry &&
                                                                s.OprCode == line.OprCode &&
                                                                s.OprName == line.OprName &&
                                                                s.RscCode == line.RscCode &&
                                                                s.TimeType == TimeTypes.Run).FirstOrDefault();
                            if (_prevSavedLine != null)
                            {
                                _prevSavedLine.MasterLine = false;
                                Lines.Insert(Lines.IndexOf(line) + 1, _prevSavedLine);
                            }
                            else
                            {
                                QuickBookingEntry qbline = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName, line.Routing,
                                        line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                        line.TaskStartDate, this, true, true, TimeTypes.Run)
                                {
                                    Batch = line.Batch
                                };

                                qbline.SetupTime = line.SetupTime;
                                qbline.RunTime = line.RunTime;
                                qbline.StockTime = line.StockTime;
                                qbline.QueueTime = line.QueueTime;
                                qbline.OprStatus = line.OprStatus;
                                qbline.ActualQty = line.ActualQty;
                                qbline.ActualRecordedTime = line.ActualRecordedTime;
                                qbline.StartDate = line.StartDate;
                                Lines.Insert(Lines.IndexOf(line) + 1, qbline);
                            }
                        }
                    }
                    else
                    {
                        var linesToUpdate = Lines.Where(l => l.IsVisibleTimeType && l.TimeType == TimeTypes.Run).ToList();
                        foreach (var line in linesToUpdate)
                        {
                            Lines.Remove(line);
                            if (line.MasterLine)
                            {
                                var nextLine = Lines.Where(l => l.DocEntry == line.DocEntry &&
                                                                l.OprCode == line.OprCode &&
                                                                l.OprName == line.OprName &&
                                                                l.RscCode == line.RscCode &&
                                                                l.TimeType != line.TimeType).FirstOrDefault();
                                if (nextLine != null)
                                {
                                    nextLine.MasterLine = true;
                                }
                            }
                        }
                    }
                    break;
                case TimeTypes.Stock:
                    if (active)
                    {
                        var linesToUpdate = IsOnlyTimesHigherThanZero
                               ? Lines.Where(l => l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType && l.StockTime > 0).ToList()
                               : Lines.Where(l => l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType).ToList();
                        foreach (var line in linesToUpdate)
                        {
                            var _prevSavedLine = SavedLines.Where(s => s.DocEntry == line.DocEntry &&
                                                                s.OprCode == line.OprCode &&
                                                                s.OprName == line.OprName &&
                                                                s.RscCode == line.RscCode &&
                                                                s.TimeType == TimeTypes.Stock).FirstOrDefault();
                            if (_prevSavedLine != null)
                            {
                                _prevSavedLine.MasterLine = false;
                                Lines.Insert(Lines.IndexOf(line) + 1, _prevSavedLine);
                            }
                            else
                            {
                                QuickBookingEntry qbline = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName, line.Routing,
                                        line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                        line.TaskStartDate, this, true, true, TimeTypes.Stock)
                                {
                                    Batch = line.Batch
                                };

                                qbline.SetupTime = line.SetupTime;
                                qbline.RunTime = line.RunTime;
                                qbline.StockTime = line.StockTime;
                                qbline.QueueTime = line.QueueTime;
                                qbline.OprStatus = line.OprStatus;
                                qbline.ActualQty = line.ActualQty;
                                qbline.ActualRecordedTime = line.ActualRecordedTime;
                                qbline.StartDate = line.StartDate;
                                Lines.Insert(Lines.IndexOf(line) + 1, qbline);
                            }
                        }
                    }
                    else
                    {
                        var linesToUpdate = Lines.Where(l => l.IsVisibleTimeType && l.TimeType == TimeTypes.Stock).ToList();
                        foreach (var line in linesToUpdate)
                        {
                            Lines.Remove(line);
                            if (line.MasterLine)
                            {
                                var nextLine = Lines.Where(l => l.DocEntry == line.DocEntry &&
                                                                l.OprCode == line.OprCode &&
                                                                l.OprName == line.OprName &&
                                                                l.RscCode == line.RscCode &&
                                                                l.TimeType != line.TimeType).FirstOrDefault();
                                if (nextLine != null)
                                {
                                    nextLine.MasterLine = true;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Called after the page size changes. Does nothing until the model is initialized.
        /// </summary>
        private void UpdateLines(int _prevRowsInPage)
        {
            if (ModelStatus == ModelStatus.Initialized)
            {
                // If there are more rows than the new page size, or the page size got smaller, the
                // loaded rows are trimmed and the page is remapped. Otherwise the data is loaded
                // again from page 1.
                if (Lines.Where(l => !l.IsVisibleRsc && !l.IsVisibleTimeType).ToList().Count > RowsInPage ||
                    _prevRowsInPage > RowsInPage)
                {
                    // Rounds up the page count. For example, with 45 records and 20 rows per page
                    // there are (45+19)/20 = 3 pages. RowsInPage must not be 0.
                    Pages = (AllRecords + RowsInPage - 1) / RowsInPage;
                    if (CurrentPage > 1)
                    {
                        // Maps the old page to a page that holds roughly the same rows. For
                        // example, page 3 with 10 rows per page (rows 21 to 30) becomes
                        // ((2*10)+20+1)/20 = 2 with 20 rows per page. Integer division drops the
                        // remainder.
                        CurrentPage = ((CurrentPage - 1) * _prevRowsInPage + RowsInPage + 1) / RowsInPage;
                    }

                    // Keeps only rows whose Key is within the new page size. A new collection is
                    // assigned, so the Lines property is replaced, not changed in place.
                    Lines = new ObservableCollection<QuickBookingEntry>(Lines.Where(l => l.Key <= RowsInPage).ToList());
                }
                else
                {
                    CurrentPage = 1;
                    LoadLines();
                }
            }
        }

        /// <summary>
        /// SumOfDuration depends on SavedLines, so it is raised after every add or remove.
        /// </summary>
        public void UpdateSavedElemList(bool add, QuickBookingEntry line)
        {
            if (add)
            {
                SavedLines.Add(line);
            }
            else
            {
                SavedLines.Remove(line);
            }

            OnPropertyChanged("SumOfDuration");
        }

        private bool CanPrev(object param)
        {
            return CurrentPage > 1;
        }

        private bool CanNext(object param)
        {
            // Pages is 0 before any count exists, so Next stays disabled until then.
            return CurrentPage < Pages;
        }

        private bool CanCreateBookings(object param)
        {
            // Bookings can only be started when at least one entry has been collected.
            return SavedLines != null && SavedLines.Count > 0;
        }

        private void ExecPrev(object p)
        {
            CurrentPage--;
            LoadLines();
        }

        private void ExecNext(object p)
        {
            CurrentPage++;
            LoadLines();
        }

        private void ExecFirst(object p)
        {
            CurrentPage = 1;
            LoadLines();
        }

        private void ExecLast(object p)
        {
            // If Pages is 0, CurrentPage is set to 0 here.
            CurrentPage = Pages;
            LoadLines();
        }

        /// <summary>
        /// Starts CreateTimeBooking on a background task and shows progress on the main window.
        /// </summary>
        private void ExecCreateBookings(object p)
        {
            try
            {
                // AddingDocument stops a second run from starting while one is still going on. It
                // is set before the task starts.
                if (AddingDocument)
                {
                    return;
                }

                AddingDocument = true;
                // The task is started and not awaited. The catch blocks below only see errors from
                // starting the task or showing progress. Exceptions thrown inside
                // CreateTimeBooking stay on the task.
                Task t = new Task(CreateTimeBooking);
                t.Start();
                MainWindow.GlobalWindow.ShowProgress(this);
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }
    }
}
