/*
 * Hosts the weight wizard window and offers three helpers that show a MahApps message dialog and
 * run a caller's delegate only when the affirmative button is chosen. Each helper is async void,
 * so it returns to the caller at its first await, and callers cannot await it or learn the answer.
 * Errors raised while the dialog runs or the delegate executes are logged and swallowed.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using System;

namespace CylaLia.PDC.UI.Forms
{
    public partial class WeightWizardWindow : MetroWindow
    {
        /// <summary>
        /// One NLog logger shared by every instance of the window.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();


        public WeightWizardWindow()
        {
            InitializeComponent();
        }
        public async void ShowMessageDialog(string Msg, string tilte, Delegate del)
        {
            try
            {
                // Sets the window's default dialog scheme as well as the per-call settings below.
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.Yes,
                    NegativeButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.No,
                    FirstAuxiliaryButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };

                // AffirmativeAndNegative shows two buttons; any result other than Affirmative
                // leaves del uninvoked.
                MessageDialogResult result = await DialogManager.ShowMessageAsync(this, tilte, Msg, MessageDialogStyle.AffirmativeAndNegative, mySettings);
                if (result == MessageDialogResult.Affirmative)
                {

                    // DynamicInvoke passes no arguments, so del must take none; anything the
                    // delegate throws arrives wrapped in TargetInvocationException and lands in
                    // the general catch.
                    del.DynamicInvoke();
                }
            }
            catch (AggregateException ae)
            {
                // Only the inner exception is logged when there is one, since it carries the real
                // cause.
                if (ae.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception e)
            {
                // Logged, not rethrown; the caller is never told of the failure.
                logger.Log(LogLevel.Error, e.Message, e);

            }
        }

        /// <summary>
        /// Same Yes/No flow and error handling as ShowMessageDialog; the dialog shows only tilte
        /// and Msg.
        /// </summary>
        public async void ShowMessageDialogConfirmWeight(string Msg, string tilte, double netWeight, double grossWeight, double tareWeight, Delegate del)
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.Yes,
                    NegativeButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.No,
                    FirstAuxiliaryButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };

                MessageDialogResult result = await DialogManager.ShowMessageAsync(this, tilte, Msg, MessageDialogStyle.AffirmativeAndNegative, mySettings);
                if (result == MessageDialogResult.Affirmative)
                {

                    del.DynamicInvoke();
                }
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);

            }
        }
        public async void ShowInitWeightDialog(string Msg, string tilte, Delegate del)
        {
            try
            {
                this.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

                // Only the affirmative text is set, while the style below still asks for a
                // negative button, whose text is left to the settings defaults.
                MetroDialogSettings mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.Ok,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };

                MessageDialogResult result = await DialogManager.ShowMessageAsync(this, tilte, Msg, MessageDialogStyle.AffirmativeAndNegative, mySettings);
                if (result == MessageDialogResult.Affirmative)
                {
                    // del runs only after OK; closing by the other button does nothing.
                    del.DynamicInvoke();
                }
            }
            catch (AggregateException ae)
            {
                if (ae.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);

            }
        }
        
    }
}
