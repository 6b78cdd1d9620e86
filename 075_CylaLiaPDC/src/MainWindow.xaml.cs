/*
 * Hosts the application's main shell window. On load it creates a BaseModel as the DataContext,
 * wires the shared barcode scanner once, loads configuration from a local file or saved settings,
 * and applies settings. Clicks and closing the log dropdown pull keyboard focus back onto the
 * window, and closing the window ends the whole process. The async helpers show MahApps custom
 * dialogs (filter, employee picker, countdown, task selection) and hand back the chosen value, or
 * null after logging any exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Properties;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.Data.Model.Filters;
using CylaLia.PDC.UI;
using CylaLia.PDC.UI.Dialogs;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
namespace CylaLia.PDC
{
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// A single static logger is shared by every instance; all handlers below log through it
        /// instead of rethrowing.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Assigned in MainWindow_Loaded, so it stays null until the first window has finished
        /// loading.
        /// </summary>
        internal static MainWindow GlobalWindow = null;
        
        /// <summary>
        /// Awaitable pause built on a one-shot System.Timers.Timer. Elapsed runs on a thread-pool
        /// thread and completes the TaskCompletionSource, which resumes the awaiting code. Example:
        /// Delay(500) resumes after about half a second.
        /// </summary>
        public static async Task Delay(double milliseconds)
        {
            var tcs = new TaskCompletionSource<bool>();
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Elapsed += (obj, args) =>
            {
                tcs.TrySetResult(true);
            };
            timer.Interval = milliseconds;
            // AutoReset false makes Elapsed fire only once, so the task is completed a single
            // time.
            timer.AutoReset = false;
            timer.Start();
            await tcs.Task;
        }
        /// <summary>
        /// These static references are shared by the whole application, not by one window instance,
        /// and are not assigned in this file.
        /// </summary>
        internal static UI.Forms.PickAndPackWindow PickpackWindow { get; set; }
        internal static UI.Forms.QuickBookingWindow QuickBookingWindow { get; set; }
        internal static UI.Forms.WeightDocumentSelectionWindow _WeightDocumentSelectionWindow { get; set; }
        internal static UI.Forms.WeightWizardWindow WeightWizardWindow { get; set; }


        /// <summary>
        /// Yields null whenever DataContext is not a BaseModel, which includes any access before
        /// MainWindow_Loaded assigns the model.
        /// </summary>
        internal BaseModel Model { get { return DataContext as BaseModel; } }
        private bool ConfirmClose = false;
        internal MainWindow root;

        /// <summary>
        /// Precedence is the local configuration file, then the Settings.Default.Configuration
        /// string, then a default Configuration. Any exception is logged and also produces a fresh
        /// default, so callers receive an object rather than an exception.
        /// </summary>
        private Data.Configurations.Configuration LoadConfiguration()
        {
            try
            {
                string localConfiguration = Data.Configurations.Configuration.LocalPath;
                Data.Configurations.Configuration configuration = null;
                // Example: if the local file exists, the settings string is ignored even when it
                // is non-empty.
                if (File.Exists(localConfiguration))
                {
                    configuration = Data.Configurations.Configuration.DeSerialize(File.ReadAllText(localConfiguration));
                }
                else if (!string.IsNullOrEmpty(Settings.Default.Configuration))
                {
                    configuration = Data.Configurations.Configuration.DeSerialize(Settings.Default.Configuration);
                }
                else
                {
                    // Returns before DecryptPassword, so only deserialized configurations go
                    // through decryption.
                    return new Data.Configurations.Configuration();

                }
                // If DeSerialize yields null, this call throws and the general catch below falls
                // back to a default configuration.
                configuration.DecryptPassword();
                return configuration;
            }
            catch (AggregateException ex)
            {
                // The inner exception is preferred because it carries the underlying cause that
                // the AggregateException wraps.
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);

                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
                return new Data.Configurations.Configuration();
            }
            catch (Exception e)
            {
                logger.Log(NLog.LogLevel.Error, "LoadConfiguration Error", e);
                return new Data.Configurations.Configuration();
            }
        }




        private DateTime lastPressDate = DateTime.Now;
        private string sequence = string.Empty;
        /// <summary>
        /// Only event wiring and logging happen here; model creation and configuration loading wait
        /// for the Loaded event.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            this.Loaded += MainWindow_Loaded;
            Closed += MainWindow_Closed;

            // The logged version comes from the assembly's AssemblyFileVersionAttribute.
            string PDCVersion = ProductInformationModel.GetAssemblyAttribute<System.Reflection.AssemblyFileVersionAttribute>().Version;
            logger.Log(NLog.LogLevel.Info, "PDC Version: " + PDCVersion);
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // Terminates the whole process, including any other open windows such as the static
            // ones above.
            Environment.Exit(0);
        }

        /// <summary>
        /// Order matters here. The model becomes the DataContext before the Model property is used,
        /// and Configuration and AdvancedConfig are assigned before InitFilterCollections and
        /// ApplySettings run, so any read of them there gets the loaded values.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                this.logsCombo.DropDownClosed += DropClosed;
                this.MouseLeftButtonDown += LeftMouse;
                GlobalWindow = this;
                BaseModel model = new BaseModel();
                DataContext = model;
                // The static flag keeps BarcodeScan from being subscribed twice. Only the first
                // model created is attached to the scanner event.
                if (!BaseModel.isBarcodeScannerInitialize)
                {
                    BaseModel.MainBarcodeScanner.BarcodeScan += model.BarcodeScan;
                    BaseModel.isBarcodeScannerInitialize = true;
                }
                BaseModel.Configuration = LoadConfiguration();
                BaseModel.AdvancedConfig = new AdvConfigurations("AddtConfig.config");

                BaseModel.InitFilterCollections();
                Model.ApplySettings();

                BaseModel.SetScannerKey(this);
            }
            catch (FileNotFoundException)
            {
                System.Windows.MessageBox.Show(Translations.ProcessForceAPINotInstalled,"", MessageBoxButton.OK, MessageBoxImage.Error);
                Close();
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);

                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, e);
            }
        }

        /// <summary>
        /// After the log dropdown closes, focus is cleared from the combo and moved onto the window
        /// itself.
        /// </summary>
        private void DropClosed(object sender, EventArgs e)
        {
            try
            {
                // Clearing focus first makes the following SetFocusedElement and Keyboard.Focus
                // calls move focus from whatever control held it.
                Keyboard.ClearFocus();
                FocusManager.SetFocusedElement(this, this);
                Keyboard.Focus(this);
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, e);
            }
        }

        /// <summary>
        /// Any left click on the window takes focus away from child controls and returns it to the
        /// window.
        /// </summary>
        private void LeftMouse(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled stops further routing of this click.
                e.Handled = true;
                Keyboard.ClearFocus();
                FocusManager.SetFocusedElement(this, this);
                Keyboard.Focus(this);
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);

                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, e);
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it or observe its errors, so every exception is
        /// caught and logged here. The dialog's return value is discarded; the dialog receives the
        /// FilterManager as both its DataContext and its FilterManager property.
        /// </summary>
        internal async void ShowFilterDialog(FilterManager manager, AfterDialogDelegate deleg,string type)
        {
            try
            {
                // This also changes the window's default dialog color scheme, not just the
                // settings built below.
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialoSettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                FilterDialog dialog = new FilterDialog(this, dialoSettings);
                dialog.DataContext = manager;
                dialog.FilterManager = manager;
                await this.ShowCustomInputAsync(Translations.Filter, dialog, dialoSettings);
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                    return;
                }
                logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the selected employee as an (empID, full name) tuple, or null on cancel, on a
        /// non-tuple result, or on any error.
        /// </summary>
        internal async Task<Tuple<int, string>> ShowEmploYeeSelector()
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialoSettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                EmployeeAssignmentGialog dialog = new EmployeeAssignmentGialog(this, dialoSettings);
                List<Tuple<int, string>> employees = new List<Tuple<int, string>>();

                // Blocking on .Result means query failures surface as AggregateException, which is
                // handled by the first catch. IsHana selects which variant of the query is used.
                dynamic emplResult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GET_CYLALIA_EMPLS, BaseModel.Configuration.IsHana)).Result;



                if (emplResult != null)
                {
                    foreach (dynamic empl in emplResult)
                    {
                        // Employees are de-duplicated by full name, ignoring case, and the first
                        // empID seen is kept. Example: "Ann Lee" (id 4) followed by "ann lee" (id
                        // 9) yields only (4, "Ann Lee"). A non-numeric empID makes int.Parse
                        // throw, so the method returns null.
                        if (!employees.Any(emp => emp.Item2.Equals($"{empl.firstName.Value} {empl.lastName.Value}", StringComparison.CurrentCultureIgnoreCase)))
                            employees.Add(new Tuple<int, string>(int.Parse(empl.empID.Value), $"{empl.firstName.Value} {empl.lastName.Value}"));
                    }
                }
                dialog.Employees = employees;
                // The as cast gives null when the dialog returns anything other than a tuple.
                return await this.ShowCustomInputAsync(Translations.Employee, dialog, dialoSettings) as Tuple<int,string>;
            }
            catch (AggregateException ex)
            {

                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);

                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
                return null;
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                return null;
            }
        }   
        
        /// <summary>
        /// Returns the dialog's string result, or null when it returns another type or an error
        /// occurs.
        /// </summary>
        public async Task<string> ShowCountDownDialog()
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialoSettings = new MetroDialogSettings()
                {
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                CountDownDialog dialog = new CountDownDialog(this, dialoSettings, 10);
                

                // The dialog is placed over whichever MetroWindow is currently active, falling
                // back to this window. If more than one window reports IsActive, SingleOrDefault
                // throws and the method returns null.
                MetroWindow parentWindow = System.Windows.Application.Current.Windows.OfType<MetroWindow>().Where(x => x.IsActive == true).SingleOrDefault() ;
                if (parentWindow == null)
                {
                    parentWindow = this;
                }

                return (await parentWindow.ShowCustomInputAsync(Translations.AutoLogOut, dialog, dialoSettings) as string);

            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);

                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
                return null;
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the tasks picked in the dialog, or null on cancel, on a result of another type,
        /// or on any error.
        /// </summary>
        internal async Task<List<TaskData>> ShowCloseAllTasks(List<TaskData> tasks)
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                MetroDialogSettings dialoSettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                CloseAllTasksDialog dialog = new CloseAllTasksDialog(this, dialoSettings);
                dialog.Tasks = tasks;
                // The dialog is given the incoming list through its Tasks property, and the list
                // it returns is passed through unchanged.
                List<TaskData> result = await this.ShowCustomInputAsync(Translations.SelectTasks, dialog, dialoSettings) as List<TaskData>;
                if (result != null)
                {
                 
                    return result;
                }
                return null;
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);

                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
                return null;
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                return null;
            }
        }
    }

}
