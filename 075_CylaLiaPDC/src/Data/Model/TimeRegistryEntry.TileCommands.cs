/*
 * Provides the command handlers and the run and setup time-booking steps for a time registry
 * entry. The properties-style commands mark the shared loadingModel busy and show it, then start a
 * background task that calls OpenPropertiesWindow. That method builds the model off the UI thread,
 * shows the modal window through the dispatcher, and clears the busy flag. Starting or ending run
 * or setup time goes through ShowDateTimeAsync with a callback. Each callback truncates the time
 * to the minute, may replace it with the database server clock, closes the matching open line, and
 * clears FreezeRefresh on exit. Starting one kind of time also ends an open line of the other
 * kind.
 */
using CylaLia.PDC.Data;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using NLog;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;


namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Shows the operation binding window without blocking, with this entry as the source of
        /// its model.
        /// </summary>
        private void ExecOperationBind(object p)
        {
            UI.Forms.OperationBind operationBind = new UI.Forms.OperationBind();
            operationBind.DataContext = new OperationBindModel(this);
            operationBind.Show();

        }

        private void ExecOpenAttachments(object p)
        {
            UI.Forms.AttachmentsForm attachmentsForm = new UI.Forms.AttachmentsForm();
            attachmentsForm.DataContext = new AttachmentsModel(this);
            // ShowDialog blocks until the attachments window closes.
            attachmentsForm.ShowDialog();

        }

        private void ExecOperationProperties(object p)
        {
            try
            {
                // Marks the shared loadingModel busy and clears any earlier error before showing
                // it; OpenPropertiesWindow resets the flag once the window is up or has failed.
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);
                // The task runs on the thread pool so the loading dialog stays responsive while
                // the model is built; exceptions inside the task never reach this catch, so
                // OpenPropertiesWindow handles its own.
                var task = new Task(() =>
                {
                    OpenPropertiesWindow(ReportType.Operation);
                });
                task.Start();
            }
            catch (Exception ex)
            {

                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }
        }

        private void ExecOpenTooling(object p)
        {
            try
            {
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);
                var task = new Task(() =>
                {
                    // The resource type query runs inside the task, so its blocking database call
                    // stays off the UI thread; a tool resource gets the Properties report and
                    // anything else gets the Tooling report.
                    if (IsToolRsc())
                        OpenPropertiesWindow(ReportType.Properties);

                    else
                        OpenPropertiesWindow(ReportType.Tooling);
                });
                task.Start();
            }
            catch (Exception ex)
            {

                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }
        }

        private bool IsToolRsc()
        {
            try
            {
                // Reads this entry's order resource line by DocEntry and line number, blocking on
                // the result; both values are formatted straight into the SQL text.
                dynamic q_result = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(string.Format("SELECT \"U_Active\", \"U_RscCode\", \"U_OprCode\", \"U_RtgOprCode\", \"U_RscType\" FROM \"@CT_PF_MOR16\" WHERE \"DocEntry\" = {0} AND \"U_LineNum\" = {1}", this.MorDocEntry, this.ResourceLineNum)).Result;

                // An empty result, or any exception such as a failed query, counts as not a tool
                // resource.
                if (q_result.Count != 0)
                {
                    // Only the first row is checked, and a resource type of "T" marks a tool.
                    if (q_result.First.U_RscType.Value == "T")
                        return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ExecResourceProperties(object p)
        {
            try
            {
                // Same loading pattern as the operation properties command, with the Properties
                // report.
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);
                var task = new Task(() =>
                {
                    OpenPropertiesWindow(ReportType.Properties);
                });
                task.Start();
            }
            catch (Exception ex)
            {

                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }
        }

        private void ExecOpenIOProp(object p)
        {
            try
            {
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);
                var task = new Task(() =>
                {
                    // OpenPropertiesWindow uses the dedicated OperationIOWindow for this report
                    // type.
                    OpenPropertiesWindow(ReportType.InputOutput);
                });
                task.Start();
            }
            catch (Exception ex)
            {

                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }

        }

        private void ExecItemDetailsProperties(object p)
        {
            try
            {
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);
                var task = new Task(() =>
                {
                    OpenPropertiesWindow(ReportType.ItemDetails);
                });
                task.Start();
            }
            catch (Exception ex)
            {

                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }

        }
        /// <summary>
        /// Runs on a background task. The PropertiesModel is built here, off the UI thread.
        /// Creating and showing the window is marshalled to the dispatcher because WPF windows
        /// belong to the UI thread. Dispatcher.Invoke waits for its delegate, so this task stays
        /// blocked until the modal window closes.
        /// </summary>
        void OpenPropertiesWindow(ReportType type)
        {
            try
            {
                PropertiesModel propertiesModel = new PropertiesModel(type, this);


                Application.Current.Dispatcher.Invoke(() =>
                {
                    MetroWindow propertiesWindow = null;

                    // Only the InputOutput report has its own window type; every other report type
                    // uses the general PropertiesWindow.
                    if (type == ReportType.InputOutput)
                    {
                        propertiesWindow = new UI.Forms.OperationIOWindow();
                    }
                    else
                    {
                        propertiesWindow = new UI.Forms.PropertiesWindow();
                    }

                    propertiesWindow.DataContext = propertiesModel;
                    // ShowDialog does not return until the window closes, so clearing the flag
                    // afterwards would leave it set for the window's whole lifetime.
                    if (loadingModel != null && loadingModel.IsProcessing)
                        loadingModel.IsProcessing = false;
                    propertiesWindow.ShowDialog();

                });
            }
            catch (Exception ex)
            {
                // The error is recorded only while still busy, that is, when the failure came
                // before the window was shown; a later failure is only logged.
                if (loadingModel != null && loadingModel.IsProcessing)
                    loadingModel.ErrorMessage = ex.Message;
                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }
            finally
            {
                // Makes the busy flag end false on every path, including a failure before the
                // dispatcher call.
                if (loadingModel != null && loadingModel.IsProcessing)
                    loadingModel.IsProcessing = false;
            }

        }


        public bool CanReportTimeBooking
        {
            // True once initialized when run or setup time has been started or completed, or when
            // the entry has no lines yet.
            get { return IsInitialized && (RunRegister == RegisterMode.InProgress || RunRegister == RegisterMode.Compleated || SetupRegister == RegisterMode.InProgress || SetupRegister == RegisterMode.Compleated || Lines.Count == 0); }
        }
        internal void StartRun()
        {
            // The callback receives a success flag and a date; DateTime.MinValue is passed because
            // no line is open to supply a start.
            ShowDateTimeAsync(StartRunAfter, DateTime.MinValue);
        }

        /// <summary>
        /// async void because it serves as a callback; every exception is caught here, because none
        /// could reach a caller.
        /// </summary>
        private async void StartRunAfter(bool success, DateTime date)
        {
            try
            {
                // Runs before the success check, so the other-task query and its prompt happen
                // even when success is false; declining returns at once, and the finally block
                // still clears FreezeRefresh.
                if (!await CheckAlredyOtherPDCTasks())
                    return;

                // Drops seconds and fractions so lines are stored and compared at minute
                // precision: 10:15:42 becomes 10:15:00.
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                if (success)
                {
                    // With server sync on and the panel's date-time mode off, the server clock
                    // replaces the given date. Example: an existing line starting at 10:15 and a
                    // check time of 10:15 throw with hour 10 and minute 15, which the catch below
                    // logs.
                    DateTime checkDateTime = (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode()) ? GetServerDateTime() : date;
                    if (Lines.Any(l => (l.Start.Date == checkDateTime.Date && l.Start.Hour == checkDateTime.Hour && l.Start.Minute == checkDateTime.Minute)))
                        throw new Exception(string.Format(Translations.YouHaveAlreadyLine, checkDateTime.Hour, checkDateTime.Minute));

                    // Starting run time ends open setup time at the same moment; if no open "S"
                    // line exists, the dereference below throws and the general catch logs it.
                    if (SetupRegister == RegisterMode.InProgress)
                    {
                        SetupRegister = RegisterMode.Compleated;
                        var setup = Lines.FirstOrDefault(p => p.Compleated == false && p.Type == "S");

                        if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                            setup.End = GetServerDateTime();
                        else
                            setup.End = date;

                        setup.Compleated = true;
                        ActualInProgress = "";
                    }


                    DateTime actualDateTime;

                    // The time is read again instead of reusing checkDateTime, so with server sync
                    // a second server call is made and the duplicate check is repeated against
                    // that value.
                    if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                        actualDateTime = GetServerDateTime();
                    else
                        actualDateTime = date;

                    if (!Lines.Any(l => (l.Start.Date == actualDateTime.Date && l.Start.Hour == actualDateTime.Hour && l.Start.Minute == actualDateTime.Minute)))
                    {
                        TimeRegLine timeRegLine = new TimeRegLine();
                        timeRegLine.Type = "R";
                        timeRegLine.Start = actualDateTime;
                        timeRegLine.Compleated = false;
                        // Lines added with Compleated false are what EndRun and EndRunAfter later
                        // find by type.
                        Lines.Add(timeRegLine);
                        ActualInProgress = "RunTime";
                        RunRegister = RegisterMode.InProgress;
                    }
                    else
                    {
                        throw new Exception(string.Format(Translations.YouHaveAlreadyLine, actualDateTime.Hour, actualDateTime.Minute));
                    }

                    AfterStart(success);

                }
            }
            catch (AggregateException ex)
            {
                // Blocking .Result calls wrap failures in an AggregateException, so the inner
                // exception, which holds the useful message, is logged when present.
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
            }

            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                // Cleared on every exit, including the early return after a declined prompt.
                FreezeRefresh = false;
            }
        }

        public DateTime GetServerDateTime()
        {
            // Blocks on the server call; a reply not matching the exact pattern makes ParseExact
            // throw FormatException, which the callers catch and log.
            string lastUpdate = BaseModel.AppEngineClient.Commands.GetSystemDateTime().Result;
            DateTime currentTime = DateTime.ParseExact(lastUpdate, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Seconds are dropped as for given dates, so server times compare with line starts
            // minute by minute: 14:37:52 becomes 14:37:00.
            return new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, currentTime.Hour, currentTime.Minute, 0);
        }

        private void Execback(object p)
        {
            Parent.Visible = false;
        }

        internal void EndRun()
        {
            // Passes the open run line's start to the dialog, or MinValue when none is open; only
            // the end commands pass the trailing true.
            TimeRegLine line = Lines.FirstOrDefault(p => p.Type == "R" && p.Compleated == false);
            ShowDateTimeAsync(EndRunAfter, line == null ? DateTime.MinValue : line.Start, true);
        }

        /// <summary>
        /// Unlike the start callbacks, this callback is synchronous and makes no other-task check.
        /// </summary>
        private void EndRunAfter(bool success, DateTime date)
        {
            try
            {
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                if (success)
                {
                    // The register is marked complete before the open "R" line is looked up; only
                    // the first open run line is closed.
                    RunRegister = RegisterMode.Compleated;
                    var line = Lines.FirstOrDefault(p => p.Compleated == false && p.Type == "R");

                    if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                        line.End = GetServerDateTime();
                    else
                        line.End = date;

                    line.Compleated = true;

                    ActualInProgress = "";


                    AfterStart(success);
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                FreezeRefresh = false;
            }
        }

        internal void StartSetup()
        {
            ShowDateTimeAsync(StartSetupAfter, DateTime.MinValue);
        }

        /// <summary>
        /// Mirrors StartRunAfter for setup time: an open run line is closed at the same moment and
        /// a new open "S" line is added.
        /// </summary>
        private async void StartSetupAfter(bool success, DateTime date)
        {
            try
            {
                if (!await CheckAlredyOtherPDCTasks())
                    return;

                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                if (success)
                {
                    DateTime checkDateTime = (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode()) ? GetServerDateTime() : date;
                    if (Lines.Any(l => (l.Start.Date == checkDateTime.Date && l.Start.Hour == checkDateTime.Hour && l.Start.Minute == checkDateTime.Minute)))
                        throw new Exception(string.Format(Translations.YouHaveAlreadyLine, checkDateTime.Hour, checkDateTime.Minute));

                    if (RunRegister == RegisterMode.InProgress)
                    {
                        RunRegister = RegisterMode.Compleated;
                        var run = Lines.FirstOrDefault(p => p.Compleated == false && p.Type == "R");
                        if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                            run.End = GetServerDateTime();
                        else
                            run.End = date;
                        run.Compleated = true;
                        ActualInProgress = "";
                    }


                    DateTime actualDateTime;

                    if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                        actualDateTime = GetServerDateTime();
                    else
                        actualDateTime = date;

                    if (!Lines.Any(l => (l.Start.Date == actualDateTime.Date && l.Start.Hour == actualDateTime.Hour && l.Start.Minute == actualDateTime.Minute)))
                    {
                        TimeRegLine timeRegLine = new TimeRegLine();
                        timeRegLine.Type = "S";
                        timeRegLine.Start = actualDateTime;
                        timeRegLine.Compleated = false;
                        Lines.Add(timeRegLine);
                        ActualInProgress = "SetupTime";
                        SetupRegister = RegisterMode.InProgress;
                    }
                    else
                    {
                        throw new Exception(string.Format(Translations.YouHaveAlreadyLine, actualDateTime.Hour, actualDateTime.Minute));
                    }

                    AfterStart(success);

                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                FreezeRefresh = false;
            }
        }

        /// <summary>
        /// Returns true to go ahead. Looks for open headers (status 'O') on this resource whose
        /// lines have no end date; COALESCE makes a null end date match the same way an empty one
        /// does.
        /// </summary>
        private async Task<bool> CheckAlredyOtherPDCTasks()
        {
            // Single quotes in the resource code are doubled so the code stays one SQL string
            // literal, and a null code becomes an empty string.
            string sqlQuery = @"SELECT DISTINCT t1.* FROM ""@CT_PF_TRT1"" t1 INNER JOIN ""@CT_PF_OTRT"" t0 on t1.""Code"" = t0.""Code"" WHERE t0.""U_RscCode"" = '" + (ResourceCode ?? string.Empty).Replace("'", "''") + "' AND t0.\"U_Status\" = 'O' AND COALESCE(t1.\"U_EndDate\",'') = ''";
            // Despite the async signature, the query blocks the calling thread on .Result; only
            // the dialog is awaited.
            dynamic queryResult = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(sqlQuery).Result;
            bool anyOtherTask = false;

            foreach (var x in queryResult)
            {
                // Rows with this entry's own code don't count. Example: rows coded A, A and B
                // while this entry is A set the flag because of B.
                if (x.Code.Value != code)
                {
                    anyOtherTask = true;
                }
            }
            if (anyOtherTask)
            {
                // The user's yes or no becomes the result, so no stops the calling start callback.
                return await MainWindow.GlobalWindow.ShowMessageYesNoDialog(string.Empty, CylaLia.PDC.UI.Resources.Translations.Translations.AnotherTaskOnThisRsc);

            }
            // With no rows, or only this entry's rows, no prompt is shown.
            return true;
        }

        internal void EndSetup()
        {
            // Same as EndRun, for the open setup line.
            TimeRegLine line = Lines.FirstOrDefault(p => p.Type == "S" && p.Compleated == false);
            ShowDateTimeAsync(EndSetupAfter, line == null ? DateTime.MinValue : line.Start, true);
        }

        private void EndSetupAfter(bool success, DateTime date)
        {
            try
            {
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                if (success)
                {
                    // As in EndRunAfter, the register is completed first and then only the first
                    // open "S" line is closed.
                    SetupRegister = RegisterMode.Compleated;
                    var line = Lines.FirstOrDefault(p => p.Compleated == false && p.Type == "S");

                    if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                        line.End = GetServerDateTime();
                    else
                        line.End = date;

                    line.Compleated = true;

                    ActualInProgress = "";

                    AfterStart(success);
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                FreezeRefresh = false;
            }

        }
    }
}
