using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.UI;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Timers;
using System.Xml.Linq;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using CylaLia.PDC.RFID.Model;
using CylaLia.PDC.Data.Model.AppEngine;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        private delegate void ThreadSaveAddMessageDel(CylaLia.LogEmitter.LogEventArgs eventInfo);

        /// <summary>
        /// Finishes a time entry after the server has accepted it: it hides the confirm panels,
        /// removes the entry locally and closes it on the server when RemoveEntry is set, then
        /// optionally passes the work to another resource.
        /// </summary>
        private async void AdddedToSystemThreadSave(TimeRegistryEntry entry, Tuple<string, string, int> selectedAltResource)
        {
            try
            {
                LastMessage = new ErrorInformation(CylaLia.PDC.UI.Resources.Translations.Translations.DocumentAdded, LogLevel.Info);
                this.EmployeeModel.Visible = false;
                entry.ConfirmVisible = false;
                if (entry.QtyComplateModel != null)
                    entry.QtyComplateModel.Visible = false;
                if (entry.RemoveEntry)
                {
                    await Task.Run(() =>
                    {
                        // The removal runs on the UI thread, because the bound TimeEntries
                        // collection cannot be changed from this worker thread.
                        Application.Current.Dispatcher.Invoke((Action)(() => this.EmployeeModel.TimeEntries.Remove(entry)));
                        this.EmployeeModel.Visible = false;
                        if (!String.IsNullOrEmpty(entry.code))
                        {
                            // Blocking on .Result inside Task.Run keeps the UI thread free;
                            // failures arrive wrapped in AggregateException and are handled by the
                            // first catch.
                            var AEentry = AppEngineClient.Commands.GetTimeEntry(entry.code).Result;
                            if (AEentry != null)
                            {
                                // The server entry is marked with status "C" before it is written
                                // back under the same code.
                                AEentry.U_Status = "C";
                            }
                            // The update is sent even when GetTimeEntry returned null, so the
                            // server receives a null entry in that case.
                            _ = AppEngineClient.Commands.UpdateTimeTempEntry(entry.code, AEentry).Result;
                        }
                    });
                }
                _ = this.EmployeeModel.ManagmentModel.Visible;
                if (selectedAltResource != null)
                {
                    // A "0" code, a "0" name or a zero number means no alternative resource was
                    // chosen, and then nothing is passed on.
                    if (selectedAltResource.Item1 != "0" && selectedAltResource.Item2 != "0" && selectedAltResource.Item3 != 0)
                    {
                        entry.SelectedAlternativeRscCode = selectedAltResource.Item1;
                        // The pass runs on its own task while ShowProgress follows the entry on
                        // the UI side.
                        var pass = new Task(entry.PassToOtherResource);
                        pass.Start();
                        MainWindow.GlobalWindow.ShowProgress(entry);
                    }
                }
                                
            }
            catch (AggregateException ex)
            {
                // Only the innermost exception message is logged when one is present; this branch
                // shows no dialog, unlike the general catch below.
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
                MainWindow.GlobalWindow.ShowMessageDialog("", ex.Message, null);
            }
            finally
            {
                // The finally block always clears the Executing flag, whether the call succeeded
                // or failed, so the terminal can accept the next action.
                entry.Parent.Parent.BW.Executing = false;
            }
        }

        /// <summary>
        /// Maps the display name of the configured language to a culture for both
        /// WPFLocalizeExtension and the resource class; any unknown name falls back to English.
        /// </summary>
        internal static void ApplyLanguageSettings(string lang)
        {
            try
            {
                switch (lang)
                {
                    case "Polski":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("PL");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "French":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("FR");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "Italian":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("IT");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "Turkish":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("TR");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "Brazilian Portugues":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("pt-BR");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "Czech":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("cs-CZ");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "Japanese":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("ja-JP");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "Dutch":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("nl-NL");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "Chinese":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("zh-CN");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    case "Spanish":
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("ES");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;

                    default:
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo("EN");
                            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = cultureInfo;
                            Translations.Culture = cultureInfo;
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        public void ApplySettings()
        {
            // The client is rebuilt on every call, so a changed server address takes effect here.
            AppEngineClient = new AppEngineClient(Configuration.CommonWebAdressAppEngine);
            try
            {
                // If the version request fails or throws, the old protocol is assumed.
                string version = AppEngineClient.Commands.GetAEVersion().Result;
                if (this.IsNewAE(version))
                    Configuration.IsOldAE = false;
                else
                    Configuration.IsOldAE = true;
            }
            catch { Configuration.IsOldAE = true; }
            ApplyLanguageSettings(Configuration.Language);
            if (Configuration.AutoConnect)
            {
                // Auto-connect runs only after the language is set, so connection messages appear
                // in the chosen language.
                Connect(null);
            }
           
        }
       
        private void LogMessageEmiter_MessageRised(CylaLia.LogEmitter.LogEventArgs eventInfo)
        {
            // Log events can be raised from any thread; they are queued onto the window dispatcher
            // before they touch the Logs collection.
            ThreadSaveAddMessageDel threadSaveLog = new ThreadSaveAddMessageDel(ThreadSaveAddMessage);
            // Messages raised before the main window exists are dropped.
            if (MainWindow.GlobalWindow == null) return;
            MainWindow.GlobalWindow.Dispatcher.BeginInvoke(threadSaveLog, eventInfo);
        }

        public static CultureInfo DateCulture
        {
            get
            {
                // A clone is taken so that the shared InvariantCulture is never modified; a new
                // instance is built on every read.
                var ci = (CultureInfo)CultureInfo.InvariantCulture.Clone();
                ci.DateTimeFormat.DateSeparator = DateSeparator;
                ci.DateTimeFormat.FullDateTimePattern = $"{DateFormat } {TimeFormat}";
                return ci;
            }
        }

        public static string DateTimeFormat
        {
            get
            {
                return $"{DateFormat } {TimeFormat}";
            }
        }

        public static bool IsBatchFromMOR { get; internal set; }

        public static bool IsCanChangeResource { get; internal set; }

        private void ThreadSaveAddMessage(CylaLia.LogEmitter.LogEventArgs eventInfo)
        {
            LastMessage = new ErrorInformation(eventInfo);
            Logs.Add(LastMessage);

        }

        private bool CanConnect(object o)
        {
            return this.Status == AppStatus.NotConnected && RCPVisible == false;
        }
        private bool CanDisconnect(object o)
        {
            return this.Status == AppStatus.Connected;
        }
        private async void SavingSettings()
        {
            if (await MainWindow.GlobalWindow.ShowMessageYesNoDialog("", CylaLia.PDC.UI.Resources.Translations.Translations.SaveSettingsQuestion, MainWindow.GlobalWindow))
            {
                SettingsVisible = true;
                // Saving reuses the command of the button named "Save" in the main window, and
                // nothing happens if no such button is found.
                var btn = System.Windows.Application.Current.MainWindow.FindVisualChildren<Button>().Where(b => b.Name.Equals("Save")).FirstOrDefault();
                if (btn != null)
                    btn.Command.Execute(btn.CommandParameter);
            }
            else
            {
                //reeset temp settings
                CloneTempSettings();
                TempConfiguration.Color = Configuration.Color;
                TempConfiguration.Theme = Configuration.Theme;
                SettingsVisible = false;
            }
        }
        private void CloneTempSettings()
        {
            // The password is copied explicitly after Clone.
            TempConfiguration = Configuration.Clone();
            TempConfiguration.Password = Configuration.Password;
            // Theme and colour are reset in both configurations from the persisted user settings,
            // which drops any preview that was never saved.
            TempConfiguration.Theme = Properties.Settings.Default.Theme;
            Configuration.Theme = Properties.Settings.Default.Theme;
            // Each temporary copy gets a new RFID model that is initialised here.
            TempConfiguration.RfIdModel = new RFIDModel();
            TempConfiguration.RfIdModel.Initialize();

            TempConfiguration.Color = Properties.Settings.Default.Color;
            Configuration.Color = Properties.Settings.Default.Color;
            TempConfiguration._Active = true;
        }

        /// <summary>
        /// Podziel iloœæ na wskazan¹ liczbê
        /// </summary>
        /// <param name="quantity">iloœæ do podzia³u</param>
        /// <param name="count">na ile czêœci podzieliæ</param>
        /// <param name="lastRowQty">ostatni wirsz zawiera wyliczon¹ niedok³adnoœæ</param>
        public static double SplitQuantity(double quantity, int count, out double lastRowQty)
        {
            double result;
            // Zero or negative counts return 0 for both the row quantity and the last row instead
            // of dividing.
            if (count < 1)
            {
                lastRowQty = 0;
                return 0;
            }
            // Each row gets quantity / count rounded to DecimalPlaces; e.g. 10 / 3 with 2 places
            // gives 3.33 per row.
            result = Math.Round(quantity / count, BaseModel.DecimalPlaces);
            lastRowQty = result;

            // When the rounded share times count already equals quantity, the last row keeps the
            // same value as every other row.
            if (result * count != quantity)
            {
                // The last row absorbs the rounding remainder so the rows add back to quantity;
                // for 10 / 3 that is 3.33 + (10 - 9.99) = 3.34.
                lastRowQty = result + (quantity - result * count);
            }
            return result;
        }
    }
}
