/*
 * Shows MahApps dialogs for the main window and other MetroWindows: indeterminate progress dialogs
 * that wait on a busy flag, follow-up success or error messages, and custom input dialogs for
 * entries, quick issue, dates and report parameters. The progress methods share one pattern: read
 * an auto-close delay from EmployeePanelModel._UserSettings, build one settings object, open the
 * progress dialog, poll a model flag every 500 ms until the background work clears it, close the
 * dialog, then choose a message from the model's last error text. Most entry points are async
 * void, so callers start them and return at once. The model must be flagged busy by the end of the
 * first delay, or polling ends straight away. Errors are logged rather than rethrown.
 */
using CylaLia.LogEmitter;
using CylaLia.PDC.Data;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.UI;
using CylaLia.PDC.UI.Dialogs;
using CylaLia.PDC.UI.Forms;
using CylaLia.PDC.UI.Helpers;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WPFLocalizeExtension.Engine;
using MessageBox = System.Windows.MessageBox;
namespace CylaLia.PDC
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Shows a loading indicator on this window while model.IsProcessing stays true, then shows
        /// model.ErrorMessage if one was set. Because the method is async void, the caller cannot
        /// await it, and the only sign that it has finished is that the dialogs close.
        /// </summary>
        internal async void ShowLoadingDialog(LoadingModel model)
        {
            try
            {
                // The auto-close delay defaults to 3 seconds. A positive U_DelayClDialog is read
                // as seconds and turned into milliseconds, so 5 gives 5000. Null, 0 or a negative
                // value leaves 3000. The other methods below use the same rule.
                int autoCloseDialogAfter = 3000;
                if (EmployeePanelModel._UserSettings != null)
                {
                    if (EmployeePanelModel._UserSettings.U_DelayClDialog.HasValue)
                    {
                        if (EmployeePanelModel._UserSettings.U_DelayClDialog.Value > 0)
                        {
                            autoCloseDialogAfter = EmployeePanelModel._UserSettings.U_DelayClDialog.Value * 1000;
                        }
                    }
                }
                // One settings object serves both the progress dialog and the error message that
                // may follow it.
                var mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,

                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AnimateHide = true,
                    AutoCloseDialogAfter = autoCloseDialogAfter

                };

                // The call is awaited until the dialog is shown. SetIndeterminate then switches it
                // to a running bar with no percentage, because no progress value is ever reported.
                ProgressDialogController controler = await this.ShowProgressAsync(Translations.LoadingData, string.Empty, settings: mySettings);
                controler.SetIndeterminate();
                // The first 500 ms pause lets the background work start before the flag is read.
                // The loop then rechecks every 500 ms and ends only when IsProcessing becomes
                // false, so a flag that stays set keeps the dialog open.
                await Delay(500);
                while (model.IsProcessing)
                {
                    await Delay(500);
                }
                // The progress dialog is closed before the message, so the two are not shown at
                // the same time.
                await controler.CloseAsync();

                // A null or empty ErrorMessage counts as success, and nothing more is shown.
                if (!string.IsNullOrEmpty(model.ErrorMessage))
                {
                    mySettings.AutoCloseDialogAfter = autoCloseDialogAfter;
                    await this.ShowMessageAsync(Translations.Error, model.ErrorMessage, settings: mySettings);
                }

            }
            catch (AggregateException err)
            {
                // The first inner exception of an AggregateException is unwrapped so that the log
                // carries the real cause. Any other exception is logged as it is. Nothing is
                // rethrown, so no exception leaves this async void method.
                if (err.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, err.InnerException.Message, err.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, err.Message, err);
                }
            }
            catch (Exception err)
            {
                logger.Log(LogLevel.Error, err.Message, err);
            }
        }
        /// <summary>
        /// Uses the same polling pattern as ShowLoadingDialog, but for a QuickBookingModel. The
        /// dialogs open on the static QuickBookingWindow instead of this window, and the outcome is
        /// read from LastDocumetnAddMessage, where an empty value means the document was added.
        /// </summary>
        internal async void ShowProgress(QuickBookingModel entry)
        {
            try
            {
                int autoCloseDialogAfter = 3000;
                if (EmployeePanelModel._UserSettings != null)
                {
                    if (EmployeePanelModel._UserSettings.U_DelayClDialog.HasValue)
                    {
                        if (EmployeePanelModel._UserSettings.U_DelayClDialog.Value > 0)
                        {
                            autoCloseDialogAfter = EmployeePanelModel._UserSettings.U_DelayClDialog.Value * 1000;
                        }
                    }
                }
                var mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AnimateHide = true,
                    AutoCloseDialogAfter = autoCloseDialogAfter

                };

                // QuickBookingWindow has to be set at this point. If it is null, the call fails
                // and the failure is only logged.
                ProgressDialogController controler = await MainWindow.QuickBookingWindow.ShowProgressAsync(Translations.ProgressTitle, Translations.ProgressMessage, settings: mySettings);
                controler.SetIndeterminate();
                await Delay(500);
                // AddingDocument must be set by whatever starts the booking. The loop exits as
                // soon as it reads false.
                while (entry.AddingDocument)
                {
                    await Delay(500);
                }
                await controler.CloseAsync();

                // A non-empty message is passed as the first format argument of
                // DocumentNotAddedMessage. A success message is shown only when no message was
                // recorded.
                if (string.IsNullOrEmpty(entry.LastDocumetnAddMessage))
                {
                    await MainWindow.QuickBookingWindow.ShowMessageAsync(Translations.DocumentAddedTitle, Translations.DocumentAddedMessage, settings: mySettings);
                }
                else
                {
                    mySettings.AutoCloseDialogAfter = autoCloseDialogAfter;
                    await MainWindow.QuickBookingWindow.ShowMessageAsync(Translations.DocumentNotAddedTitle, string.Format(Translations.DocumentNotAddedMessage, entry.LastDocumetnAddMessage), settings: mySettings);
                }
            }
            catch (AggregateException err)
            {
                if (err.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, err.InnerException.Message, err.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, err.Message, err);
                }

            }
            catch (Exception err)
            {
                logger.Log(NLog.LogLevel.Error, err.Message, err);
            }
        }
        /// <summary>
        /// Employee-panel variant. It waits on emplPanelModel.AddingDocument on this window and
        /// reports from that model's LastDocumetnAddMessage.
        /// </summary>
        internal async void ShowProgress(EmployeePanelModel emplPanelModel)
        {
            try
            {
                int autoCloseDialogAfter = 3000;
                if (EmployeePanelModel._UserSettings != null)
                {
                    if (EmployeePanelModel._UserSettings.U_DelayClDialog.HasValue)
                    {
                        if (EmployeePanelModel._UserSettings.U_DelayClDialog.Value > 0)
                        {
                            autoCloseDialogAfter = EmployeePanelModel._UserSettings.U_DelayClDialog.Value * 1000;
                        }
                    }
                }
                var mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AnimateHide = true,
                    AutoCloseDialogAfter = autoCloseDialogAfter

                };

                ProgressDialogController controler = await this.ShowProgressAsync(Translations.ProgressTitle, Translations.ProgressMessage, settings: mySettings);
                controler.SetIndeterminate();
                await Delay(500);
                while (emplPanelModel.AddingDocument)
                {
                    await Delay(500);
                }
                await controler.CloseAsync();

                if (string.IsNullOrEmpty(emplPanelModel.LastDocumetnAddMessage))
                {
                    await this.ShowMessageAsync(Translations.DocumentAddedTitle, Translations.DocumentAddedMessage, settings: mySettings);
                }
                else
                {
                    mySettings.AutoCloseDialogAfter = autoCloseDialogAfter;
                    await this.ShowMessageAsync(Translations.DocumentNotAddedTitle, string.Format(Translations.DocumentNotAddedMessage, emplPanelModel.LastDocumetnAddMessage), settings: mySettings);
                }
            }
            catch (AggregateException err)
            {
                if (err.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, err.InnerException.Message, err.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, err.Message, err);
                }
            }
            catch (Exception err)
            {
                logger.Log(NLog.LogLevel.Error, err.Message, err);
            }
        }
        /// <summary>
        /// Pick-and-pack variant shown on this window. It waits 3000 ms instead of 500 before the
        /// first check of AddingDocument, and it pauses a further 300 ms after the success message.
        /// </summary>
        internal async void ShowProgress(BasePickPackManager entry)
        {
            try
            {
                int autoCloseDialogAfter = 3000;
                if (EmployeePanelModel._UserSettings != null)
                {
                    if (EmployeePanelModel._UserSettings.U_DelayClDialog.HasValue)
                    {
                        if (EmployeePanelModel._UserSettings.U_DelayClDialog.Value > 0)
                        {
                            autoCloseDialogAfter = EmployeePanelModel._UserSettings.U_DelayClDialog.Value * 1000;
                        }
                    }
                }
                var mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AnimateHide = true,
                    AutoCloseDialogAfter = autoCloseDialogAfter

                };

                ProgressDialogController controler = await this.ShowProgressAsync(Translations.ProgressTitle, Translations.ProgressMessage, settings: mySettings);
                controler.SetIndeterminate();
                // The longer first wait also keeps the progress dialog up for at least about three
                // seconds, even when the work finishes sooner.
                await Delay(3000);
                while (entry.AddingDocument)
                {
                    await Delay(500);
                }
                await controler.CloseAsync();

                if (string.IsNullOrEmpty(entry.LastDocumentAddMessage))
                {
                    await this.ShowMessageAsync(Translations.DocumentAddedTitle, Translations.DocumentAddedMessage, settings: mySettings);
                    // The method finishes 300 ms after the success message has been dismissed or
                    // auto-closed.
                    await Delay(300);
                }
                else
                {
                    mySettings.AutoCloseDialogAfter = autoCloseDialogAfter;
                    await this.ShowMessageAsync(Translations.DocumentNotAddedTitle, string.Format(Translations.DocumentNotAddedMessage, entry.LastDocumentAddMessage), settings: mySettings);
                }
            }
            catch (AggregateException err)
            {
                if (err.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, err.InnerException.Message, err.InnerException);

                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, err.Message, err);
                }
            }
            catch (Exception err)
            {
                logger.Log(NLog.LogLevel.Error, err.Message, err);
            }
        }
        /// <summary>
        /// Opens the add-entry dialog bound to model. The delegate is called with true only when
        /// the dialog returns a value whose text is exactly "BarcodeAddEntryResult". A null result,
        /// any other value or a null delegate skips the call, so the delegate never receives false
        /// from this method.
        /// </summary>
        internal async void ShowAddEntryDialog(AddEntryModel model, AfterBarcodeDialogDelgate afterBarcodeDialogDelgate)
        {
            // Sets the window-wide default dialog scheme as well as the per-dialog scheme below.
            // The window-wide value stays in place after this dialog closes.
            this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;


            var dialogSettings = new MetroDialogSettings
            {
                AffirmativeButtonText = Translations.Ok,
                NegativeButtonText = Translations.Cancel,
                FirstAuxiliaryButtonText = Translations.Cancel,
                ColorScheme = MetroDialogColorScheme.Accented,
                AnimateShow = true,
            };
            // The dialog is given this window and the same settings. Its DataContext is the model,
            // so its bindings act on the caller's object.
            var dialog = new CylaLia.PDC.UI.Dialogs.AddEntryDialog(this, dialogSettings);
            dialog.DataContext = model;

            var result = await this.ShowCustomInputAsync(Translations.ChooseMORDetails, dialog, dialogSettings);
            if (result != null && afterBarcodeDialogDelgate != null && result.ToString() == "BarcodeAddEntryResult")
                afterBarcodeDialogDelgate(true);
        }
        /// <summary>
        /// Quick-issue variant. The dialog is built with this window but shown on PickpackWindow,
        /// and the delegate runs only for the result text "BarcodeQuickIssueResult".
        /// </summary>
        internal async void ShowQuickIssueDialog(IssuePickManager model, AfterBarcodeDialogDelgate afterBarcodeDialogDelgate)
        {
            this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;


            var dialogSettings = new MetroDialogSettings
            {
                AffirmativeButtonText = Translations.Ok,
                NegativeButtonText = Translations.Cancel,
                FirstAuxiliaryButtonText = Translations.Cancel,
                ColorScheme = MetroDialogColorScheme.Accented,
                AnimateShow = true,
            };
            var dialog = new QuickIssueDialog(this, dialogSettings);
            dialog.DataContext = model;

            var result = await PickpackWindow.ShowCustomInputAsync("Quick Issue", dialog, dialogSettings);
            if (result != null && afterBarcodeDialogDelgate != null && result.ToString() == "BarcodeQuickIssueResult")
                afterBarcodeDialogDelgate(true);
        }
        /// <summary>
        /// Static version that works on any MetroWindow and any IProgressAsync source, with the
        /// progress text supplied by the caller. On success it closes the window when forceClose is
        /// true, which is the default. On failure the window stays open.
        /// </summary>
        public static async void ShowProgress(MetroWindow window, IProgressAsync entry, String ProgressMessage, bool forceClose = true)
        {
            try
            {
                int autoCloseDialogAfter = 3000;
                if (EmployeePanelModel._UserSettings != null)
                {
                    if (EmployeePanelModel._UserSettings.U_DelayClDialog.HasValue)
                    {
                        if (EmployeePanelModel._UserSettings.U_DelayClDialog.Value > 0)
                        {
                            autoCloseDialogAfter = EmployeePanelModel._UserSettings.U_DelayClDialog.Value * 1000;
                        }
                    }
                }
                var mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AnimateHide = true,
                    AutoCloseDialogAfter = autoCloseDialogAfter

                };

                ProgressDialogController controler = await window.ShowProgressAsync(Translations.ProgressTitle, ProgressMessage, settings: mySettings);
                controler.SetIndeterminate();
                // Waits three seconds before the first poll of AddingDocument, as the
                // pick-and-pack variant does.
                await Delay(3000);
                while (entry.AddingDocument)
                {
                    await Delay(500);
                }
                await controler.CloseAsync();

                if (string.IsNullOrEmpty(entry.LastDocumentAddMessage))
                {
                    await window.ShowMessageAsync(Translations.DocumentAddedTitle, Translations.DocumentAddedMessage, settings: mySettings);
                    // window.Close runs only after the success message has closed, so the message
                    // is seen before the window goes away.
                    if (forceClose)
                    {
                        window.Close();
                    }
                }
                else
                {
                    mySettings.AutoCloseDialogAfter = autoCloseDialogAfter;
                    await window.ShowMessageAsync(Translations.DocumentNotAddedTitle, string.Format(Translations.DocumentNotAddedMessage, entry.LastDocumentAddMessage), settings: mySettings);
                }
            }
            catch (AggregateException err)
            {
                if (err.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, err.InnerException.Message, err.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, err.Message, err);
                }

            }
            catch (Exception err)
            {
                logger.Log(NLog.LogLevel.Error, err.Message, err);
            }
        }
        /// <summary>
        /// Pick-and-pack variant for a given window. After success it may close the window and open
        /// the window for the opposite movement. Unlike the other variants it does not call
        /// SetIndeterminate, so the progress dialog keeps its default state.
        /// </summary>
        internal async void ShowProgress(MahApps.Metro.Controls.MetroWindow window, BasePickPackManager entry, String ProgressMessage)
        {
            try
            {
                int autoCloseDialogAfter = 3000;
                if (EmployeePanelModel._UserSettings != null)
                {
                    if (EmployeePanelModel._UserSettings.U_DelayClDialog.HasValue)
                    {
                        if (EmployeePanelModel._UserSettings.U_DelayClDialog.Value > 0)
                        {
                            autoCloseDialogAfter = EmployeePanelModel._UserSettings.U_DelayClDialog.Value * 1000;
                        }
                    }
                }
                var mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AnimateHide = true,
                    AutoCloseDialogAfter = autoCloseDialogAfter
                };

                ProgressDialogController controler = await window.ShowProgressAsync(Translations.ProgressTitle, ProgressMessage, settings: mySettings);
                await Delay(3000);
                while (entry.AddingDocument)
                {
                    await Delay(500);
                }
                await controler.CloseAsync();

                if (string.IsNullOrEmpty(entry.LastDocumentAddMessage))
                {
                    await window.ShowMessageAsync(Translations.DocumentAddedTitle, Translations.DocumentAddedMessage, settings: mySettings);

                    // closed records whether this call closed the window. The follow-on window
                    // logic below runs only when it did.
                    bool closed = false;
                    // The window stays open when it is GlobalWindow, a
                    // WeightDocumentSelectionWindow or a WeightMngtBoardWindow, or when the static
                    // BasePickPackManager.IsKeepVisible is set.
                    if (window != GlobalWindow && !(window is WeightDocumentSelectionWindow) && !(window is WeightMngtBoardWindow) && !BasePickPackManager.IsKeepVisible)
                    {
                        window.Close();
                        closed = true;
                    }

                    // Opening a follow-on window needs a tile and a window that was closed. It is
                    // skipped while the tile parent's blockOpenNextPickAndPackWindow is set.
                    if (entry.BaseTile != null && closed)
                        if (!entry.BaseTile.Parent.blockOpenNextPickAndPackWindow)
                        {
                            // After an issue with openReceiptAfterIssue set, the tile's receipts
                            // command runs and the block flag is set. For example, an issue with
                            // openReceiptAfterIssue true and the block false opens receipts and
                            // sets the block to true. Later successful movements under that parent
                            // then open nothing further until the flag is cleared.
                            if (entry.Type == BasePickPackManager.MovmentType.Issue && entry.BaseTile.Parent.openReceiptAfterIssue)
                            {
                                entry.BaseTile.OpenInventoryReceipts.Execute(null);
                                entry.BaseTile.Parent.blockOpenNextPickAndPackWindow = true;
                                // return leaves the method at once, so the receipt check below is
                                // never reached after an issue has opened receipts.
                                return;
                            }

                            // Mirror case: after a receipt with openIssueAfterReceipt set, the
                            // issues window is opened and further follow-on windows are blocked in
                            // the same way.
                            if (entry.Type == BasePickPackManager.MovmentType.Receipt && entry.BaseTile.Parent.openIssueAfterReceipt)
                            {
                                entry.BaseTile.OpenInventoryIssues.Execute(null);
                                entry.BaseTile.Parent.blockOpenNextPickAndPackWindow = true;
                                return;
                            }
                        }
                }
                else
                {
                    mySettings.AutoCloseDialogAfter = autoCloseDialogAfter;
                    await window.ShowMessageAsync(Translations.DocumentNotAddedTitle, string.Format(Translations.DocumentNotAddedMessage, entry.LastDocumentAddMessage), settings: mySettings);

                }
            }

            catch (AggregateException err)
            {
                if (err.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, err.InnerException.Message, err.InnerException);

                }
                else
                {
                    logger.LogException(LogLevel.Error, err.Message, err);
                }
            }
            catch (Exception err)
            {
                logger.Log(LogLevel.Error, err.Message, err);
            }
        }
        /// <summary>
        /// Asks for a date and time no earlier than mindDate and reports it through del. It passes
        /// (true, picked value) when the dialog returns a value, or (false, DateTime.Now) when it
        /// returns null.
        /// </summary>
        internal async void GetDateTimeFromView(TimeRegistryEntry.AcomplishTaskDelegate del, DateTime mindDate, bool isEndTime)
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;


                var dialogSettings = new MetroDialogSettings
                {

                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,

                };

                var dialog = new DateDialog(this, dialogSettings);

                // The preset is the later of the current time and mindDate, so the dialog never
                // opens on a time before its minimum.
                var now = DateTime.Now < mindDate ? mindDate : DateTime.Now;
                dialog.Date = now;
                dialog.MinDate = mindDate;
                dialog.DateFormat = CylaLia.PDC.Data.Model.BaseModel.DateTimeFormat;
                dialog.Culture = CylaLia.PDC.Data.Model.BaseModel.DateCulture;
                dialog.IsEndTime = isEndTime;
                // Counts the whole minutes from mindDate to the preset, rounded down. For example,
                // mindDate 08:00 and a current time of 09:30:40 give 90. A mindDate in the future
                // makes now equal to it, which gives 0.
                dialog.MinutesAmmount = (int)Math.Floor((now - mindDate).TotalMinutes);
                var result = await this.ShowCustomInputAsync(Translations.SelectDate, dialog, dialogSettings);

                // A non-null result is cast to DateTime, so the dialog has to return a boxed
                // DateTime. Any other type throws InvalidCastException, which is logged, and del
                // is then not called.
                del(result != null, result != null ? (DateTime)result : DateTime.Now);
            }
            catch (AggregateException err)
            {
                if (err.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, err.InnerException.Message, err.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, err.Message, err);
                }
            }
            catch (Exception err)
            {
                logger.Log(NLog.LogLevel.Error, err.Message, err);
            }

        }
        /// <summary>
        /// Shows the report parameter dialog for the collection and returns that same collection
        /// instance in every case, whether the dialog is confirmed, cancelled or fails. The dialog
        /// result is never read, so values reach the caller only through what the dialog sets on
        /// this collection.
        /// </summary>
        internal async Task<ObservableCollection<ReportParameter>> GetReportParamDialog(ObservableCollection<ReportParameter> reportParams)
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                var dialogSettings = new MetroDialogSettings
                {

                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,

                };

                var dialog = new ReportParametersDialog(this, dialogSettings);

                var now = DateTime.Now;
                dialog.Date = now;
                dialog.ReportParams = reportParams;
                // MinDate equals the preset time and MinutesAmmount is fixed at 10.
                // GetDateTimeFromView instead derives both from a minimum date.
                dialog.MinDate = now;
                dialog.DateFormat = CylaLia.PDC.Data.Model.BaseModel.DateTimeFormat;
                dialog.Culture = CylaLia.PDC.Data.Model.BaseModel.DateCulture;
                dialog.IsEndTime = true;
                dialog.MinutesAmmount = 10;
                var result = await this.ShowCustomInputAsync(Translations.ReportParemeters, dialog, dialogSettings);

                return reportParams;
            }
            catch (AggregateException err)
            {
                if (err.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, err.InnerException.Message, err.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, err.Message, err);
                }
                return reportParams;
            }
            catch (Exception err)
            {
                logger.Log(NLog.LogLevel.Error, err.Message, err);
                return reportParams;
            }

        }
        /// <summary>
        /// Shows an OK-only message on window, or on this window when none is given. It returns
        /// true only for an affirmative result, and false for any other result or a caught
        /// exception.
        /// </summary>
        public async Task<bool> ShowMessageDialog(string Msg, string tilte, MetroWindow window = null)
        {
            try
            {
                if (window == null)
                {
                    window = this;
                }

                // The window-wide scheme is set on this window even when the message is shown on
                // another window.
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                int autoCloseDialogAfter = 3000;
                if (EmployeePanelModel._UserSettings != null)
                {
                    if (EmployeePanelModel._UserSettings.U_DelayClDialog.HasValue)
                    {
                        if (EmployeePanelModel._UserSettings.U_DelayClDialog.Value > 0)
                        {
                            autoCloseDialogAfter = EmployeePanelModel._UserSettings.U_DelayClDialog.Value * 1000;
                        }
                    }
                }

                var mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.No,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                    AutoCloseDialogAfter = autoCloseDialogAfter

                };

                // MessageDialogStyle.Affirmative shows only the OK button, so the No and Cancel
                // texts in the settings are not displayed.
                var result = await window.ShowMessageAsync(tilte, Msg, MessageDialogStyle.Affirmative, settings: mySettings);
                return result == MessageDialogResult.Affirmative ? true : false;
            }

            catch (AggregateException err)
            {
                if (err.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, err.InnerException.Message, err.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, err.Message, err);
                }
                return false;
            }
            catch (Exception err)
            {
                logger.Log(NLog.LogLevel.Error, err.Message, err);
                return false;
            }
        }
    }
}
