using CylaLia.PDC.Data.Base;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using System;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using TimeTempRegEntry = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegEntry;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        private void ChangeTileStatusToClose()
        {
            // Without a code there is no stored entry to close, so nothing happens.
            if (!string.IsNullOrEmpty(code))
            {
                TimeTempRegEntry temp = BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result;

                if (temp != null)
                {
                    // "C" marks the stored entry as closed. If the entry is not found, no update
                    // is sent.
                    temp.U_Status = "C";
                    var request = BaseModel.AppEngineClient.Commands.UpdateTimeTempEntry(code, temp);
                    var result = request.Result;
                }
            }
        }

        public bool IsAnotherPersonWokrsInTask()
        {
            // Quotes in the codes are doubled so the values stay inside the SQL string literals,
            // and null codes become empty strings. MorDocEntry is inserted unquoted as a number.
            var countIfAnotherPersonWorksInTask =
            BaseModel.AppEngineClient.Commands.GetQueryResult<object>
            (
                string.Format(@"SELECT ""Code"" FROM ""@CT_PF_OTRT"" WHERE ""U_BaseEntry"" = {0} AND ""U_RscCode"" = '{1}' AND ""U_OprCode"" = '{2}' AND ""U_Status"" = 'O'"
                            , MorDocEntry
                            , (ResourceCode ?? string.Empty).Replace("'", "''")
                            , (OperationCode ?? string.Empty).Replace("'", "''"))
            ).Result;

            // Two or more open rows for this order, resource and operation count as shared. A
            // single open row, or none, returns false.
            if (countIfAnotherPersonWorksInTask.Count > 1)
            {
                return true;
            }
            return false;
        }

        private void ExecOpenBOMReport(object param)
        {
            try
            {
                var Code = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(
                    string.Format(@"SELECT
                                                                                                ""U_BOMCode""
                                                                                            FROM
                                                                                                ""@CT_PF_OMOR""
                                                                                            WHERE
                                                                                                ""DocEntry""={0}"
                        , MorDocEntry)
                    ).Result;
                // Only the first row is used. An empty result throws here, and the exception is
                // caught and logged below.
                string ManufacturingModelCode = Code.First.U_BOMCode.Value;

                var DocEntryQueryResult = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(@"SELECT
                                                                                                ""DocEntry""
                                                                                          FROM
                                                                                                ""@CT_PF_OBOM""
                                                                                          WHERE
                                                                                                ""Code""=N'" + (ManufacturingModelCode ?? string.Empty).Replace("'", "''") + @"'"
                ).Result;
                // The OBOM DocEntry, not the BOM code, is the key passed to the report.
                string DocEntry = DocEntryQueryResult.First.DocEntry.Value;

                BlobManager.OpenDocumentReport("CT_PF_OBOMCode", DocEntry);
            }
            catch (AggregateException exc)
            {
                // Failures from .Result arrive wrapped in AggregateException, so the inner
                // exception is logged when there is one.
                if (exc.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, exc.InnerException.Message, exc.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, exc.Message, exc);
                }
            }
            catch (Exception e)
            {
                logger.Log(NLog.LogLevel.Error, e.Message, e);
            }
        }

        private void ExecOpenMORReport(object param)
        {
            try
            {
                BlobManager.OpenReportDelegate dlg = new BlobManager.OpenReportDelegate(BlobManager.OpenDocumentReport);
                // BeginInvoke only queues the report on the UI thread. An exception thrown while
                // opening it is raised on the dispatcher and does not reach the catch blocks here.
                MainWindow.GlobalWindow.Dispatcher.BeginInvoke(dlg, "CT_PF_ManufacOrd", MorDocEntry.ToString());
            }
            catch (AggregateException exc)
            {
                if (exc.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, exc.InnerException.Message, exc.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, exc.Message, exc);
                }
            }
            catch (Exception e)
            {
                logger.Log(NLog.LogLevel.Error, e.Message, e);
            }
        }

        private void ExecAdd(object parameter)
        {
            try
            {
                // This guard stops a second click from starting a parallel add while one is in
                // progress.
                if (Adding)
                {
                    return;
                }
                else
                {
                    Adding = true;
                    // The documents are added on a background task while the progress overlay is
                    // shown on the UI thread.
                    System.Threading.Tasks.Task tsk = new System.Threading.Tasks.Task(ProcessAddDocuments);
                    tsk.Start();
                    MainWindow.GlobalWindow.ShowProgress(this);
                }
            }
            catch (AggregateException exc)
            {
                if (exc.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, exc.InnerException.Message, exc.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, exc.Message, exc);
                }
            }
            catch (Exception e)
            {
                logger.Log(NLog.LogLevel.Error, e.Message, e);
            }
        }

        internal void CalculateTimes()
        {
            // Lines is read under _lock, so the totals are computed from a stable set of lines.
            lock (_lock)
            {
                var setups = Lines.Where(p => p.Type == "S");
                TimeSpan tmp = new TimeSpan();
                foreach (TimeRegLine sr in setups)
                {
                    if (sr.Compleated)
                    {
                        tmp += sr.Duration;
                    }
                    else
                    {
                        // An unfinished line counts up to the current moment, so repeated calls
                        // give growing totals while a timer runs. For example, completed setups of
                        // 10 and 15 minutes plus one running for 5 give 30 minutes.
                        tmp += (DateTime.Now - sr.Start);
                    }
                }
                SetupActual = tmp;
                // The original start is only updated when some time has been recorded. With no
                // setup lines the total stays zero and the previous start value is kept.
                if (tmp > new TimeSpan())
                {
                    SetupOriginalStartTime = setups.Min(p => p.Start);
                }

                var runs = Lines.Where(p => p.Type == "R");
                tmp = new TimeSpan();
                foreach (TimeRegLine sr in runs)
                {
                    if (sr.Compleated)
                    {
                        tmp += sr.Duration;
                    }
                    else
                    {
                        tmp += (DateTime.Now - sr.Start);
                    }
                }
                RunActual = tmp;
                if (tmp > new TimeSpan())
                {
                    RunOriginalStartTime = runs.Min(p => p.Start);
                }

                var downs = Lines.Where(p => p.Type == "D");
                TimeSpan downTmp = new TimeSpan();
                foreach (TimeRegLine sr in downs)
                {
                    if (sr.Compleated)
                    {
                        downTmp += sr.Duration;
                    }
                    else
                    {
                        downTmp += (DateTime.Now - sr.Start);
                    }
                }

                // Downtime is shown only while the down register is started. Otherwise it reads
                // zero even if down lines exist.
                if (DownRegister == RegisterMode.Start)
                {
                    DownActual = downTmp;
                }
                else
                {
                    DownActual = new TimeSpan();
                }
            }
        }

        private void StopProgress()
        {
            try
            {
                // The order of checks matters. An empty task is offered for closing first, then a
                // running setup, then a running run. Only one dialog is shown per call, and
                // completion goes ahead only when nothing is running.
                if (Lines.Count == 0)
                {
                    // StopProgress runs on a pool thread via ExecCompleate, so the window has to
                    // be called through the UI dispatcher.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // The callback receives the alternative resource chosen in the dialog and
                        // hands it to AfterCloseEmptyTask.
                        MainWindow.GlobalWindow.ShowCloseEmptyTaskWindow(CylaLia.PDC.UI.Resources.Translations.Translations.StopEmptyTaskMessage, "Empty task",
                            new Action<Tuple<string, string, int>>(
                            (Tuple<string, string, int> par) => { AfterCloseEmptyTask(par); })
                            , this);
                    }
                    ));
                }
                else if (SetupRegister == RegisterMode.Start)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.GlobalWindow.ShowMessageDialog(CylaLia.PDC.UI.Resources.Translations.Translations.StopSetupMessage, "",
                            new Action(() => { AfterStopProgress(); })
                            );
                    }
                    ));
                }
                else if (RunRegister == RegisterMode.Start)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.GlobalWindow.ShowMessageDialog(CylaLia.PDC.UI.Resources.Translations.Translations.StopRunMessage, "",
                            new Action(() => { AfterStopProgress(); })
                            );
                    }
                    ));
                }
                else
                {
                    this.ExecCompleateAfter();
                }
            }
            catch (AggregateException exc)
            {
                if (exc.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, exc.InnerException.Message, exc.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, exc.Message, exc);
                }
            }
            catch (Exception e)
            {
                logger.Log(NLog.LogLevel.Error, e.Message, e);
            }
        }

        private void AfterCloseEmptyTask(Tuple<string, string, int> selectedAltResource)
        {
            Parent.Parent.AdddedToSystem(this, selectedAltResource);
        }

        private void AfterStopProgress()
        {
            try
            {
                // Both modes are checked independently, so if setup and run are both started, each
                // gets its own ExecStart call with confirmFlag set.
                if (SetupRegister == RegisterMode.Start)
                {
                    Selected = "SetupTime";
                    confirmFlag = true;
                    ExecStart("SetupTime");
                }
                if (RunRegister == RegisterMode.Start)
                {
                    Selected = "RunTime";
                    confirmFlag = true;
                    ExecStart("RunTime");
                }
            }
            catch (AggregateException exc)
            {
                if (exc.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, exc.InnerException.Message, exc.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, exc.Message, exc);
                }
            }
            catch (Exception e)
            {
                logger.Log(NLog.LogLevel.Error, e.Message, e);
            }
        }

        public async void ExecCompleate(object param)
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                // The selected entry is set before stopping, so the parent knows which entry the
                // dialogs and the quantity panel belong to.
                Parent.SelecterTimeEntry = this;
                StopProgress();
            });
        }

        private void ExecQtyRegister(object par)
        {
            while (!IsInitialized) { }
            // Quantity-only mode hides the confirm button. ExecCompleateAfter uses Normal mode
            // with confirm shown to finish the task.
            var model = QtyComplateModel = new QtyConfirmModel(this, Quantities)
            { QtyMode = QtyConfirmModel.Mode.QtyOnly, Visible = true, PlannedQty = PlannedQty };
            ConfirmVisible = false;
            QtyComplateModel = model;
            model.OnShowPanel();
        }

        private void ExecCompleateAfter()
        {
            // This is reached only when no setup or run timer is started and the task has lines.
            var model = QtyComplateModel = new QtyConfirmModel(this) { QtyMode = QtyConfirmModel.Mode.Normal, Visible = true, PlannedQty = PlannedQty };
            ConfirmVisible = true;
            QtyComplateModel = model;
            model.OnShowPanel();
        }

        #region INotifyProperty details

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // The handler is copied first so that a subscriber removed between the null check and
            // the call cannot cause a null reference.
            var handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }

        #endregion INotifyProperty details

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private void ExecIssueMaterials()
        {
            OpenIssueMaterialsWindow();
        }
    }
}
