/*
 * Window that can show the operator login dialog over itself. The login method builds Ok/Cancel
 * dialog settings, shows a RunAsDialog as custom input, passes the outcome to an optional
 * callback, and returns the result cast to EmplInfo. Any caught exception is logged and yields
 * null without calling the callback.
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
    /// Interaction logic for QCPropertiesWindow.xaml
    /// </summary>
    public partial class QCPropertiesWindow : MetroWindow
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        public QCPropertiesWindow()
        {
            InitializeComponent();
        }
        public async Task<EmplInfo> ShowLoginDialog(MainWindow.AfterLoginDialogDelegate afterDialogDelegate)
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented;
                MahApps.Metro.Controls.Dialogs.MetroDialogSettings mset = new MahApps.Metro.Controls.Dialogs.MetroDialogSettings()
                {
                    AffirmativeButtonText = Translations.Ok,
                    NegativeButtonText = Translations.Cancel,
                    FirstAuxiliaryButtonText = Translations.Cancel,
                    ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented,
                    AnimateShow = true
                };
                var d = new RunAsDialog(this, mset);
                var result = await DialogManager.ShowCustomInputAsync(this, Translations.Login, d, mset);
                // Success is judged by a non-null result while the employee comes from an as cast,
                // so the two can disagree if the dialog returns another type.
                if (afterDialogDelegate != null) afterDialogDelegate(result != null, result as EmplInfo);
                return (result as EmplInfo);
            }
            catch (AggregateException ex)
            {
                // Logs the inner exception when present, as it holds the underlying error.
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
