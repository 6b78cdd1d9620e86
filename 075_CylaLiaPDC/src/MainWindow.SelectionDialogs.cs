/*
 * Shows the window's modal MahApps Metro dialogs: pickers for an employee and a printer, grouping,
 * reason and activity dialogs, and a progress dialog that waits on a time registry entry. Each
 * method builds MetroDialogSettings with translated OK and Cancel text and the accented scheme,
 * fills a custom dialog with data, then awaits DialogManager. The two Task-returning pickers hand
 * the chosen value back and return null on any caught error. The async void methods either write
 * the result into the model or pass it to a callback, and only log their errors, because callers
 * cannot await them.
 */
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI;
using CylaLia.PDC.UI.Dialogs;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Media;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using Application = System.Windows.Application;
using Brushes = System.Windows.Media.Brushes;
using Path = System.IO.Path;
using Queries = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;

namespace CylaLia.PDC
{
    public partial class MainWindow : MetroWindow
    {
        #region Dialogs

        /// <summary>
        /// Show EmploYeeSelector Dialog
        /// </summary>
        /// <param name="parent"></param>
        internal async Task<Tuple<int, string>> ShowEmploYeeSelector(MetroWindow parent)
        {
            try
            {
                // This sets the scheme on this window's own MetroDialogOptions, not on parent, so
                // later dialogs shown on this window default to it as well.
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialogSettings = new MetroDialogSettings
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };


                EmployeeAssignmentGialog customDialog = new EmployeeAssignmentGialog(parent, dialogSettings);
                List<Tuple<int, string>> employees = new List<Tuple<int, string>>();
                // Result blocks until the query finishes, so a failed query arrives as an
                // AggregateException, which the first catch unwraps. Each row is read dynamically
                // and must expose empID, firstName and lastName with a Value member.
                dynamic queryResult = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(Queries.QueryBase.GetQuery(Queries.Query.EmployeeList, BaseModel.Configuration.IsHana)).Result;
                foreach (dynamic employee in queryResult)
                {
                    // A row with empID "12", firstName "Ann" and lastName "Lee" becomes (12, "Ann
                    // Lee"). A non-numeric empID makes int.Parse throw, and the general catch
                    // turns that into a null result.
                    employees.Add(new Tuple<int, string>(int.Parse(employee.empID.Value), $"{employee.firstName.Value} {employee.lastName.Value}"));
                }
                customDialog.Employees = employees;
                // The direct cast throws InvalidCastException if the dialog returns any other
                // type; the general catch then logs it and returns null.
                return (Tuple<int, string>)await DialogManager.ShowCustomInputAsync(parent, Translations.Employee, customDialog, dialogSettings);
            }
            catch (AggregateException ex)
            {
                // Logs the inner exception when there is one, because it carries the real cause
                // from the blocked query; the wrapper is logged only when it has no inner
                // exception.
                if (ex.InnerException != null)
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                return null;
            }
            catch (Exception ex)
            {
                // Other exceptions are logged through Log rather than LogException, and the caller
                // receives the same null as for an aggregate failure.
                logger.Log(LogLevel.Error, ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Show PrinterSelector Dialog
        /// </summary>
        /// <param name="parent"></param>
        internal async Task<string> ShowPrintersDialog(MetroWindow parent)
        {
            try
            {
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialogSettings = new MetroDialogSettings
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };


                SelectPrinterDialog customDialog = new SelectPrinterDialog(parent, dialogSettings);
                // The printer list comes from the label printing model each time the dialog opens,
                // so it reflects the printers available at that moment.
                customDialog.Printers = BaseModel.LabelPrinting.GetAvailblePrinters();
                // Starts with no printer chosen, so no earlier selection is carried into the
                // dialog.
                customDialog.Printer = String.Empty;
                // The dialog's result is cast to string; any other result type throws, and the
                // catch below turns that into null.
                return (string)await DialogManager.ShowCustomInputAsync(parent, Translations.Groupings, customDialog, dialogSettings);
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                return null;
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Show Group by Dialog
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="deleg"></param>
        /// <param name="type"></param>
        internal async void ShowGroupingDialog(ResourceManagmentModel manager, AfterDialogDelegate deleg, string type)
        {
            // Being async void, this method cannot report failure to its caller; every exception
            // is caught and logged here.
            try
            {
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialogSettings = new MetroDialogSettings
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };


                GroupingDialog dialog = new GroupingDialog(this, dialogSettings);
                // The dialog opens showing the manager's current grouping options and current
                // group-by choice.
                dialog.Grouping = manager.Grouping;
                dialog.GroupBy = manager.GroupBy;

                var res = await DialogManager.ShowCustomInputAsync(this, Translations.Groupings,
                    dialog, dialogSettings);
                // Only a non-null result writes back, and the value taken is the dialog's GroupBy
                // property, not res itself. Grouping is never copied back.
                if (res != null)
                {
                    manager.GroupBy = dialog.GroupBy;
                }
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
        /// Show Reason Dialog
        /// </summary>
        /// <param name="Reasons"></param>
        /// <param name="deleg"></param>
        /// <param name="type"></param>
        internal async void ShowReasonDialog(List<Reason> Reasons, AfterDialogDelegate deleg, string type)
        {
            try
            {
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialogSettings = new MetroDialogSettings
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };


                AddReasonDialog customDialog = new AddReasonDialog(this, dialogSettings);
                customDialog.AvailbleReasons = Reasons;
                // The match is exact and case-sensitive: only "Down" hides the quantity field, and
                // every other type shows it.
                if (type == "Down")
                    customDialog.QtyVisibility = System.Windows.Visibility.Collapsed;
                else
                    customDialog.QtyVisibility = System.Windows.Visibility.Visible;

                var res = await DialogManager.ShowCustomInputAsync(this, Translations.SelectReason,
                    customDialog, dialogSettings);
                if (res != null)
                {
                    // A direct cast, so a result of another type throws and is only logged, and
                    // the callback is not called.
                    ReasonRepresentation result = (ReasonRepresentation)res;
                    // The caller's type is stamped onto the result so the callback can tell which
                    // kind of reason it received.
                    result.Type = type;
                    // The callback runs only after a non-null result, so it is never invoked with
                    // null here.
                    deleg(result);
                }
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
        /// Show Activity Dialog
        /// </summary>
        /// <param name="Reasons"></param>
        /// <param name="deleg"></param>
        /// <param name="type"></param>
        internal async void ShowActivityDialog(List<Tuple<int, string>> Reasons, AfterDialogDel deleg, string type)
        {
            try
            {
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialogSettings = new MetroDialogSettings
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };

                ActivityDialog customDialog = new ActivityDialog(this, dialogSettings);
                // Drops the seconds but keeps the milliseconds of the current time: 10:42:37.250
                // becomes 10:42:00.250.
                customDialog.DateFrom = DateTime.Now.AddSeconds(-DateTime.Now.Second);
                // The default range is 15 minutes, so the example above ends at 10:57:00.250.
                customDialog.DateTo = customDialog.DateFrom.AddMinutes(15);
                customDialog.DateFormat = BaseModel.DateTimeFormat;
                // Cuts the last four characters off the translated label and appends ": 0h 15m",
                // matching the 15-minute default. A label shorter than four characters makes
                // Substring throw, and the general catch logs it.
                customDialog.Duration = Translations.Duration.Substring(0, Translations.Duration.Length - 4) + ": " + 0 + "h " + 15 + "m";
                customDialog.Culture = BaseModel.DateCulture;
                // Copies the caller's list into a new observable collection, so changes made by
                // the dialog do not touch the caller's list.
                customDialog.AvailbleReasons = new System.Collections.ObjectModel.ObservableCollection<Tuple<int, string>>(Reasons);
                customDialog.OrderList = new System.Collections.ObjectModel.ObservableCollection<Tuple<int, string>>();
                // The ordering choices are fixed: key 1 orders by code and key 2 orders by name.
                customDialog.OrderList.Add(new Tuple<int, string>(1, Translations.Code));
                customDialog.OrderList.Add(new Tuple<int, string>(2, Translations.Name));
                var res = await DialogManager.ShowCustomInputAsync(this, Translations.ShowActivitiDialog,
                    customDialog, dialogSettings);
                if (res != null)
                {
                    // Here as is used instead of a cast, so a result of another type reaches the
                    // callback as null instead of throwing.
                    ActivityDialog.ActivityResult result = res as ActivityDialog.ActivityResult;
                    deleg(result);
                }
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
        /// ShowProgress
        /// </summary>
        /// <param name="entry"></param>
        internal async void ShowProgress(TimeRegistryEntry entry)
        {
            try
            {
                // The default auto-close delay is 3000 ms and is used whenever the user setting is
                // missing.
                int autoCloseDialogAfter = 3000;

                if (EmployeePanelModel._UserSettings != null)
                {
                    if (EmployeePanelModel._UserSettings.U_DelayClDialog.HasValue)
                    {
                        // The setting is in seconds and only positive values count: 5 becomes 5000
                        // ms, while null, 0 and negative values keep 3000.
                        if (EmployeePanelModel._UserSettings.U_DelayClDialog.Value > 0)
                        {
                            autoCloseDialogAfter = EmployeePanelModel._UserSettings.U_DelayClDialog.Value * 1000;
                        }
                    }
                }

                // One settings object is shared by the progress dialog and every message that
                // follows, so they all get the same auto-close delay.
                MetroDialogSettings mySettings = new MetroDialogSettings
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AnimateHide = true,
                    AutoCloseDialogAfter = autoCloseDialogAfter
                };

                // The false argument makes the progress dialog non-cancelable; it closes only
                // through CloseAsync below.
                var controler = await DialogManager.ShowProgressAsync(this, Translations.ProgressTitle, Translations.ProgressMessage, false, mySettings);
                controler.SetIndeterminate();
                // Chooses between waiting for a document to be added and waiting for a hand-over
                // to another resource; each branch polls its own flag on the entry.
                if (!entry.IsProcessingPassToOtherRsc)
                {
                    // Pauses once before the first check, then re-checks AddingDocument after each
                    // Delay(500). The loop keeps waiting for as long as the flag stays set.
                    await Delay(500);
                    while (entry.AddingDocument)
                        await Delay(500);
                    await controler.CloseAsync();
                    // An empty or null LastDocumetnAddMessage means the add succeeded; any text is
                    // the error shown in the failure message.
                    if (String.IsNullOrEmpty(entry.LastDocumetnAddMessage))
                    {
                        await DialogManager.ShowMessageAsync(this, Translations.DocumentAddedTitle, Translations.DocumentAddedMessage, MessageDialogStyle.Affirmative, mySettings);
                        // The second notice appears only when a pass to another resource was
                        // requested and another person is working on the task.
                        if (entry.QtyComplateModel != null && entry.QtyComplateModel.PassToOtherResource && entry.isAnotherPersonWorksInTask)
                            await DialogManager.ShowMessageAsync(this, Translations.CantChangeRsc, Translations.AnotherPersonWorkOnIt, MessageDialogStyle.Affirmative, mySettings);
                        // Each link of the parent chain is checked before use, and BW is started
                        // only when it is not already executing, so a running job is not started
                        // twice.
                        if (entry != null && entry.Parent != null && entry.Parent.Parent != null && entry.Parent.Parent.BW != null && !entry.Parent.Parent.BW.Executing)
                        {
                            entry.Parent.Parent.BW.ExecInvoke(null);
                        }
                    }
                    else
                    {
                        mySettings.AutoCloseDialogAfter = autoCloseDialogAfter;
                        // The stored error text is inserted into the translated not-added message.
                        await DialogManager.ShowMessageAsync(this, Translations.DocumentNotAddedTitle, string.Format(Translations.DocumentNotAddedMessage, entry.LastDocumetnAddMessage), MessageDialogStyle.Affirmative, mySettings);
                    }
                }
                else
                {
                    // Polls IsProcessingPassToOtherRsc in the same way as the other branch, with
                    // one pause before the first check.
                    await Delay(500);

                    while (entry.IsProcessingPassToOtherRsc)
                        await Delay(500);
                    await controler.CloseAsync();
                    if (String.IsNullOrEmpty(entry.LastDocumetnAddMessage))
                    {
                        // Success is reported through ShowMessageDialog with an empty title, not
                        // through the shared settings object.
                        await ShowMessageDialog("", Translations.RscChanged);
                    }
                    else
                    {
                        mySettings.AutoCloseDialogAfter = autoCloseDialogAfter;
                        // Failure uses the can't-change-resource title but the same not-added
                        // message body, filled with the stored error text.
                        await DialogManager.ShowMessageAsync(this, Translations.CantChangeRsc, string.Format(Translations.DocumentNotAddedMessage, entry.LastDocumetnAddMessage), MessageDialogStyle.Affirmative, mySettings);
                    }
                }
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

        #endregion Dialogs
    }
}
