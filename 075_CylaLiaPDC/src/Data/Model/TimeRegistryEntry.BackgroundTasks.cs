/*
 * Runs two jobs for a time registry entry outside the caller's flow. One refreshes down time as of
 * the current moment and logs any exception. The other decides whether materials may be issued for
 * the entry's order: it waits for initialization, reads the order's U_Status with a query, then
 * shows a notice, or a loading dialog followed by the issue window on a separate task.
 */
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        #region UpdateDownTime

        /// <summary>
        /// Nothing is awaited, so UpdateDownTime runs synchronously on the calling thread, with
        /// false and the current local time.
        /// </summary>
        private async void UpdateDownTimeInBackground()
        {
            try
            {
                this.UpdateDownTime(false, DateTime.Now);
            }
            catch (AggregateException e)
            {
                // For an AggregateException the inner exception is logged when present, since the
                // wrapper's own message is less specific.
                if (e.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, e.Message, e);
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, "During UpdateDownTime document, exception has been thrown.", e);
            }
        }

        #endregion UpdateDownTime

        #region Issue Cmd

        private async void ShowIssueWindowBackground()
        {
            try
            {
                // Polls every 100 ms and blocks the calling thread until IsInitialized becomes
                // true; if it never does, this loop never ends.
                while (!IsInitialized)
                {
                    Thread.Sleep(100);
                }

                // Result blocks until the query finishes; U_Status is read from the first returned
                // row, and any failure here is logged at Fatal below.
                string status = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""U_Status"" FROM ""@CT_PF_OMOR"" WHERE ""DocEntry"" = {MorDocEntry}").Result.First.U_Status.Value;

                // These two status codes stop the issue and show a notice instead.
                if (status == "FI" || status == "CL")
                {
                    // The notice closes by itself after 4000 ms, and ShowMessageAsync is not
                    // awaited, so the method goes on at once.
                    MetroDialogSettings mySettings = new MetroDialogSettings()
                    {
                        AffirmativeButtonText = Translations.Ok,
                        NegativeButtonText = Translations.Cancel,
                        FirstAuxiliaryButtonText = Translations.Cancel,
                        ColorScheme = MetroDialogColorScheme.Accented,
                        AnimateShow = true,
                        AnimateHide = true,
                        AutoCloseDialogAfter = 4000,
                    };
                    MainWindow.GlobalWindow.ShowMessageAsync(Translations.CantIssue,
                        Translations.MOClosedFinished,
                        MessageDialogStyle.Affirmative,
                        mySettings);
                }
                else
                {
                    if (CanIssueToProduction)
                    {
                        Parent.blockOpenNextPickAndPackWindow = false;
                        this.loadingModel.IsProcessing = true;
                        this.loadingModel.ErrorMessage = string.Empty;
                        // The loading dialog is shown before the task starts, so it is already
                        // visible while OpenIssueMaterialsWindow runs.
                        MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);

                        // Start runs the delegate on the default scheduler; it is not awaited, so
                        // its exceptions never reach the catch below.
                        Task newTask = new Task(() =>
                        {
                            this.OpenIssueMaterialsWindow();
                        });
                        newTask.Start();
                    }
                    else
                    {
                        MetroDialogSettings mySettings = new MetroDialogSettings()
                        {
                            AffirmativeButtonText = Translations.Ok,
                            NegativeButtonText = Translations.Cancel,
                            FirstAuxiliaryButtonText = Translations.Cancel,
                            ColorScheme = MetroDialogColorScheme.Accented,
                            AnimateShow = true,
                            AnimateHide = true,
                            AutoCloseDialogAfter = 4000,
                        };
                        // Shown when CanIssueToProduction is false; the message adds the entry's
                        // ResourceCode.
                        MainWindow.GlobalWindow.ShowMessageAsync(Translations.IssueWhsIsNotSelected,
                        $"{Translations.ResourceCode} : {ResourceCode}",
                        MessageDialogStyle.Affirmative,
                        mySettings);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Fatal, e.Message, e);
            }
        }

        #endregion Issue Cmd
    }
}
