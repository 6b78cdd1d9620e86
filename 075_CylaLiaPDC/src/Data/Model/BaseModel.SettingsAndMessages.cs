/*
 * Handles a time registry entry after it has been added, selects the UI culture, applies the
 * configuration at startup, moves log messages onto the UI thread, builds date formats, confirms
 * or discards settings edits, and splits a quantity across rows. ApplySettings must create the
 * static AppEngineClient before it queries the AppEngine version, and both the entry handling and
 * the settings start-up call that client. The members share the static Configuration, the
 * TempConfiguration copy being edited, and the LastMessage and Logs pair that the UI reads.
 */
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.RFID.Model;
using CylaLia.PDC.UI;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Its signature matches ThreadSaveAddMessage, so that method can be passed to
        /// Dispatcher.BeginInvoke with the event data as its argument.
        /// </summary>
        private delegate void ThreadSaveAddMessageDel(CylaLia.LogEmitter.LogEventArgs eventInfo);

        /// <summary>
        /// Being async void, the caller cannot await this method or see its exceptions, so every
        /// failure is logged here.
        /// </summary>
        async void AdddedToSystemThreadSave(TimeRegistryEntry entry, Tuple<string, string, int> selectedAltResource)
        {
            try
            {
                LastMessage = new ErrorInformation(Translations.DocumentAdded, LogLevel.Info);

                EmployeeModel.Visible = false;
                entry.ConfirmVisible = false;
                if (entry.QtyComplateModel != null)
                    entry.QtyComplateModel.Visible = false;
                if (entry.RemoveEntry)
                {
                    // The removal is awaited, so it finishes before the optional transfer to
                    // another resource starts.
                    await Task.Run(() =>
                    {
                        // The task runs on a thread-pool thread, so the collection is changed
                        // through the dispatcher. Invoke blocks until the removal is done, and
                        // only then is the stored entry updated.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            EmployeeModel.TimeEntries.Remove(entry);
                        }));
                        EmployeeModel.Visible = false;
                        if (!string.IsNullOrEmpty(entry.code))
                        {
                            // .Result blocks this worker thread. A failure comes out as an
                            // AggregateException, which faults the task, and the await rethrows it
                            // into the first catch below.
                            var time = AppEngineClient.Commands.GetTimeEntry(entry.code).Result;
                            if (time != null)
                                time.U_Status = "C";
                            var resultST = AppEngineClient.Commands.UpdateTimeTempEntry(entry.code, time).Result;

                        }
                    });
                }
                _ = EmployeeModel.ManagmentModel.Visible;
                // All three parts must be set. For example, ("R1", "R1", 0) skips the transfer
                // because Item3 is zero, and a null tuple skips it too.
                if (selectedAltResource != null && selectedAltResource.Item1 != "0" && selectedAltResource.Item2 != "0" && selectedAltResource.Item3 != 0)
                {
                    entry.SelectedAlternativeRscCode = selectedAltResource.Item1;
                    // This task is not awaited. The progress view is shown while
                    // PassToOtherResource runs, and any exception inside it is not caught by this
                    // method.
                    var t = new Task(entry.PassToOtherResource);
                    t.Start();
                    MainWindow.GlobalWindow.ShowProgress(entry);
                }
            }
            catch (AggregateException ex)
            {
                // The inner exception is the one raised by the AppEngine call, so it is logged in
                // preference to the wrapper.
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);

            }
            catch (Exception ex)
            {
                // Any other failure is logged and also shown to the user in a dialog.
                logger.Log(LogLevel.Error, ex.Message, ex);
                MainWindow.GlobalWindow.ShowMessageDialog("", ex.Message);
            }
            finally
            {
                // This runs on every path, so the busy flag is cleared even after an error. It can
                // be cleared while PassToOtherResource is still running.
                entry.Parent.Parent.BW.Executing = false;
            }
        }

        /// <summary>
        /// Sets both the WPFLocalizeExtension culture, used by XAML bindings, and
        /// Translations.Culture, used by lookups in code, so the two stay in step. The name must
        /// match a case label exactly, including case. Any other value, including null, falls to
        /// English. Any exception is swallowed, which leaves the previous culture in place.
        /// </summary>
        internal static void ApplyLanguageSettings(string lang)
        {
            try
            {
                switch (lang)
                {
                    case "Polski":
                        System.Globalization.CultureInfo PLculturePolishInfo = System.Globalization.CultureInfo.GetCultureInfo("PL");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = PLculturePolishInfo;
                        Translations.Culture = PLculturePolishInfo;
                        break;
                    case "French":
                        System.Globalization.CultureInfo FRCultureFrenchInfo = System.Globalization.CultureInfo.GetCultureInfo("FR");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = FRCultureFrenchInfo;
                        Translations.Culture = FRCultureFrenchInfo;
                        break;
                    case "Italian":
                        System.Globalization.CultureInfo ITCultureItalianInfo = System.Globalization.CultureInfo.GetCultureInfo("IT");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = ITCultureItalianInfo;
                        Translations.Culture = ITCultureItalianInfo;
                        break;
                    case "Turkish":
                        System.Globalization.CultureInfo TRCultureTurkishInfo = System.Globalization.CultureInfo.GetCultureInfo("TR");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = TRCultureTurkishInfo;
                        Translations.Culture = TRCultureTurkishInfo;
                        break;
                    case "Brazilian Portugues":
                        System.Globalization.CultureInfo PTCultureBrazilianInfo = System.Globalization.CultureInfo.GetCultureInfo("pt-BR");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = PTCultureBrazilianInfo;
                        Translations.Culture = PTCultureBrazilianInfo;
                        break;
                    case "Czech":
                        System.Globalization.CultureInfo CZCultureCzechInfo = System.Globalization.CultureInfo.GetCultureInfo("cs-CZ");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = CZCultureCzechInfo;
                        Translations.Culture = CZCultureCzechInfo;
                        break;
                    case "Japanese":
                        System.Globalization.CultureInfo JPCultureJapaneseInfo = System.Globalization.CultureInfo.GetCultureInfo("ja-JP");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = JPCultureJapaneseInfo;
                        Translations.Culture = JPCultureJapaneseInfo;
                        break;
                    case "Dutch":
                        System.Globalization.CultureInfo NLCultureDutchInfo = System.Globalization.CultureInfo.GetCultureInfo("nl-NL");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = NLCultureDutchInfo;
                        Translations.Culture = NLCultureDutchInfo;
                        break;
                    case "Chinese":
                        System.Globalization.CultureInfo ZHCulturechineseInfo = System.Globalization.CultureInfo.GetCultureInfo("zh-CN");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = ZHCulturechineseInfo;
                        Translations.Culture = ZHCulturechineseInfo;
                        break;
                    case "Spanish": 
                        System.Globalization.CultureInfo ESCultureSpanishInfo = System.Globalization.CultureInfo.GetCultureInfo("ES");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = ESCultureSpanishInfo;
                        Translations.Culture = ESCultureSpanishInfo;
                        break;
                    default:
                        System.Globalization.CultureInfo ENCultureInfo = System.Globalization.CultureInfo.GetCultureInfo("EN");
                        WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = ENCultureInfo;
                        Translations.Culture = ENCultureInfo;
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// The client is created first because the version check uses it. If that call fails for
        /// any reason, the code treats the AppEngine as the old kind. The language is applied next,
        /// and Connect runs only when AutoConnect is set.
        /// </summary>
        public void ApplySettings()
        {
            AppEngineClient = new AppEngineClient(Configuration.CommonWebAdressAppEngine);
            try
            {
                // .Result blocks the calling thread until the version request completes.
                if (IsNewAE(BaseModel.AppEngineClient.Commands.GetAEVersion().Result))
                    Configuration.IsOldAE = false;
                else
                    Configuration.IsOldAE = true;
            }
            catch
            {
                Configuration.IsOldAE = true;
            }

            ApplyLanguageSettings(Configuration.Language);
            if (Configuration.AutoConnect)
                Connect(null);
        }

        /// <summary>
        /// Called by the log emitter, possibly from another thread. Messages are dropped while no
        /// main window exists. BeginInvoke queues the update without making the emitting thread
        /// wait.
        /// </summary>
        private void LogMessageEmiter_MessageRised(LogEmitter.LogEventArgs eventInfo)
        {
            var del = new ThreadSaveAddMessageDel(ThreadSaveAddMessage);
            if (MainWindow.GlobalWindow == null)
                return;
            MainWindow.GlobalWindow.Dispatcher.BeginInvoke(del, eventInfo);
        }

        /// <summary>
        /// InvariantCulture is read-only, so each get clones it and changes the writable clone. For
        /// instance, DateFormat "dd.MM.yyyy" and TimeFormat "HH:mm" give the full pattern
        /// "dd.MM.yyyy HH:mm".
        /// </summary>
        public static System.Globalization.CultureInfo DateCulture
        {
            get
            {
                var culture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
                culture.DateTimeFormat.DateSeparator = DateSeparator;
                culture.DateTimeFormat.FullDateTimePattern = string.Format("{0} {1}", DateFormat, TimeFormat);
                return culture;
            }
        }

        /// <summary>
        /// Built the same way as DateCulture's FullDateTimePattern, so the two stay consistent.
        /// </summary>
        public static string DateTimeFormat
        {
            get
            {
                return string.Format("{0} {1}", DateFormat, TimeFormat);
            }
        }

        public static bool IsBatchFromMOR { get; internal set; }

        public static bool IsCanChangeResource { get; internal set; }

        /// <summary>
        /// Runs on the UI thread through the dispatcher. The newest message becomes LastMessage and
        /// is also kept in the Logs history.
        /// </summary>
        void ThreadSaveAddMessage(LogEmitter.LogEventArgs eventInfo)
        {
            LastMessage = new ErrorInformation(eventInfo);
            Logs.Add(LastMessage);
        }

        /// <summary>
        /// Connecting is allowed only while disconnected and while the RCP view is hidden. The
        /// parameter is ignored.
        /// </summary>
        bool CanConnect(object o)
        {
            return Status == AppStatus.Disconnected && !RCPVisible;
        }
        bool CanDisconnect(object o)
        {
            return Status == AppStatus.Connected;
        }

        /// <summary>
        /// On yes, the settings view stays open and the command of the button named "Save" is run
        /// from the visual tree. If no such button exists, nothing is saved. On no, the edits are
        /// discarded by copying the configuration again and the view is hidden.
        /// </summary>
        async void SavingSettings()
        {
            if (await MainWindow.GlobalWindow.ShowMessageYesNoDialog("", Translations.SaveSettingsQuestion, MainWindow.GlobalWindow))
            {
                SettingsVisible = true;
                var SaveButton = UIHelpers.FindVisualChildren<Button>(Application.Current.MainWindow).Where(b => b.Name == "Save").FirstOrDefault();
                if (SaveButton != null)
                {
                    SaveButton.Command.Execute(SaveButton.CommandParameter);
                }
            }
            else
            {
                CloneTempSettings();

                TempConfiguration.Color = TempConfiguration.Color;
                TempConfiguration.Theme = TempConfiguration.Theme;
                SettingsVisible = false;
            }

        }

        /// <summary>
        /// Rebuilds the editable copy from Configuration and copies the password onto it
        /// explicitly. Theme and Color are reset on both objects from the saved application
        /// settings, a fresh RFIDModel is created and initialized, and _Active is set last.
        /// </summary>
        private void CloneTempSettings()
        {
            TempConfiguration = Configuration.Clone();
            TempConfiguration.Password = Configuration.Password;
            TempConfiguration.Theme = CylaLia.PDC.Properties.Settings.Default.Theme;
            Configuration.Theme = CylaLia.PDC.Properties.Settings.Default.Theme;
            TempConfiguration.RfIdModel = new RFIDModel();
            TempConfiguration.RfIdModel.Initialize();
            TempConfiguration.Color = CylaLia.PDC.Properties.Settings.Default.Color;
            Configuration.Color = CylaLia.PDC.Properties.Settings.Default.Color;
            TempConfiguration._Active = true;

        }
        /// <summary>
        /// Rounds quantity / count to DecimalPlaces, and the last row takes the rounding remainder.
        /// For example, 10 split into 3 rows with 2 decimal places gives 3.33 per row and about
        /// 3.34 for the last row, which is not rounded again. A count below 1 returns 0 for both
        /// values.
        /// </summary>
        public static double SplitQuantity(double quantity, int count, out double lastRowQty)
        {
            if (count < 1)
            {
                lastRowQty = 0;
                return 0;
            }
            var oneRow = Math.Round(quantity / count, BaseModel.DecimalPlaces);
            lastRowQty = oneRow;
            // The comparison is exact. An even split such as 9 into 3 rows gives 3 for the last
            // row as well.
            if (oneRow * count != quantity)
                lastRowQty = oneRow + (quantity - oneRow * count);
            return oneRow;
        }

    }
}
