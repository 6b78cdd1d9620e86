/*
 * Filters, pages and expands a list of production task lines for quick time booking, and starts
 * creating bookings from the lines the user has saved. A filter change resets to page 1 and
 * reloads. PrepareQuery turns the current filter selections into a WHERE clause and inserts it
 * into a given SQL template. Page-size flags flow through UpdateResultsNumbers into UpdateLines,
 * which either trims the loaded lines or reloads from page one. TimeTypeChanged adds or removes
 * per-time-type child rows under each master line in Lines, reusing entries held in SavedLines.
 * The paging and booking commands share CurrentPage, Pages, SavedLines and the AddingDocument flag
 * with these methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
// ReSharper disable once RedundantUsingDirective
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CylaLia.PDC.UI.Resources.Translations;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    partial class QuickBookingModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Runs for any status other than NotInitialized. The page goes back to 1 because a new
        /// filter changes the result set, and the old page number could lie past the new last page.
        /// </summary>
        private void FilterElemChanged()
        {
            if(ModelStatus != ModelStatus.NotInitialized)
            {
                CurrentPage = 1;
                LoadLines();
            }
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien. A null input is returned as null, which string concatenation
        /// then inserts as an empty string.
        /// </summary>
        static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds the WHERE clause from the current filter selections and puts it in place of the
        /// {0} placeholder of the template through String.Format, so any other literal braces in
        /// the template must be doubled. Each optional filter is skipped while its selection is in
        /// its unset state, so with all defaults only the base condition and any status filter
        /// remain.
        /// </summary>
        string PrepareQuery(string getAllTasks)
        {
            // The base condition keeps only rows whose U_IssueType is 'M', and drops every
            // resource that appears in @CT_PF_ODTM with a U_Status other than 'F'. The template
            // must define the aliases t0 and t1 used throughout.
            string whereCondition = "WHERE t1.\"U_IssueType\" = 'M' AND t1.\"U_RscCode\" NOT IN(select a.\"U_RscCode\" from \"@CT_PF_ODTM\" a where a.\"U_RscCode\" = t1.\"U_RscCode\" and a.\"U_Status\" <> 'F')";

            // Only the three listed status values add a filter; any other Status value leaves
            // every status in the result. SelectedStatus is dereferenced without a null check, so
            // it must be set before this runs.
            switch (SelectedStatus.Status)
            {
                case "RL,ST":
                    whereCondition += " AND t0.\"U_Status\" in ('RL','ST') ";
                    break;
                case "RL":
                    whereCondition += " AND t0.\"U_Status\" in ('RL') ";
                    break;
                case "ST":
                    whereCondition += " AND t0.\"U_Status\" in ('ST') ";
                    break;
            }

            // A null selection or a document number of 0 means no lower bound. The number is
            // inserted unquoted, as a numeric literal.
            if (SelectedMorNumberFrom != null && SelectedMorNumberFrom.DocNumber != 0)
            {
                whereCondition += "AND t0.\"DocNum\" >= " + SelectedMorNumberFrom.DocNumber.ToString() + " ";
            }

            // Same rule for the upper bound; with From 100 and To 120 both set, the clause holds
            // DocNum >= 100 AND DocNum <= 120.
            if (SelectedMorNumberTo != null && SelectedMorNumberTo.DocNumber != 0)
            {
                whereCondition += "AND t0.\"DocNum\" <= " + SelectedMorNumberTo.DocNumber.ToString() + " ";
            }

            // The translated All entry means no operation filter. The comparison is against the
            // localized text, so the operation list must use the same Translations.All value for
            // that entry.
            if(SelectedOperation != null && SelectedOperation.OprCode != Translations.All)
            {
                whereCondition += "AND t1.\"U_OprCode\" = '" + EscapeSqlValue(SelectedOperation.OprCode) + "' ";
            }

            // In resource mode the single selected resource always filters, even when it is null
            // or empty, and SelectedResource is ignored. Outside resource mode the All entry means
            // no resource filter.
            if (IsResourceMode)
            {
                whereCondition += "AND t1.\"U_RscCode\" = '" + EscapeSqlValue(SelectedSingleResource) + "' ";
            }
            else if(SelectedResource != null && SelectedResource.RscCode != Translations.All)
            {
                whereCondition += "AND t1.\"U_RscCode\" = '" + EscapeSqlValue(SelectedResource.RscCode) + "' ";
            }

            // DateTime.MinValue marks an unset lower bound. Dates are written as yyyy-MM-dd text,
            // so only the date part takes part in the comparison.
            if (MorReqDateFrom != DateTime.MinValue)
            {
                whereCondition += "AND t0.\"U_RequiredDate\" >= '" + MorReqDateFrom.ToString("yyyy-MM-dd") + "' ";
            }

            // An upper bound equal to today's date, compared as yyyy-MM-dd text, counts as unset,
            // so choosing today as the end date adds no condition. Any other date, past or future,
            // adds the filter.
            if (MorReqDateTo.ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
            {
                whereCondition += "AND t0.\"U_RequiredDate\" <= '" + MorReqDateTo.ToString("yyyy-MM-dd") + "' ";
            }

            // Rows with no U_SetupStartDate pass both task start bounds, so a date range never
            // hides tasks that have no setup start date yet.
            if (TaskStartDateFrom != DateTime.MinValue)
            {
                whereCondition += "AND (t1.\"U_SetupStartDate\" >= '" + TaskStartDateFrom.ToString("yyyy-MM-dd") + "' OR t1.\"U_SetupStartDate\" IS NULL) ";
            }

            if (TaskStartDateTo.ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
            {
                whereCondition += "AND (t1.\"U_SetupStartDate\" <= '" + TaskStartDateTo.ToString("yyyy-MM-dd") + "' OR t1.\"U_SetupStartDate\" IS NULL) ";
            }

            // Case-insensitive substring match: both sides are upper-cased and the value is
            // wrapped in %, and the N prefix makes the literal a Unicode string. Only quotes are
            // doubled, so a % or _ in the batch text also acts as a LIKE wildcard.
            if (!string.IsNullOrEmpty(FilterBatch))
            {
                whereCondition += "AND UPPER(\"U_DistNumber\") like N'%" + EscapeSqlValue(FilterBatch.ToUpper()) + "%'";
            }

            // The finished clause is the only format argument. For example, with status RL and
            // operation 10 selected it ends in in ('RL') AND t1."U_OprCode" = '10'.
            return String.Format(getAllTasks, whereCondition);
        }
        /// <summary>
        /// Called with the newly chosen rows-per-page value. It clears every other page-size flag
        /// that is still set, records the size that flag stood for, and passes that previous size
        /// to UpdateLines. Example: IsTen set and number 50 gives _isTen false, _prevRowsInPage 10
        /// and UpdateLines(10).
        /// </summary>
        void UpdateResultsNumbers(short number)
        {
            int _prevRowsInPage = 0;

            // The backing fields are written directly and the change is announced by name, so
            // bound controls update without going through the property setters. If no other flag
            // was set, the previous size stays 0; if several were set, the last matching check
            // wins.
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

            // UpdateLines gets the old size so it can choose between trimming and reloading, and
            // can map the current page to the new size.
            UpdateLines(_prevRowsInPage);
        }
        /// <summary>
        /// Shows or hides the child rows for one time type. Activating inserts a row of that type
        /// directly below each visible master line. Deactivating removes every visible row of that
        /// type and, when a removed row was a master, promotes another row of the same task to
        /// master. The four cases differ only in the time type and in which time field the
        /// positive-time option checks.
        /// </summary>
        void TimeTypeChanged(TimeTypes type, bool active)
        {
            switch (type)
            {
                case TimeTypes.Queue:
                    if(active)
                    {
                        List<QuickBookingEntry> SelectedLines;
                        // IsOnlyTimesHigherThanZero limits insertion to master lines whose queue
                        // time is positive; for example, a master line with QueueTime 0 gets no
                        // queue row.
                        if (IsOnlyTimesHigherThanZero)
                        {
                            SelectedLines = (from l in Lines
                                             where l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType && l.QueueTime > 0
                                             select l).ToList();
                        }
                        else
                        {
                            SelectedLines = (from l in Lines
                                             where l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType
                                             select l).ToList();
                        }

                        // The loop iterates the ToList snapshot, so inserting into Lines inside it
                        // does not disturb the enumeration. IndexOf is read fresh on each pass
                        // because earlier inserts shift positions.
                        foreach (QuickBookingEntry line in SelectedLines)
                        {
                            // A saved entry is matched on DocEntry, OprCode, OprName, RscCode and
                            // the time type. Inserting that same instance brings back the values
                            // already entered and keeps the row in Lines the same object as the
                            // one held in SavedLines.
                            QuickBookingEntry elem = (from s in SavedLines
                                                      where s.DocEntry == line.DocEntry &&
                                                            s.OprCode == line.OprCode &&
                                                            s.OprName == line.OprName &&
                                                            s.RscCode == line.RscCode &&
                                                            s.TimeType == TimeTypes.Queue
                                                      select s).FirstOrDefault();

                            if (elem != null)
                            {
                                // The entry goes back in as a child, not as a master line, because
                                // the row above it stays the master.
                                elem.MasterLine = false;
                                Lines.Insert(Lines.IndexOf(line) + 1, elem);
                            }
                            else
                            {
                                // When no saved entry exists, a fresh child row copies the task
                                // data and all current times from the master line.
                                QuickBookingEntry newQBookingEntry = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName, line.Routing,
                                                                                           line.OprCode, line.OprName, line.RscCode, line.RscName,
                                                                                           line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate, line.TaskStartDate, this, true, true, TimeTypes.Queue);
                                newQBookingEntry.Batch = line.Batch;
                                newQBookingEntry.SetupTime = line.SetupTime;
                                newQBookingEntry.RunTime = line.RunTime;
                                newQBookingEntry.StockTime = line.StockTime;
                                newQBookingEntry.QueueTime = line.QueueTime;
                                newQBookingEntry.OprStatus = line.OprStatus;
                                newQBookingEntry.ActualQty = line.ActualQty;
                                newQBookingEntry.ActualRecordedTime = line.ActualRecordedTime;
                                newQBookingEntry.StartDate = line.StartDate;
                                newQBookingEntry.StartTime = line.StartTime;
                                // Inserting at IndexOf + 1 puts the most recently activated type
                                // directly under the master, above rows of types that were
                                // activated earlier.
                                Lines.Insert(Lines.IndexOf(line) + 1, newQBookingEntry);
                            }
                        }
                    }
                    else
                    {
                        // Master lines of this type are included, so hiding the type that
                        // currently holds a task's master row removes that row too.
                        List<QuickBookingEntry> SelectedLines = (from l in Lines
                                                                 where l.IsVisibleTimeType && l.TimeType == TimeTypes.Queue
                                                                 select l).ToList();

                        foreach (QuickBookingEntry line in SelectedLines)
                        {
                            Lines.Remove(line);

                            // After removal, the first remaining row with the same DocEntry,
                            // OprCode, OprName and RscCode but another time type becomes master.
                            // If no such row remains, the task has no rows left in Lines.
                            if (line.MasterLine)
                            {
                                QuickBookingEntry qtEntry = (from l in Lines
                                                             where l.DocEntry == line.DocEntry &&
                                                                    l.OprCode == line.OprCode &&
                                                                    l.OprName == line.OprName &&
                                                                    l.RscCode == line.RscCode &&
                                                                    l.TimeType != line.TimeType
                                                             select l).FirstOrDefault();

                                if (qtEntry != null)
                                {
                                    qtEntry.MasterLine = true;
                                }
                            }
                        }
                    }
                    break;
                // Same steps as the queue case, keyed on TimeTypes.Setup, with the positive-time
                // option checking SetupTime.
                case TimeTypes.Setup:
                    if (active)
                    {
                        List<QuickBookingEntry> SelectedLines;
                        if (IsOnlyTimesHigherThanZero)
                        {
                            SelectedLines = (from l in Lines
                                            where l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType && l.SetupTime > 0
                                            select l).ToList();
                        }
                        else
                        {
                            SelectedLines = (from l in Lines
                                             where l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType
                                             select l).ToList();
                        }

                        foreach (QuickBookingEntry line in SelectedLines)
                        {
                            QuickBookingEntry elem = (from s in SavedLines
                                                      where s.DocEntry == line.DocEntry && 
                                                            s.OprCode == line.OprCode && 
                                                            s.OprName == line.OprName && 
                                                            s.RscCode == line.RscCode && 
                                                            s.TimeType == TimeTypes.Setup
                                                      select s).FirstOrDefault();
                            if (elem != null)
                            {
                                elem.MasterLine = false;
                                Lines.Insert(Lines.IndexOf(line) + 1, elem);
                            }
                            else
                            {
                                QuickBookingEntry newQBookingEntry = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName, line.Routing,
                                                                                           line.OprCode, line.OprName, line.RscCode, line.RscName,
                                                                                           line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate, line.TaskStartDate, this, true, true, TimeTypes.Setup);
                                newQBookingEntry.Batch = line.Batch;
                                newQBookingEntry.SetupTime = line.SetupTime;
                                newQBookingEntry.RunTime = line.RunTime;
                                newQBookingEntry.StockTime = line.StockTime;
                                newQBookingEntry.QueueTime = line.QueueTime;
                                newQBookingEntry.OprStatus = line.OprStatus;
                                newQBookingEntry.ActualQty = line.ActualQty;
                                newQBookingEntry.ActualRecordedTime = line.ActualRecordedTime;
                                newQBookingEntry.StartDate = line.StartDate;
                                newQBookingEntry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1, newQBookingEntry);
                            }
                        }
                    }
                    else
                    {
                        List<QuickBookingEntry> SelectedLines = (from l in Lines
                                                                 where l.IsVisibleTimeType && l.TimeType == TimeTypes.Setup
                                                                 select l).ToList();

                        foreach (QuickBookingEntry line in SelectedLines)
                        {
                            Lines.Remove(line);

                            if (line.MasterLine)
                            {
                                QuickBookingEntry qtEntry = (from l in Lines
                                                             where l.DocEntry == line.DocEntry &&
                                                                    l.OprCode == line.OprCode &&
                                                                    l.OprName == line.OprName &&
                                                                    l.RscCode == line.RscCode &&
                                                                    l.TimeType != line.TimeType
                                                             select l).FirstOrDefault();

                                if (qtEntry != null)
                                {
                                    qtEntry.MasterLine = true;
                                }
                            }
                        }
                    }
                    break;
                // Same steps as the queue case, keyed on TimeTypes.Run, with the positive-time
                // option checking RunTime.
                case TimeTypes.Run:
                    if (active)
                    {
                        List<QuickBookingEntry> SelectedLines;
                        if (IsOnlyTimesHigherThanZero)
                        {
                            SelectedLines = (from l in Lines
                                            where l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType && l.RunTime > 0
                                            select l).ToList();
                        }
                        else
                        {
                            SelectedLines = (from l in Lines
                                             where l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType
                                             select l).ToList();
                        }

                        foreach (QuickBookingEntry line in SelectedLines)
                        {
                            QuickBookingEntry elem = (from s in SavedLines
                                                      where s.DocEntry == line.DocEntry && 
                                                            s.OprCode == line.OprCode && 
                                                            s.OprName == line.OprName && 
                                                            s.RscCode == line.RscCode && 
                                                            s.TimeType == TimeTypes.Run
                                                      select s).FirstOrDefault();
                            if (elem != null)
                            {
                                elem.MasterLine = false;
                                Lines.Insert(Lines.IndexOf(line) + 1, elem);
                            }
                            else
                            {
                                QuickBookingEntry newQBookingEntry = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName, line.Routing,
                                                                                           line.OprCode, line.OprName, line.RscCode, line.RscName, 
                                                                                           line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate, line.TaskStartDate, this, true, true, TimeTypes.Run);
                                newQBookingEntry.Batch = line.Batch;
                                newQBookingEntry.SetupTime = line.SetupTime;
                                newQBookingEntry.RunTime = line.RunTime;
                                newQBookingEntry.StockTime = line.StockTime;
                                newQBookingEntry.QueueTime = line.QueueTime;
                                newQBookingEntry.OprStatus = line.OprStatus;
                                newQBookingEntry.ActualQty = line.ActualQty;
                                newQBookingEntry.ActualRecordedTime = line.ActualRecordedTime;
                                newQBookingEntry.StartDate = line.StartDate;
                                newQBookingEntry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1, newQBookingEntry);
                            }
                        }
                    }
                    else
                    {
                        List<QuickBookingEntry> SelectedLines = (from l in Lines
                                                                 where l.IsVisibleTimeType && l.TimeType == TimeTypes.Run
                                                                 select l).ToList();

                        foreach (QuickBookingEntry line in SelectedLines)
                        {
                            Lines.Remove(line);

                            if (line.MasterLine)
                            {
                                QuickBookingEntry qtEntry = (from l in Lines
                                                             where l.DocEntry == line.DocEntry &&
                                                                    l.OprCode == line.OprCode &&
                                                                    l.OprName == line.OprName &&
                                                                    l.RscCode == line.RscCode &&
                                                                    l.TimeType != line.TimeType
                                                             select l).FirstOrDefault();

                                if (qtEntry != null)
                                {
                                    qtEntry.MasterLine = true;
                                }
                            }
                        }
                    }
                    break;
                // Same steps as the queue case, keyed on TimeTypes.Stock, with the positive-time
                // option checking StockTime.
                case TimeTypes.Stock:
                    if (active)
                    {
                        List<QuickBookingEntry> SelectedLines;
                        if (IsOnlyTimesHigherThanZero)
                        {
                            SelectedLines = (from l in Lines
                                            where l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType && l.StockTime > 0
                                            select l).ToList();
                        }
                        else
                        {
                            SelectedLines = (from l in Lines
                                             where l.MasterLine && l.IsVisibleRsc && l.IsVisibleTimeType
                                             select l).ToList();
                        }

                        foreach (QuickBookingEntry line in SelectedLines)
                        {
                            QuickBookingEntry elem = (from s in SavedLines
                                                      where s.DocEntry == line.DocEntry && 
                                                            s.OprCode == line.OprCode && 
                                                            s.OprName == line.OprName && 
                                                            s.RscCode == line.RscCode && 
                                                            s.TimeType == TimeTypes.Stock
                                                      select s).FirstOrDefault();
                            if (elem != null)
                            {
                                elem.MasterLine = false;
                                Lines.Insert(Lines.IndexOf(line) + 1, elem);
                            }
                            else
                            {
                                QuickBookingEntry newQBookingEntry = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName, line.Routing,
                                                                                           line.OprCode, line.OprName, line.RscCode, line.RscName,
                                                                                           line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate, line.TaskStartDate, this, true, true, TimeTypes.Stock);
                                newQBookingEntry.Batch = line.Batch;
                                newQBookingEntry.SetupTime = line.SetupTime;
                                newQBookingEntry.RunTime = line.RunTime;
                                newQBookingEntry.StockTime = line.StockTime;
                                newQBookingEntry.QueueTime = line.QueueTime;
                                newQBookingEntry.OprStatus = line.OprStatus;
                                newQBookingEntry.ActualQty = line.ActualQty;
                                newQBookingEntry.ActualRecordedTime = line.ActualRecordedTime;
                                newQBookingEntry.StartDate = line.StartDate;
                                newQBookingEntry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1, newQBookingEntry);
                            }
                        }
                    }
                    else
                    {
                        List<QuickBookingEntry> SelectedLines = (from l in Lines
                                                                 where l.IsVisibleTimeType && l.TimeType == TimeTypes.Stock
                                                                 select l).ToList();

                        foreach (QuickBookingEntry line in SelectedLines)
                        {
                            Lines.Remove(line);

                            if (line.MasterLine)
                            {
                                QuickBookingEntry qtEntry = (from l in Lines
                                                             where l.DocEntry == line.DocEntry &&
                                                                    l.OprCode == line.OprCode &&
                                                                    l.OprName == line.OprName &&
                                                                    l.RscCode == line.RscCode &&
                                                                    l.TimeType != line.TimeType
                                                             select l).FirstOrDefault();

                                if (qtEntry != null)
                                {
                                    qtEntry.MasterLine = true;
                                }
                            }
                            
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Does nothing until the model is Initialized. Paging is recomputed and the loaded lines
        /// are trimmed in place in two cases: the page size shrank from the previous one, or more
        /// lines than a page holds have both IsVisibleRsc and IsVisibleTimeType false. Otherwise it
        /// reloads from page 1, because a larger page needs rows that are not loaded yet.
        /// </summary>
        void UpdateLines(int _prevRowsInPage)
        {
            if(ModelStatus == ModelStatus.Initialized)
            {
                if ((from l in Lines where !l.IsVisibleRsc && !l.IsVisibleTimeType select l).ToList().Count > RowsInPage || _prevRowsInPage > RowsInPage)
                {
                    // Ceiling division: 45 records at 20 rows per page gives (45 + 19) / 20 = 3
                    // pages.
                    Pages = (AllRecords + RowsInPage - 1) / RowsInPage;
                    if (CurrentPage > 1)
                    {
                        // Moves to the page that holds the first row of the old page. Old page 2
                        // at 50 rows starts at row 51, and (1 * 50 + 20 + 1) / 20 = 3, the page
                        // that holds row 51 at 20 rows per page.
                        CurrentPage = ((CurrentPage - 1) * _prevRowsInPage + RowsInPage + 1) / RowsInPage;
                    }
                    // Keeps only lines whose Key does not exceed the new page size. The collection
                    // is replaced rather than edited, so bindings to Lines receive a new
                    // collection.
                    Lines = new ObservableCollection<QuickBookingEntry>((from l in Lines where l.Key <= RowsInPage select l).ToList());
                }
                else
                {
                    CurrentPage = 1;
                    LoadLines();
                }
            }
        }
        /// <summary>
        /// Adds or removes a line in SavedLines as it is saved or unsaved. It then announces
        /// SumOfDuration so the displayed total is recomputed from the updated list.
        /// </summary>
        public void UpdateSavedElemList(bool add, QuickBookingEntry line)
        {
            if(add)
            {
                SavedLines.Add(line);
            }
            else
            {
                SavedLines.Remove(line);
            }
            OnPropertyChanged("SumOfDuration");
        }

        #region Command methods Declare
        /// <summary>
        /// CanPrev and CanNext hold paging between 1 and Pages, which is why ExecPrev and ExecNext
        /// change CurrentPage without their own bounds checks.
        /// </summary>
        private bool CanPrev(object param)
        {
            return (CurrentPage > 1);
        }
        private bool CanNext(object param)
        {
            return (CurrentPage < Pages);
        }
        /// <summary>
        /// Booking is enabled only when SavedLines exists and at least one line has been saved.
        /// </summary>
        private bool CanCreateBookings(object param)
        {
            return (SavedLines != null && SavedLines.Count > 0);
        }
        /// <summary>
        /// Each paging command sets CurrentPage first and then reloads, so LoadLines reads the new
        /// page number.
        /// </summary>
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
            CurrentPage = Pages;
            LoadLines();
        }
        /// <summary>
        /// Starts CreateTimeBooking on a background task and shows the progress view without
        /// waiting for the task to finish.
        /// </summary>
        private void ExecCreateBookings(object p)
        {
            try
            {
                // AddingDocument blocks a second run while one is under way. It is set before the
                // task starts, so a repeated click returns here. Nothing in this method sets it
                // back to false.
                if (AddingDocument)
                {
                    return;
                }

                AddingDocument = true;

                // Task.Start schedules the work and returns at once. Exceptions thrown inside
                // CreateTimeBooking are stored on the task and do not reach these catch blocks.
                Task task = new Task(CreateTimeBooking);
                task.Start();

                MainWindow.GlobalWindow.ShowProgress(this);
            }
            catch (AggregateException agEx)
            {
                // When the aggregate wraps an inner exception, that inner error is logged.
                // Otherwise the aggregate itself is logged.
                if (agEx.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, agEx.InnerException.Message, agEx.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, agEx.Message, agEx);
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }
        #endregion
    }
}
