namespace CylaLia.PDC.Data.Model
{
    using System;
    using System.ComponentModel;
    using CylaLia.PDC.Data.Base;
    using CylaLia.PDC.UI.Forms;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Forms;
    using MahApps.Metro.Controls;

    /// <summary>
    /// Data model for Resource Time Registration.
    /// </summary>
    public partial class TimeRegistryEntry : System.ComponentModel.INotifyPropertyChanged
    {
        #region Operation Bind

        private void ExecOperationBind(object p)
        {
            // Shown modeless, unlike the attachments and properties windows, which are modal.
            MahApps.Metro.Controls.MetroWindow frm = new OperationBind { DataContext = new OperationBindModel(this) };
            frm.Show();
        }
        #endregion Operation Bind

        #region Attachments

        private void ExecOpenAttachments(object p)
        {
            MahApps.Metro.Controls.MetroWindow frm = new AttachmentsForm { DataContext = new AttachmentsModel(this) };
            frm.ShowDialog();
        }
        #endregion Attachments

        #region Properties

        private void ExecOperationProperties(object p)
        {
            try
            {
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);

                // The model is built off the UI thread while the loading dialog shows. Exceptions
                // inside the task are handled by OpenPropertiesWindow, not by this catch, which
                // only covers the setup before Start.
                Task tsk = new Task(() =>
                {
                    OpenPropertiesWindow(ReportType.Operation);
                });
                tsk.Start();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Fatal, ex.Message, ex);
            }
        }

        private void ExecOpenTooling(object p)
        {
            try
            {
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);

                Task tsk = new Task(() =>
                {
                    // Tool resources open the properties report, and all other resources open the
                    // tooling report.
                    if (IsToolRsc())
                        OpenPropertiesWindow(ReportType.Properties);
                    else
                        OpenPropertiesWindow(ReportType.Tooling);
                });
                tsk.Start();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Fatal, ex.Message, ex);
            }
        }

        /// <summary>
        /// True only when the first resource row of the order, at this line number, has type "T".
        /// No rows, or any query error, returns false.
        /// </summary>
        private bool IsToolRsc()
        {
            try
            {
                dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format(@"SELECT ""U_Active"", ""U_RscCode"", ""U_OprCode"", ""U_RtgOprCode"", ""U_RscType"" FROM ""@CT_PF_MOR16"" WHERE ""DocEntry"" = {0} AND ""U_LineNum"" = {1}", MorDocEntry, ResourceLineNum)).Result;
                if (rows.Count == 0)
                    return false;
                return rows.First.U_RscType.Value == "T";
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
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);

                Task tsk = new Task(() =>
                {
                    OpenPropertiesWindow(ReportType.Properties);
                });
                tsk.Start();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Fatal, ex.Message, ex);
            }
        }

        private void ExecOpenIOProp(object p)
        {
            try
            {
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);

                Task tsk = new Task(() =>
                {
                    OpenPropertiesWindow(ReportType.InputOutput);
                });
                tsk.Start();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Fatal, ex.Message, ex);
            }
        }

        #endregion Properties


        #region ItemDetails

        private void ExecItemDetailsProperties(object p)
        {
            try
            {
                loadingModel.IsProcessing = true;
                loadingModel.ErrorMessage = string.Empty;
                MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);

                Task tsk = new Task(() =>
                {
                    OpenPropertiesWindow(ReportType.ItemDetails);
                });
                tsk.Start();
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Fatal, ex.Message, ex);
            }
        }
        #endregion ItemDetails


        /// <summary>
        /// Builds the PropertiesModel on the calling background task, then creates and shows the
        /// window on the UI dispatcher. The loading dialog's IsProcessing is cleared just before
        /// ShowDialog, so it does not sit over the modal window. Because Dispatcher.Invoke waits,
        /// the background task stays blocked until the dialog closes. On failure the message goes
        /// to the loading dialog while it is still processing.
        /// </summary>
        private void OpenPropertiesWindow(ReportType type)
        {
            PropertiesModel model = null;
            try
            {
                model = new PropertiesModel(type, this);
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    MahApps.Metro.Controls.MetroWindow frm = null;
                    if (type == ReportType.InputOutput)
                    {
                        // Input/output uses its own window; every other report type shares
                        // PropertiesWindow.
                        frm = new OperationIOWindow();
                    }
                    else
                    {
                        frm = new PropertiesWindow();
                    }
                    frm.DataContext = model;
                    if (loadingModel != null && loadingModel.IsProcessing)
                        loadingModel.IsProcessing = false;
                    frm.ShowDialog();
                }));
            }
            catch (Exception ex)
            {
                if (loadingModel != null && loadingModel.IsProcessing)
                    loadingModel.ErrorMessage = ex.Message;
                logger.Log(NLog.LogLevel.Fatal, ex.Message, ex);
            }
            finally
            {
                if (loadingModel != null && loadingModel.IsProcessing)
                    loadingModel.IsProcessing = false;
            }
        }

        /// <summary>
        /// Time booking can be reported once the entry is initialized and either setup or run is in
        /// progress or completed, or while there are no lines at all.
        /// </summary>
        public bool CanReportTimeBooking
        {
            get
            {
                return (this.IsInitialized && (this.RunRegister == Data.Model.RegisterMode.InProgress || 
                    this.RunRegister == Data.Model.RegisterMode.Compleated || 
                    this.SetupRegister == Data.Model.RegisterMode.InProgress || 
                    this.SetupRegister == RegisterMode.Compleated || 
                    this.Lines.Count == 0));
            }
        }

        internal void StartRun()
        {
            this.ShowDateTimeAsync(this.StartRunAfter, DateTime.MinValue);
        }

        /// <summary>
        /// async void because it is handed to ShowDateTimeAsync as a callback. Exceptions are
        /// caught here, since nothing awaits this method.
        /// </summary>
        private async void StartRunAfter(bool success, DateTime date)
        {
            try
            {
                // The open-task check comes first, so declining the prompt leaves the running
                // setup line untouched and adds no run line.
                if (!await this.CheckAlredyOtherPDCTasks())
                {
                    return;
                }
                // Seconds are dropped so times compare and store at minute precision, e.g.
                // 10:42:37 becomes 10:42:00.
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                if (success)
                {
                    // Starting run closes an open setup line first, so at most one line of this
                    // entry is in progress. The setup line gets the same end time that the new run
                    // line gets as its start.
                    if (SetupRegister == RegisterMode.InProgress)
                    {
                        this.SetupRegister = Data.Model.RegisterMode.Compleated;
                        var lastRun = this.Lines.FirstOrDefault(p => p.Compleated == false && p.Type == "S");
                        // When the time is synchronized from the database server and manual
                        // date/time entry is off, the server clock wins over the date the user
                        // picked.
                        if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                            lastRun.End = this.GetServerDateTime();
                        else
                            lastRun.End = date;
                        lastRun.Compleated = true;
                        this.ActualInProgress = "";
                    }

                    DateTime currDateTime;

                    if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                        currDateTime = this.GetServerDateTime();
                    else
                        currDateTime = date;
                    // Two lines may not start in the same minute on the same day. A second start
                    // at, say, 10:42 throws, and the catch below logs it, so no line is added and
                    // AfterStart is not called.
                    if (!Lines.Any(l => l.Start.Date == currDateTime.Date && l.Start.Hour == currDateTime.Hour && l.Start.Minute == currDateTime.Minute))
                    {
                        CylaLia.PDC.Data.Model.TimeRegLine line = new Model.TimeRegLine();
                        line.Type = "R";
                        line.Start = currDateTime;
                        line.Compleated = false;
                        this.Lines.Add(line);
                        this.ActualInProgress = "RunTime";
                        this.RunRegister = Data.Model.RegisterMode.InProgress;
                    }
                    else
                        throw new Exception(string.Format(UI.Resources.Translations.Translations.YouHaveAlreadyLine, currDateTime.Hour, currDateTime.Minute));

                    // AfterStart runs only when a new line was actually added; a failed duplicate
                    // check skips it by throwing.
                    this.AfterStart(success);

                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                // FreezeRefresh is cleared on every path, including an early return after the user
                // declines and any thrown error.
                this.FreezeRefresh = false;
            }
        }

        /// <summary>
        /// Parses the server time string exactly as "yyyy-MM-dd HH:mm:ss" with the invariant
        /// culture, then drops the seconds to match the minute precision of the lines. The .Result
        /// call blocks the calling thread until the server answers.
        /// </summary>
        public DateTime GetServerDateTime()
        {
            string serverTime = BaseModel.AppEngineClient.Commands.GetSystemDateTime().Result;
            DateTime validDateFormat = DateTime.ParseExact(serverTime, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            return new DateTime(validDateFormat.Year, validDateFormat.Month, validDateFormat.Day, validDateFormat.Hour, validDateFormat.Minute, 0);
        }

        private void Execback(object p)
        {
            this.Parent.Visible = false;
        }

        internal void EndRun()
        {
            var lastRun = this.Lines.FirstOrDefault(p => p.Type == "R" && !p.Compleated);
            // The picker gets the start of the open run line, or DateTime.MinValue when none is
            // open.
            this.ShowDateTimeAsync(this.EndRunAfter, lastRun == null ? DateTime.MinValue : lastRun.Start, true);

        }



        /// <summary>
        /// Closes the first open run line. If no run line is open, lastRun is null and the
        /// resulting NullReferenceException is only logged, yet RunRegister has already been set to
        /// Compleated by then.
        /// </summary>
        private void EndRunAfter(bool success, DateTime date)
        {
            try
            {
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                if (success)
                {
                    this.RunRegister = Data.Model.RegisterMode.Compleated;
                    var lastRun = this.Lines.FirstOrDefault(p => p.Compleated == false && p.Type == "R");
                    if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                        lastRun.End = this.GetServerDateTime();
                    else
                        lastRun.End = date;
                    lastRun.Compleated = true;
                    this.ActualInProgress = "";
                    this.AfterStart(success);
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                this.FreezeRefresh = false;
            }

        }



        internal void StartSetup()
        {
            this.ShowDateTimeAsync(this.StartSetupAfter, DateTime.MinValue);
        }

        /// <summary>
        /// Mirror of StartRunAfter with the roles swapped: an open run line is closed first, and a
        /// new "S" line then starts.
        /// </summary>
        private async void StartSetupAfter(bool success, DateTime date)
        {
            try
            {
                if (!await this.CheckAlredyOtherPDCTasks())
                {
                    return;
                }
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                if (success)
                {
                    if (this.RunRegister == RegisterMode.InProgress)
                    {
                        this.RunRegister = Data.Model.RegisterMode.Compleated;
                        var lastRun = this.Lines.FirstOrDefault(p => p.Compleated == false && p.Type == "R");
                        if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                            lastRun.End = this.GetServerDateTime();
                        else
                            lastRun.End = date;
                        lastRun.Compleated = true;
                        this.ActualInProgress = "";
                    }

                    DateTime currDateTime;

                    if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                        currDateTime = this.GetServerDateTime();
                    else
                        currDateTime = date;
                    if (!Lines.Any(l => l.Start.Date == currDateTime.Date && l.Start.Hour == currDateTime.Hour && l.Start.Minute == currDateTime.Minute))
                    {
                        CylaLia.PDC.Data.Model.TimeRegLine line = new Model.TimeRegLine();
                        line.Type = "S";
                        line.Start = currDateTime;
                        line.Compleated = false;
                        this.Lines.Add(line);
                        this.ActualInProgress = "SetupTime";
                        this.SetupRegister = Data.Model.RegisterMode.InProgress;
                    }
                    else
                        throw new Exception(string.Format(UI.Resources.Translations.Translations.YouHaveAlreadyLine, currDateTime.Hour, currDateTime.Minute));
                    this.AfterStart(success);
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                this.FreezeRefresh = false;
            }

        }

        /// <summary>
        /// Asks before starting setup or run when the resource already has time lines open under
        /// another entry. The query keeps only lines of open ("O") headers for this resource whose
        /// end date is null or empty, and any row whose Code differs from this entry's code
        /// triggers a yes/no prompt. With no such rows, or only rows of this entry, it returns true
        /// without asking. Single quotes in the resource code are doubled so the code can sit
        /// inside the SQL literal.
        /// </summary>
        private async Task<bool> CheckAlredyOtherPDCTasks()
        {
            string safeResourceCode = (this.ResourceCode ?? string.Empty).Replace("'", "''");
            string sqlQuery = @"SELECT DISTINCT t1.* FROM ""@CT_PF_TRT1"" t1 INNER JOIN ""@CT_PF_OTRT"" t0 on t1.""Code"" = t0.""Code"" WHERE t0.""U_RscCode"" = '" + safeResourceCode + "' " +
                                                    @"AND t0.""U_Status"" = 'O' " +
                                                    @"AND COALESCE(t1.""U_EndDate"",'') = ''";

            dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(sqlQuery).Result;

            bool answere = false;

            foreach (var row in rows)
            {
                if (row.Code.Value != code) 
                    answere = true;
            }

            return !answere || await MainWindow.GlobalWindow.ShowMessageYesNoDialog(string.Empty, UI.Resources.Translations.Translations.AnotherTaskOnThisRsc);
        }

        internal void EndSetup()
        {
            var lastRun = this.Lines.FirstOrDefault(p => p.Type == "S" && !p.Compleated);
            this.ShowDateTimeAsync(this.EndSetupAfter, lastRun == null ? DateTime.MinValue : lastRun.Start, true);
        }

        /// <summary>
        /// Mirror of EndRunAfter for the first open setup ("S") line.
        /// </summary>
        private void EndSetupAfter(bool success, DateTime date)
        {
            try
            {
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                if (success)
                {
                    this.SetupRegister = Data.Model.RegisterMode.Compleated;
                    var lastRun = this.Lines.FirstOrDefault(p => p.Compleated == false && p.Type == "S");
                    if (Parent.isSynchronizedDateTimeFromDBServer && !EmployeePanelModel.GetEnableDateTimeMode())
                        lastRun.End = this.GetServerDateTime();
                    else
                        lastRun.End = date;
                    lastRun.Compleated = true;
                    this.ActualInProgress = "";
                    this.AfterStart(success);
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                this.FreezeRefresh = false;
            }
        }
    }
}
