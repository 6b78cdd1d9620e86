/*
 * Two UI-triggered handlers on a time registry entry. UpdateTEPHidden waits for initialization and
 * then reads the manufacturing order's status with a synchronous query. If the status is "FI" or
 * "CL" it shows a short notice and stops. Otherwise it opens the issue-materials window in the
 * background when CanIssueToProduction is true, or tells the user which resource is missing a
 * warehouse. StopActivityAsync records downtime at the current local time. Both methods log their
 * own exceptions, because as async void methods nothing reaches a caller.
 */
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using Newtonsoft.Json;
using System;
using System.Dynamic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Timers;
using NLog;
using MahApps.Metro.Controls.Dialogs;
using System.Security.Policy;
using System.Threading;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        public async void UpdateTEPHidden()
        {
            try
            {
                // Nothing below runs until IsInitialized is true; this loop checks it every 100 ms
                // and blocks the calling thread while it waits.
                while (!IsInitialized)
                {
                    Thread.Sleep(100);
                }

                // Blocks on the query via Result and reads U_Status from the first returned row;
                // MorDocEntry is formatted directly into the SQL text.
                string MorStatus = Commands.GetQueryResult<dynamic>(string.Format(@"SELECT ""U_Status"" FROM ""@CT_PF_OMOR"" WHERE ""DocEntry"" = {0}", MorDocEntry)).Result.First.U_Status.Value;

                if (MorStatus == "FI" || MorStatus == "CL")
                {
                    MetroDialogSettings settings = new MetroDialogSettings
                    {
                        AffirmativeButtonText = Translations.Ok,
                        NegativeButtonText = Translations.Cancel,
                        FirstAuxiliaryButtonText = Translations.Cancel,
                        ColorScheme = MetroDialogColorScheme.Accented,
                        AnimateShow = true,
                        AnimateHide = true,
                        AutoCloseDialogAfter = 4000
                    };
                    // The dialog is not awaited, so control returns at once and the dialog closes
                    // itself after 4000 ms.
                    DialogManager.ShowMessageAsync(MainWindow.GlobalWindow, Translations.CantIssue, Translations.MOClosedFinished, MessageDialogStyle.Affirmative, settings);
                    return;
                }

                if (CanIssueToProduction)
                {
                    // The flag is reset and the loading dialog is shown before the task starts, so
                    // the dialog is already visible while OpenIssueMaterialsWindow runs on a
                    // thread-pool thread.
                    Parent.blockOpenNextPickAndPackWindow = false;
                    loadingModel.IsProcessing = true;
                    loadingModel.ErrorMessage = string.Empty;
                    MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);
                    Task openWindowTask = new Task(() => OpenIssueMaterialsWindow());
                    openWindowTask.Start();
                }
                else
                {
                    MetroDialogSettings settings = new MetroDialogSettings
                    {
                        AffirmativeButtonText = Translations.Ok,
                        NegativeButtonText = Translations.Cancel,
                        FirstAuxiliaryButtonText = Translations.Cancel,
                        ColorScheme = MetroDialogColorScheme.Accented,
                        AnimateShow = true,
                        AnimateHide = true,
                        AutoCloseDialogAfter = 4000
                    };
                    DialogManager.ShowMessageAsync(MainWindow.GlobalWindow, Translations.IssueWhsIsNotSelected, $"{Translations.ResourceCode} : {ResourceCode}", MessageDialogStyle.Affirmative, settings);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the blocking query, is logged at Fatal level and
                // swallowed here.
                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }
        }

        public async void StopActivityAsync()
        {
            try
            {
                // Passes false together with the current local time as the stop moment.
                UpdateDownTime(false, DateTime.Now);
            }
            catch(AggregateException ex)
            {
                // The inner exception's message is logged when there is one, because it carries
                // the underlying cause rather than the wrapper's generic text.
                if(ex.InnerException != null)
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
                logger.Log(LogLevel.Error, "During UpdateDownTime document, exception has been thrown.", ex);
            }
        }
    }
}
