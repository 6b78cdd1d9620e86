/*
 * Wires up the commands of a properties window and runs its save flow. The constructor builds the
 * commands and then loads the report data. UpdateProperties saves every line at once, while
 * UpdateAs first opens a login dialog and saves from its callback. Both save commands are enabled
 * only while the Update flag is set, and each save clears it. After a successful save, a success
 * dialog is shown and the window closes itself about three seconds later; GetUDFS picks the
 * user-defined field set for the report type.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Forms;
using MahApps.Metro.Controls;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;

namespace CylaLia.PDC.Data.Model
{
    internal partial class PropertiesModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false, so both save commands are disabled until something sets Update to true.
        /// </summary>
        private bool _Update=false;
        /// <summary>
        /// Carries the window from ExecUpateAs to the login callback SaveAllAs, whose signature has
        /// no window parameter; SaveAllAs clears it in its finally block.
        /// </summary>
        private PropertiesWindow tempWindow;   
        private ObservableCollection<PropertyLine> _Lines = new ObservableCollection<PropertyLine>();
        private ObservableCollection<PropertyLine> _InputLines = new ObservableCollection<PropertyLine>();
        private ObservableCollection<PropertyLine> _OutputLines = new ObservableCollection<PropertyLine>();
        public AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems UDFItems { get; set; }
        public BaseCommand UpdateProperties { get; set; }
        public BaseCommand UpdateAs { get; set; }
        public ReportType Type { get; set; }
        public string Title { get; set; }
        internal TimeRegistryEntry Parent { get; set; }
        /// <summary>
        /// The commands are created before LoadReportData, so they exist even if loading throws.
        /// Exceptions are logged and not rethrown, so the model can come back only partly loaded.
        /// </summary>
        public PropertiesModel(ReportType Opetration,TimeRegistryEntry parent)
        {
            try
            {
                Type = Opetration;
                Parent = parent;
                // Both save commands share CanUpdate, so whether they can run follows the Update
                // flag.
                UpdateProperties = new BaseCommand(new Predicate<object>(CanUpdate), new Action<object>(ExecUpate));
                UpdateAs = new BaseCommand(new Predicate<object>(CanUpdate), new Action<object>(ExecUpateAs));
                Cancel = new BaseCommand(new Action<object>(ExecCancel));
                Print = new BaseCommand(new Action<object>(ExecPrint));
                LoadReportData(Opetration, parent);
            }
            catch (AggregateException ex)
            {
                // For an AggregateException the inner exception is logged when present, since it
                // holds the real cause.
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
        /// Raises PropertyChanged on every set, even when the value does not change.
        /// </summary>
        public bool Update
        {
            get { return _Update; }
            set
            {
                _Update = value;
                OnPropertyChanged("Update");
            }
        }

        private bool CanUpdate(object param)
        {
            return Update;
        }
        private void ExecUpate(object param)
        {
            // Uses an as cast, so a parameter that is not a PropertiesWindow gives null; the
            // dialogs then get a null window and the auto-close is skipped.
            var window = param as PropertiesWindow;
            try
            {
                // If one line throws, the earlier lines stay saved and Update stays true, so the
                // user can press save again.
                foreach (var line in Lines)
                {
                    line.Update();
                }
                Update = false;
                // Marshals the dialog onto the UI thread through the application dispatcher.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
                {
                    MainWindow.GlobalWindow.ShowMessageDialog(String.Empty, UI.Resources.Translations.Translations.Success, window);
                    // The three-second wait runs on a pool thread so the UI stays responsive; the
                    // close is then sent back to the dispatcher because window calls must run on
                    // the UI thread.
                    Task.Run(new Action(() =>
                    {
                        System.Threading.Thread.Sleep(3000);

                        if (window != null)
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => window.Close()));
                        }
                    }));
                }));
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                // Shows the exception message to the user after logging, in the same window the
                // save came from.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, UI.Resources.Translations.Translations.Error, window)));

            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, UI.Resources.Translations.Translations.Error, window)));
            }
        }
        private void ExecUpateAs(object param)
        {
            var window = param as PropertiesWindow;
            // Stored before the login dialog opens because SaveAllAs reads the window from this
            // field, not from a parameter.
            tempWindow = window;
            window.ShowLoginDialog(SaveAllAs);

        }
        private void SaveAllAs(bool success, EmplInfo info)
        {
            var window = tempWindow;
            try
            {
                // Each line is saved under the employee returned by the login dialog rather than
                // the current user; nothing is saved unless the login succeeded.
                if (!success)
                    return;
                foreach (var line in Lines)
                {
                    line.Update(info);
                }
                // Cleared only after every line has saved, which disables both save commands
                // again.
                Update = false;
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
                {
                    MainWindow.GlobalWindow.ShowMessageDialog(String.Empty, UI.Resources.Translations.Translations.Success, window);
                    Task.Run(new Action(() =>
                    {
                        System.Threading.Thread.Sleep(3000);

                        if (window != null)
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => window.Close()));
                        }
                    }));
                }));
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);
       System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, UI.Resources.Translations.Translations.Error, window)));

            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, UI.Resources.Translations.Translations.Error, window)));
            }
            finally
            {
                // Runs even on the early return after a failed login, so a stale window is never
                // reused by a later save.
                tempWindow = null;
            }
        }
        /// <summary>
        /// Sets UDFItems from the report type: Operation and Properties read two different field
        /// sets of the production order object, ItemDetails reads the item details object, and
        /// Tooling and InputOutput get a new empty UDFITems.
        /// </summary>
        private void GetUDFS(ReportType operation)
        {
            switch (operation)
            {
                case ReportType.Operation:
                    UDFItems = UDF.UDFManager.GetUDFs(AppEngine.Plugins.PDCPlugin.Models.Custom.ObjectTypes.oProductionOrder, "CT_PF_MOR13");
                    break;
                case ReportType.Properties:
                    UDFItems = UDF.UDFManager.GetUDFs(AppEngine.Plugins.PDCPlugin.Models.Custom.ObjectTypes.oProductionOrder, "CT_PF_MOR17");
                    break;
                case ReportType.ItemDetails:
                    UDFItems = UDF.UDFManager.GetUDFs(AppEngine.Plugins.PDCPlugin.Models.Custom.ObjectTypes.oItemDetails, "CT_PF_IDT4");
                    break;
                case ReportType.Tooling:
                    UDFItems = new AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems();
                    break;
                case ReportType.InputOutput:
                    UDFItems = new AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems();
                    break;
            }
            // Called on whichever set the switch chose, so every handled report type ends with
            // initialised items.
            UDFItems.InitItems();
        }
    }
}
