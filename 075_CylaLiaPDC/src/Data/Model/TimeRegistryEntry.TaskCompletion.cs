/*
 * Drives how a time-registry tile finishes: stopping its timers, confirming quantities, closing
 * its status and opening linked reports. Completing starts on a worker thread via ExecCompleate,
 * and StopProgress then picks one path. An empty task opens a dialog for choosing an alternate
 * resource. A setup or run mode set to register-and-complete opens a confirmation before ExecStart
 * restarts it. Anything else goes straight to a quantity-confirmation panel. That panel's QtyMode
 * later decides which worker ExecAdd runs, while CalculateTimes totals the setup, run and down
 * lines under the shared _lock.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// One logger shared by every instance; each catch block below writes to it.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Marks the server-side time entry as closed: it reads the entry by code, sets U_Status to
        /// "C" and writes it back, blocking on both calls through .Result. An empty or null code
        /// makes no call at all.
        /// </summary>
        private void ChangeTileStatusToClose()
        {
            if (String.IsNullOrEmpty(code))
                return;

            var timeTempRegEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result;

            // A missing entry is skipped, so nothing is updated.
            if (timeTempRegEntry != null)
            {
                timeTempRegEntry.U_Status = "C";
                _ = BaseModel.AppEngineClient.Commands.UpdateTimeTempEntry(code, timeTempRegEntry).Result;
            }
        }
        public bool IsAnotherPersonWokrsInTask()
        {
            // Single quotes are doubled so the codes can sit inside the quoted SQL literals below;
            // a null code stays null.
            string resourceCode = ResourceCode?.Replace("'", "''");
            string operationCode = OperationCode?.Replace("'", "''");

            // Lists rows for the same manufacturing order, resource and operation whose status is
            // still open ('O'). Entries closed through ChangeTileStatusToClose carry "C", so they
            // drop out of this count.
            dynamic result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""Code"" FROM ""@CT_PF_OTRT"" WHERE ""U_BaseEntry"" = {MorDocEntry} AND ""U_RscCode"" = '{resourceCode}' AND ""U_OprCode"" = '{operationCode}' AND ""U_Status"" = 'O'").Result;

            // One open row gives false; two or more give true.
            if (result.Count > 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Opens the bill-of-materials report in two lookups: first the BOM code stored on the
        /// manufacturing order row keyed by MorDocEntry, then that BOM's DocEntry, which is passed
        /// to the report opener.
        /// </summary>
        private void ExecOpenBOMReport(object param)
        {
            try
            {
                // If this query returns no row, the member access on the empty result throws. The
                // catch below logs it and no report opens.
                string documentNumber = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT
                                                                                                ""U_BOMCode""
                                                                                            FROM
                                                                                                ""@CT_PF_OMOR""
                                                                                            WHERE
                                                                                                ""DocEntry""={MorDocEntry}").Result.First.U_BOMCode.Value;

                // The BOM code is escaped the same way as in IsAnotherPersonWokrsInTask before it
                // goes into the N'' literal.
                string escapedNumber = documentNumber?.Replace("'", "''");

                string docEntry = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT
                                                                                                ""DocEntry""
                                                                                          FROM
                                                                                                ""@CT_PF_OBOM""
                                                                                          WHERE
                                                                                                ""Code""=N'{escapedNumber}'").Result.First.DocEntry.Value;

                BlobManager.OpenDocumentReport("CT_PF_OBOMCode", docEntry);
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception exc)
            {
                logger.Log(NLog.LogLevel.Error, exc.Message, exc);
            }
        }

        /// <summary>
        /// Opens the manufacturing-order report for MorDocEntry.
        /// </summary>
        private void ExecOpenMORReport(object param)
        {
            try
            {
                BlobManager.OpenReportDelegate tmpDelegate = BlobManager.OpenDocumentReport;

                // BeginInvoke only queues the call on the main window's dispatcher, so the report
                // opens later on the UI thread, after this method has returned.
                MainWindow.GlobalWindow.Dispatcher.BeginInvoke(tmpDelegate, new object[] { "CT_PF_ManufacOrd", MorDocEntry.ToString() });
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception exc)
            {
                logger.Log(NLog.LogLevel.Error, exc.Message, exc);
            }
        }

        private void ExecAdd(object parameter)
        {
            try
            {
                // The Adding flag stops a second add from starting while one is already in
                // progress.
                if (Adding)
                    return;

                // The flag is set before the task starts, so a repeated command arriving during
                // the run returns at the check above.
                Adding = true;

                // The add runs on a worker thread while the progress view is shown on the calling
                // thread: a quantity-only panel registers its quantities, otherwise the completed task is booked.
                Task t = new Task(QtyComplateModel.QtyMode == QtyConfirmModel.Mode.QtyOnly ? (Action)ProcessQtyRegistration : ProcessAddDocuments);
                t.Start();

                // This runs right after Start, so the progress view appears while the worker is
                // still running.
                MainWindow.GlobalWindow.ShowProgress(this);
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception exc)
            {
                logger.Log(NLog.LogLevel.Error, exc.Message, exc);
            }
        }

        /// <summary>
        /// Recomputes the actual setup, run and down times from Lines under _lock. Each group adds
        /// the stored Duration of completed lines and the time elapsed since Start for open ones.
        /// Example: a completed 10-minute setup line plus an open one started 5 minutes ago gives
        /// SetupActual of 15 minutes.
        /// </summary>
        internal void CalculateTimes()
        {
            lock (_lock)
            {
                {
                    var l = this.Lines.Where(p => p.Type == "S");
                    var sum = TimeSpan.Zero;

                    foreach (var item in l)
                    {
                        if (item.Compleated)
                        {
                            sum += item.Duration;
                        }
                        else
                        {
                            sum += DateTime.Now.Subtract(item.Start);
                        }
                    }

                    this.SetupActual = sum;
                    // The earliest start is taken only when some time was counted, which avoids
                    // calling Min on an empty group.
                    if (sum > TimeSpan.Zero)
                    {
                        this.SetupOriginalStartTime = l.Min(p => p.Start);
                    }
                }

                {
                    var l = this.Lines.Where(p => p.Type == "R");
                    var sum = TimeSpan.Zero;

                    foreach (var item in l)
                    {
                        if (item.Compleated)
                        {
                            sum += item.Duration;
                        }
                        else
                        {
                            sum += DateTime.Now.Subtract(item.Start);
                        }
                    }

                    this.RunActual = sum;
                    if (sum > TimeSpan.Zero)
                    {
                        this.RunOriginalStartTime = l.Min(p => p.Start);
                    }
                }

                {
                    var l = this.Lines.Where(p => p.Type == "D");
                    var sum = TimeSpan.Zero;

                    foreach (var item in l)
                    {
                        if (item.Compleated)
                        {
                            sum += item.Duration;
                        }
                        else
                        {
                            sum += DateTime.Now.Subtract(item.Start);
                        }
                    }

                    // Down time is counted only in register-and-complete mode; in any other mode
                    // it is reported as zero, although the sum is still computed.
                    if (this.DownRegister == RegisterMode.RegisterAndCompleate)
                    {
                        this.DownActual = sum;
                    }
                    else
                    {
                        this.DownActual = TimeSpan.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses what happens when the task is stopped; only the first matching case runs. Setup
        /// is checked before run, and each case returns after showing its dialog.
        /// </summary>
        private void StopProgress()
        {
            try
            {
                if (Lines.Count == 0)
                {
                    // Dispatcher.Invoke waits for the UI thread, because this method is reached
                    // from the Task.Run in ExecCompleate.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // The dialog's callback receives the selected alternate resource as a
                        // tuple and passes it on to AfterCloseEmptyTask.
                        MainWindow.GlobalWindow.ShowCloseEmptyTaskWindow(UI.Resources.Translations.Translations.StopEmptyTaskMessage, "Empty task", new Action<Tuple<string, string, int>>(par =>
                        {
                            this.AfterCloseEmptyTask(par);
                        }), this);
                    });
                    return;
                }

                if (SetupRegister == RegisterMode.RegisterAndCompleate)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        MainWindow.GlobalWindow.ShowMessageDialog(UI.Resources.Translations.Translations.StopSetupMessage, "", new Action(() =>
                        {
                            AfterStopProgress();
                        }));
                    });
                    return;
                }

                if (RunRegister == RegisterMode.RegisterAndCompleate)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        MainWindow.GlobalWindow.ShowMessageDialog(UI.Resources.Translations.Translations.StopRunMessage, "", new Action(() =>
                        {
                            AfterStopProgress();
                        }));
                    });

                    return;
                }

                // With no timer to confirm, control goes straight to the normal quantity panel.
                ExecCompleateAfter();
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception exc)
            {
                logger.Log(NLog.LogLevel.Error, exc.Message, exc);
            }
        }

        private void AfterCloseEmptyTask(Tuple<string, string, int> selectedAltResource)
        {
            // Hands this entry and the chosen alternate resource to the grandparent's
            // AdddedToSystem.
            Parent.Parent.AdddedToSystem(this, selectedAltResource);
        }

        /// <summary>
        /// Runs after the stop confirmation. The two checks are independent, so when both setup and
        /// run are in register-and-complete mode, ExecStart is called for setup first and then for
        /// run.
        /// </summary>
        private void AfterStopProgress()
        {
            try
            {
                if (SetupRegister == RegisterMode.RegisterAndCompleate)
                {
                    // Selected and confirmFlag are set before each ExecStart call, for the mode
                    // being started.
                    Selected = "SetupTime";
                    confirmFlag = true;
                    ExecStart("SetupTime");
                }

                if (RunRegister == RegisterMode.RegisterAndCompleate)
                {
                    Selected = "RunTime";
                    confirmFlag = true;
                    ExecStart("RunTime");
                }
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception exc)
            {
                logger.Log(NLog.LogLevel.Error, exc.Message, exc);
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it. Its work runs on the thread pool, and
        /// StopProgress already logs its own exceptions.
        /// </summary>
        public async void ExecCompleate(object param)
        {
            await Task.Run(() =>
            {
                // The parent's selected entry is set before stopping, while the dialogs are still
                // to come.
                Parent.SelecterTimeEntry = this;
                StopProgress();
            });
        }

        /// <summary>
        /// Opens the quantity-only panel with the existing Quantities, hiding the confirm control.
        /// </summary>
        private void ExecQtyRegister(object par)
        {
            // This spins without yielding until IsInitialized becomes true, blocking the calling
            // thread until then.
            do
            {
            }
            while (!IsInitialized);

            QtyConfirmModel model = this.QtyComplateModel = new QtyConfirmModel(this, this.Quantities);
            // QtyOnly makes a later ExecAdd run ProcessQtyRegistration instead of
            // ProcessAddDocuments.
            model.QtyMode = QtyConfirmModel.Mode.QtyOnly;
            model.Visible = true;
            this.ConfirmVisible = false;
            model.PlannedQty = this.PlannedQty;
            this.QtyComplateModel = model;
            model.OnShowPanel();
        }

        /// <summary>
        /// Opens the normal completion panel without pre-filled quantities and shows the confirm
        /// control. A later ExecAdd then books the task through ProcessAddDocuments.
        /// </summary>
        private void ExecCompleateAfter()
        {
            QtyConfirmModel model = this.QtyComplateModel = new QtyConfirmModel(this);
            model.QtyMode = QtyConfirmModel.Mode.Normal;
            model.Visible = true;
            this.ConfirmVisible = true;
            model.PlannedQty = this.PlannedQty;
            this.QtyComplateModel = model;
            model.OnShowPanel();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given property name.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so an unsubscribe from another thread
            // between the null check and the call cannot make the call hit null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
