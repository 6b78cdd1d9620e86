/*
 * Partial MainWindow code that shows MahApps Metro dialogs and handles window, menu and keyboard
 * events. Each dialog helper builds MetroDialogSettings with translated button captions, awaits
 * DialogManager, then reports the outcome through a return value, a delegate or a callback.
 * Exceptions are logged through logger rather than rethrown, so a failed dialog looks like a
 * refusal (false) or an empty result (null). The key handler gathers fast keystrokes into the
 * shared sequence and lastPressDate fields and calls ApplyBarcode on certain patterns. The closing
 * handler uses the ConfirmClose flag so that the window closes only after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI.Forms;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using CylaLia.PDC.UI.Resources.Translations;
using System.ComponentModel;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;

namespace CylaLia.PDC
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Returns true only when the user picks the affirmative button. A No answer and any caught
        /// exception both return false, so callers cannot tell a refusal from a failure. When
        /// parent is omitted, the dialog attaches to this window.
        /// </summary>
        public async Task<bool> ShowMessageYesNoDialog(string Msg, string tilte, MahApps.Metro.Controls.MetroWindow parent = null)
        {
            try
            {

                if ((object)parent == null)
                    parent = this;
                // Sets the shared MetroDialogOptions scheme as well as the per-call settings, so
                // later dialogs on this window also use the accented scheme.
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Yes,
                    NegativeButtonText = Translations.No,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };

                MessageDialogResult result = await DialogManager.ShowMessageAsync(parent, tilte, Msg, MessageDialogStyle.AffirmativeAndNegative, mySettings);
                return result == MessageDialogResult.Affirmative;

            }
            catch (AggregateException e)
            {
                // An AggregateException usually wraps the real error, so the inner exception is
                // logged when there is one.
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
                return false;

            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
                return false;
            }

        }
        /// <summary>
        /// Fire-and-forget confirmation: because the method is async void, callers cannot await it
        /// or see its result. On Yes, del is invoked with no arguments, so it must be a
        /// parameterless delegate. On No, or when the dialog is dismissed, nothing happens.
        /// </summary>
        public async void ShowMessageDialog(string Msg, string tilte, Delegate del)
        {

            try
            {
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Yes,
                    NegativeButtonText = Translations.No,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };

                var result = await DialogManager.ShowMessageAsync(this, tilte, Msg, MessageDialogStyle.AffirmativeAndNegative, mySettings);
                if (result == MessageDialogResult.Affirmative)
                {
                    // Exceptions thrown by the delegate reach the catch blocks below wrapped in a
                    // TargetInvocationException, so they are logged rather than passed to the
                    // caller.
                    del.DynamicInvoke();
                }
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);

                else
                    logger.LogException(LogLevel.Error, e.Message, e);

            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }

        /// <summary>
        /// Confirms closing an empty task through a custom dialog built around entry. On
        /// confirmation it marks the server-side time entry, hands the chosen resource and quantity
        /// to del, and starts the grandparent's BW worker if it is idle. Cancelling the dialog
        /// skips all of these steps.
        /// </summary>
        public async void ShowCloseEmptyTaskWindow(string Msg, string tilte, Delegate del,TimeRegistryEntry entry)
        {
            try
            {
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Yes,
                    NegativeButtonText = Translations.No,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };

               
                var dialog = new UI.Dialogs.CloseEmptyTaskDialog(this, mySettings);
                // The dialog reads and edits this model; its selectedResourceValue is read back
                // below once the dialog closes.
                dialog.QtyConfirmModel = new QtyConfirmModel(entry);
                var result = await DialogManager.ShowCustomInputAsync(this, Translations.StopEmptyTaskMessage, dialog, mySettings);
                
                // ShowCustomInputAsync gives null when the dialog is cancelled, so only a
                // confirmed dialog continues.
                if (result !=null)
                {
                    if (entry != null
                        && !string.IsNullOrEmpty(entry.code))
                    {
                        // These AppEngine calls block on .Result inside the async method, so the
                        // UI thread waits for each server round trip.
                        TimeTempRegEntry timeEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(entry.code).Result;
                        if (timeEntry is object)
                        {
                            // The status changes only when the entry is found; the update call
                            // below runs either way.
                            timeEntry.U_Status = "C";
                        }
                        var ret = BaseModel.AppEngineClient.Commands.UpdateTimeTempEntry(entry.code, timeEntry).Result;
                    }

                    // del always receives a Tuple<string, string, int>. When no resource was
                    // selected, the placeholder ("0", "0", 0) is passed instead of null.
                    if (dialog.QtyConfirmModel.selectedResourceValue != null)
                    {

                        Tuple<string, string, int> ResourceQty = dialog.QtyConfirmModel.selectedResourceValue;
                        del.DynamicInvoke(ResourceQty);

                    }
                    else
                    {
                        del.DynamicInvoke(new Tuple<string, string, int>("0", "0", 0));
                    }

                    // Each link of the Parent.Parent.BW chain is null-checked, so entries without
                    // that hierarchy skip the restart.
                    if (entry != null
                        && entry.Parent is object
                        && entry.Parent.Parent is object
                        && entry.Parent.Parent.BW is object)
                    {

                        // The worker is started only when it is not already executing, so a run in
                        // progress is not started twice.
                        if (!entry.Parent.Parent.BW.Executing)
                        {
                            entry.Parent.Parent.BW.ExecInvoke(null);

                        }
                    }
                }
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);

                else
                    logger.LogException(LogLevel.Error, e.Message, e);

            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }

        /// <summary>
        /// Opens the settings dialog only while RCPVisible is false; otherwise the click does
        /// nothing.
        /// </summary>
        private void SettingMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.Model.RCPVisible)
                {
                    SettingsForm SettingsFrm = new SettingsForm();
                    // The form is bound to the object returned by Configuration.Clone(), not to
                    // BaseModel.Configuration itself.
                    SettingsFrm.DataContext = BaseModel.Configuration.Clone();

                    // A WPF PasswordBox.Password cannot be data-bound, so it is filled by hand
                    // from the configuration.
                    SettingsFrm.Password.Password = BaseModel.Configuration.Password;
                    // Not awaited, so the handler returns as soon as the dialog starts to show.
                    DialogManager.ShowMetroDialogAsync(this, SettingsFrm);
                }
            }
            catch (AggregateException Agex)
            {
                if (Agex.InnerException != null)
                    logger.LogException(LogLevel.Error, Agex.InnerException.Message, Agex.InnerException);
                else
                    logger.LogException(LogLevel.Error, Agex.Message, Agex);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Collects keystrokes into sequence, for example from a scanner that types quickly. It
        /// acts only while RCPVisible is true, settings are hidden, an employee model exists, and
        /// the quantity-complete panel of the selected entry is not visible.
        /// </summary>
        private void Flyout_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (!Model.RCPVisible)
                    return;
                if (Model.SettingsVisible)
                    return;
                if (Model.EmployeeModel == null)
                    return;
                if (Model.EmployeeModel.SelecterTimeEntry != null)
                    if (Model.EmployeeModel.SelecterTimeEntry.QtyComplateModel != null)
                        if (Model.EmployeeModel.SelecterTimeEntry.QtyComplateModel.Visible)
                            return;

                DateTime thisKeyPressDate = System.DateTime.Now;

                // A gap of more than 0.3 s starts a new sequence. For example, with Y, 0, 0, 0
                // each pressed within 0.3 s, sequence ends as "Y000". A 0.5 s pause before the
                // second key first clears the Y, leaving "0".
                if (thisKeyPressDate - lastPressDate > TimeSpan.FromSeconds(0.3))    // miliseconds
                {

                    sequence = String.Empty;

                }
                // Updated on every accepted key, so the 0.3 s window is measured from the previous
                // key, not from the start of the sequence.
                lastPressDate = thisKeyPressDate;
                RecordButton(e);
                // A 22-character run triggers ApplyBarcode, which also clears sequence, so the
                // next key starts afresh.
                if (sequence.Length == 22)
                {
                    ApplyBarcode();
                }

                // The three short codes are compared ignoring case and trigger ApplyBarcode as
                // soon as they are complete, without waiting for 22 characters.
                if (sequence.Equals("Y000", StringComparison.CurrentCultureIgnoreCase) || sequence.Equals("Y111", StringComparison.CurrentCultureIgnoreCase) || sequence.Equals("Y222", StringComparison.CurrentCultureIgnoreCase))
                {
                    ApplyBarcode();
                }
            }
            catch (AggregateException Agex)
            {
                if (Agex.InnerException != null)
                    logger.LogException(LogLevel.Error, Agex.InnerException.Message, Agex.InnerException);
                else
                    logger.LogException(LogLevel.Error, Agex.Message, Agex);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message);
            }
        }


        /// <summary>
        /// Only Y and the digits are kept, from either the main row or the number pad. Any other
        /// key, Shift included, empties sequence, so a stray key breaks the current run.
        /// </summary>
        private void RecordButton(KeyEventArgs e)
        {

            switch (e.Key)
            {
                case Key.Y:
                    sequence = sequence + "Y";
                    break;
                case Key.NumPad0:
                case Key.D0:
                    sequence = sequence + "0";
                    break;
                case Key.NumPad1:
                case Key.D1:
                    sequence = sequence + "1";
                    break;
                case Key.NumPad2:
                case Key.D2:
                    sequence = sequence + "2";
                    break;
                case Key.NumPad3:
                case Key.D3:
                    sequence = sequence + "3";
                    break;
                case Key.NumPad4:
                case Key.D4:
                    sequence = sequence + "4";
                    break;
                case Key.NumPad5:
                case Key.D5:
                    sequence = sequence + "5";
                    break;
                case Key.NumPad6:
                case Key.D6:
                    sequence = sequence + "6";
                    break;
                case Key.NumPad7:
                case Key.D7:
                    sequence = sequence + "7";
                    break;
                case Key.NumPad8:
                case Key.D8:
                    sequence = sequence + "8";
                    break;
                case Key.NumPad9:
                case Key.D9:
                    sequence = sequence + "9";
                    break;
                default:
                    sequence = String.Empty;
                    break;
            }
        }
        /// <summary>
        /// Clears sequence and hides the AddMor panel if it is shown. The scanned characters
        /// themselves are not used here.
        /// </summary>
        private void ApplyBarcode()
        {

            sequence = String.Empty;
            // Assumes Model.EmployeeModel is non-null; Flyout_KeyDown has already returned early
            // when it is null.
            if (Model.EmployeeModel.AddMorVisible)
            {
                Model.EmployeeModel.AddMorVisible = false;
            }
            return;

        }
        /// <summary>
        /// The first close attempt is always cancelled, because e.Cancel must be set before the
        /// await returns control to WPF. On Yes, ConfirmClose is set and Close() runs again. This
        /// handler is then re-entered and takes the else branch, so the window closes.
        /// </summary>
        private async void root_Closing(object sender, CancelEventArgs e)
        {

            if (ConfirmClose == false)
            {
                e.Cancel = true;

                if (await ShowMessageYesNoDialog("", Translations.ClosingApplication))
                {
                    ConfirmClose = true;
                    this.Close();
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Prepares a quick-receipt line from the first available pick-and-pack item of type "HR",
        /// adds it to the manager and shows the receipt dialog. afterDialogDelegate gets true when
        /// the dialog was confirmed, and the method returns the result when it is a string,
        /// otherwise null.
        /// </summary>
        public async Task<string> ShowQuickConfirmReceiptDialog(AfterQuickReceiptDelegate afterDialogDelegate, MahApps.Metro.Controls.MetroWindow parent = null)
        {
            try
            {

                if ((object)parent == null)
                    parent = this;
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Yes,
                    NegativeButtonText = Translations.No,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };

                var dialog = new UI.Dialogs.QuickConfirmReceiptDialog(this, mySettings);

                dialog.QuickConfirmItem = Data.Model.BaseModel.PickPackManager.AvailbleItems.Where((p) => { return p.Type == "HR"; }).FirstOrDefault();


                // With UseLeftQty "R" or "B", the line quantity is the remaining amount, planned
                // minus actual minus picked, floored at 0. For example, 10 - 3 - 2 gives 5, while
                // a negative remainder becomes 0.
                if (BaseModel.Configuration.UseLeftQty == "R" || BaseModel.Configuration.UseLeftQty == "B")
                {
                    dialog.QuickConfirmItem.LineQuantity = (dialog.QuickConfirmItem.PlannedQuantity - dialog.QuickConfirmItem.ActualQuantity - dialog.QuickConfirmItem.TotalPicked) >= 0
                    ? (dialog.QuickConfirmItem.PlannedQuantity - dialog.QuickConfirmItem.ActualQuantity - dialog.QuickConfirmItem.TotalPicked)
                    : 0;

                }
                else
                {
                    // In any other mode the line takes one whole pack or nothing. With 5
                    // remaining, a pack size of 4 gives 4, and a pack size of 6 gives 0.
                    dialog.QuickConfirmItem.LineQuantity = (dialog.QuickConfirmItem.PlannedQuantity - dialog.QuickConfirmItem.ActualQuantity - dialog.QuickConfirmItem.TotalPicked) >= dialog.QuickConfirmItem.PackSize
                    ? dialog.QuickConfirmItem.PackSize
                    : 0;
                }

                dialog.IsKeepVisible = Data.Model.BaseModel.Configuration.KeepVisibleDefault;
                // The item is added to the manager before the dialog opens, and the dialog's
                // Quantity mirrors the computed line quantity.
                Data.Model.BaseModel.PickPackManager.ExecAddNewItem(dialog.QuickConfirmItem);
                dialog.Quantity = dialog.QuickConfirmItem.LineQuantity;
                dialog.PickPackManager = Data.Model.BaseModel.PickPackManager;

                // The batch field is locked when a batch already comes from the MOR, or when the
                // item is not batch-managed.
                if (!string.IsNullOrEmpty(dialog.GetBatchFromMOR()) || dialog.QuickConfirmItem.ManagedBy != Data.Model.PickAndPack.MaterialData.ItemManagedBy.Batch)
                {
                    dialog.BatchNrTextBlock.IsEnabled = false;
                }
               
                // The title is looked up by the key "QuickReceipt" in the resource set of the
                // current translation culture, instead of through a generated property.
                var pickerTranslations = UI.Resources.Translations.Translations.ResourceManager.GetResourceSet(UI.Resources.Translations.Translations.Culture, true, true).Cast<System.Collections.DictionaryEntry>()
                                         .ToDictionary(r => r.Key.ToString(), r => r.Value.ToString());

                var result = await DialogManager.ShowCustomInputAsync(parent, pickerTranslations.Where((p) => { return p.Key== "QuickReceipt"; }).FirstOrDefault().Value, dialog, mySettings);
                // The weighting manager is cancelled after every close of the dialog, whether it
                // was confirmed or not.
                Data.Model.BaseModel.PickPackManager.WeightingManager.Cancel.Execute(null);
                if (afterDialogDelegate != null)
                {
                    afterDialogDelegate(result != null);
                }
                return result as string;

            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
                return null;

            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
                return null;
            }

        }

        /// <summary>
        /// Offers four sort keys: order, status, resource and date. The delegate gets the confirmed
        /// flag and the result as Tuple&lt;bool, string&gt;, which is null when the result has
        /// another type.
        /// </summary>
        public async Task<string> ShowSortingDialog(AfterOpenSortingDialogDelegate afterDialogDelegate)
        {
            try
            {

                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                var dialog = new UI.Dialogs.SortingDialog(this, mySettings);
                dialog.Parameters = new List<string>() { Translations.ManufacturingOrder, Translations.Status, Translations.Resource, Translations.Date };


                var result = await DialogManager.ShowCustomInputAsync(this, Translations.Sorting, dialog, mySettings);

                if (afterDialogDelegate != null)
                {
                    afterDialogDelegate(result != null, result as Tuple<bool, string>);
                }
                return result as string;

            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
                return null;

            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
                return null;
            }

        }

        /// <summary>
        /// Lists employees for RFID assignment, leaving out the logged-in employee. The delegate
        /// gets the confirmed flag and the selected EmplInfo, which is null when the result has
        /// another type.
        /// </summary>
        public async Task<string> ShowLoginDialog(AfterLoginDialogDelegate afterDialogDelegate)
        {
            try
            {

                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                var dialog = new UI.Dialogs.RFIDAssignmentDialog(this, mySettings);
                List<Data.Model.EmplInfo> Employees = new List<Data.Model.EmplInfo>();
                // The rows come back as dynamic objects, so each column is read through .Value and
                // any type mismatch shows up only at run time.
                dynamic selectedEmpls = BaseModel.AppEngineClient.Commands.GetQueryResult<object>
                    (@"SELECT
                                                                                                ""firstName"",""lastName"",""empID""
                                                                                           FROM
                                                                                                ""OHEM""").Result;
                foreach (var item in selectedEmpls)
                {
                    Data.Model.EmplInfo employee = new Data.Model.EmplInfo()
                    {
                        EmplID = item.empID.Value,
                        FirstName = item.firstName.Value,
                        LastName = item.lastName.Value
                    };
                    // Matching is by employee ID only, so the current user never appears in the
                    // list.
                    if (employee.EmplID != Data.Model.BaseModel.EmployeeID)
                        Employees.Add(employee);
                }
                dialog.Employees = Employees;
                var result = await DialogManager.ShowCustomInputAsync(this, Translations.Login, dialog, mySettings);

                if (afterDialogDelegate != null)
                {
                    afterDialogDelegate(result != null, result as Data.Model.EmplInfo);
                }
                return result as string;

            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
                return null;

            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
                return null;
            }

        }
    }
}
