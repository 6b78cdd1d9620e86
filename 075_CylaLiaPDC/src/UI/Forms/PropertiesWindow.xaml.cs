/*
 * Window whose two Visibility dependency properties, both collapsed by default, let bound XAML
 * show or hide a tools report and an extra column. Each new instance records itself in the static
 * LastWindow. A static helper shows the operator login dialog over any MetroWindow, reports the
 * outcome to an optional callback, and returns the employee or null.
 */
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.PDC.UI.Dialogs;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// Interaction logic for PropertiesWindow.xaml
    /// </summary>
    public partial class PropertiesWindow : MetroWindow
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the most recently constructed instance, because the constructor overwrites it each
        /// time.
        /// </summary>
        public static PropertiesWindow LastWindow { get; set; }
        /// <summary>
        /// Registered so XAML can bind to ToolsReport; the wrapper property below only forwards to
        /// GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty ToolsReportProperty = DependencyProperty.Register("ToolsReport", typeof(Visibility), typeof(PropertiesWindow), new PropertyMetadata(Visibility.Collapsed));
        public Visibility ToolsReport
        {
            get { return (Visibility)GetValue(ToolsReportProperty); }
            set { SetValue(ToolsReportProperty, value); }
        }
        /// <summary>
        /// Same pattern as ToolsReport, also collapsed until something sets or binds it.
        /// </summary>
        public static readonly DependencyProperty ShowWordlColumnProperty = DependencyProperty.Register("ShowWordlColumn", typeof(Visibility), typeof(PropertiesWindow), new PropertyMetadata(Visibility.Collapsed));
        public Visibility ShowWordlColumn
        {
            get { return (Visibility)GetValue(ShowWordlColumnProperty); }
            set { SetValue(ShowWordlColumnProperty, value); }
        }
        public PropertiesWindow()
        {
            InitializeComponent();
            LastWindow = this;
        }

        /// <summary>
        /// Shows the operator login over window (a properties or input/output window) and returns the logged-in employee, or null on cancel or error.
        /// </summary>
        public static async Task<EmplInfo> ShowLoginDialog(MetroWindow window, MainWindow.AfterLoginDialogDelegate afterDialogDelegate)
        {
            try
            {
                // Sets the host window's default dialog scheme as well as the settings passed to
                // this dialog.
                window.MetroDialogOptions.ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented;
                MahApps.Metro.Controls.Dialogs.MetroDialogSettings mset = new MahApps.Metro.Controls.Dialogs.MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                var d = new RunAsDialog(window, mset);
                var result = await DialogManager.ShowCustomInputAsync(window, Translations.Login, d, mset);
                // The callback gets success as result != null and the employee through an as cast,
                // so a non-null result of another type reports true with a null employee; the same
                // cast decides the return value.
                if (afterDialogDelegate != null) afterDialogDelegate(result != null, result as EmplInfo);
                return (result as EmplInfo);
            }
            catch (AggregateException ex)
            {
                // Prefers the inner exception for the log; both catch branches return null without
                // invoking the callback.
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
