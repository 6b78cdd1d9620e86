/*
 * Shows a three-way choice inside a MahApps Metro window and reports it through a task: "T" from
 * the time-booking button, "Q" from the quantity-registration button, and null from the negative
 * button or Esc. WaitForButtonPressAsync creates a TaskCompletionSource and attaches a click and a
 * Return-key handler to each button, plus an Esc handler on the dialog. Every handler detaches all
 * of them before completing the task. Dialog_Loaded copies the captions and the accent style from
 * the dialog settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls.Primitives;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Threading;
using NLog;

namespace CylaLia.PDC.UI.Dialogs
{

    /// <summary>
    /// Interaction logic for DownTimeDecisionDialog.xaml
    /// </summary>
    public partial class DownTimeDecisionDialog
    {
        /// <summary>
        /// Static logger used by the catch blocks of WaitForButtonPressAsync.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        // ############################################################################

        public string AffirmativeButtonText
        {
            get { return (string)GetValue(AffirmativeButtonTextProperty); }
            set { SetValue(AffirmativeButtonTextProperty, value); }
        }

        /// <summary>
        /// Defaults to OK; Dialog_Loaded overwrites it with DialogSettings.AffirmativeButtonText.
        /// </summary>
        public static readonly DependencyProperty AffirmativeButtonTextProperty =
            DependencyProperty.Register("AffirmativeButtonText", typeof(string), typeof(DownTimeDecisionDialog),
                new PropertyMetadata("OK"));

        // ############################################################################

        public string NegativeButtonText
        {
            get { return (string)GetValue(NegativeButtonTextProperty); }
            set { SetValue(NegativeButtonTextProperty, value); }
        }

        public static readonly DependencyProperty NegativeButtonTextProperty =
            DependencyProperty.Register("NegativeButtonText", typeof(string), typeof(DownTimeDecisionDialog),
                new PropertyMetadata("Cancel"));


        /// <summary>
        /// Initializes a new instance of the <see cref="DownTimeDecisionDialog"/> class.
        /// </summary>
        /// <param name="parentWindow">The parent window this dialog appears in.</param>
        public DownTimeDecisionDialog(MetroWindow parentWindow)
          : this(parentWindow, null)
        {
        }



        /// <summary>
        /// This parameterless form only loads the XAML and passes nothing to the base dialog.
        /// </summary>
        public DownTimeDecisionDialog()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Initializes a new instance of the <see cref="DownTimeDecisionDialog"/> class.
        /// </summary>
        /// <param name="parentWindow">The parent window this dialog appears in.</param>
        /// <param name="settings">Customized settings.</param>
        public DownTimeDecisionDialog(MetroWindow parentWindow, MetroDialogSettings settings)
     : base(parentWindow, settings)
        {
            // Merged before InitializeComponent so that the dictionary's resources exist while the
            // XAML loads.
            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("../UI/Resources/BaseControlDictionary.xaml", UriKind.RelativeOrAbsolute) });
            InitializeComponent();
        }

        /// <summary>
        /// Waits for button press asynchronous.
        /// </summary>
        /// <returns>Task&lt;object&gt;.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Reviewed. Suppression is OK here.")]
        public override Task<object> WaitForButtonPressAsync()
        {
            // Stays pending until a handler completes it; TrySetResult turns any later trigger
            // into a no-op.
            var tcs = new TaskCompletionSource<object>();
            try
            {
                // Focus goes to the dialog itself, not to a button. Esc therefore reaches
                // escapeKeyHandler straight away, while Return does nothing until a button has
                // focus.
                Dispatcher.BeginInvoke(new Action(() => this.Focus()));

                // cleanups
                RoutedEventHandler negativeHandler = null;
                // Declared as null first so cleanUpHandlers captures the variables and later
                // removes the delegates assigned below.
                KeyEventHandler negativeKeyHandler = null;
                RoutedEventHandler timeBookingHandler = null;
                KeyEventHandler timeBookingKeyHandler = null;
                RoutedEventHandler qtyRegisterHandler = null;
                KeyEventHandler qtyRegisterKeyHandler = null;
                KeyEventHandler escapeKeyHandler = null;
                // Clean up method to be ran when button is clicked or Esc is pressed.
                Action cleanUpHandlers = () =>
                {

                    // remove the handler from the dialog
                    this.KeyDown -= escapeKeyHandler;
                    // Seven subscriptions are removed together (Esc, plus a Click and a KeyDown
                    // handler per button), so no second outcome can be signalled after the first.
                    PART_NegativeButton.Click -= negativeHandler;
                    PART_TimeBooking.Click -= timeBookingHandler;
                    PART_QtyRegistration.Click -= qtyRegisterHandler;
                    PART_NegativeButton.KeyDown -= negativeKeyHandler;
                    PART_TimeBooking.KeyDown -= timeBookingKeyHandler;
                    PART_QtyRegistration.KeyDown -= qtyRegisterKeyHandler;

                };

                // Add a key handler to the dialog itself for the Esc key.
                escapeKeyHandler = (sender, e) =>
                {
                    if (e.Key == Key.Escape)
                    {
                        cleanUpHandlers();
                        tcs.TrySetResult(null);
                    }
                };
                negativeKeyHandler = (sender, e) =>
                {
                    if (e.Key == Key.Return)
                    {
                        cleanUpHandlers();
                        tcs.TrySetResult(null);
                    }
                };
                timeBookingKeyHandler = (sender, e) =>
                {
                    if (e.Key == Key.Return)
                    {
                        cleanUpHandlers();
                        // Return on the time-booking button gives the same "T" result as clicking
                        // it, and Return on the quantity button gives "Q".
                        tcs.TrySetResult("T");
                    }
                };
                qtyRegisterKeyHandler = (sender, e) =>
                {
                    if (e.Key == Key.Return)
                    {
                        cleanUpHandlers();
                        tcs.TrySetResult("Q");
                    }
                };

                // Negative button path
                negativeHandler = (sender, e) => { cleanUpHandlers(); tcs.TrySetResult(null); e.Handled = true; };
                // Click handlers set e.Handled so the click stops routing once the choice is made.
                timeBookingHandler = (sender, e) => { cleanUpHandlers(); tcs.TrySetResult("T"); e.Handled = true; };
                qtyRegisterHandler = (sender, e) => { cleanUpHandlers(); tcs.TrySetResult("Q"); e.Handled = true; };

                // wire up handlers 
                PART_NegativeButton.KeyDown += negativeKeyHandler;
                PART_TimeBooking.KeyDown += timeBookingKeyHandler;
                // The order of subscription does not matter; each button gets one Click handler
                // and one KeyDown handler.
                PART_QtyRegistration.Click += qtyRegisterHandler;
                this.KeyDown += escapeKeyHandler;
                PART_NegativeButton.Click += negativeHandler;
                PART_TimeBooking.Click += timeBookingHandler;
                PART_QtyRegistration.KeyDown += qtyRegisterKeyHandler;


                return tcs.Task;
            }
            catch (AggregateException ax)
            {
                // Logs the inner exception when present, because it holds the underlying cause.
                if (ax.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ax.InnerException.Message, ax.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ax.Message, ax);
                }
                // After a failure the task is returned uncompleted, and any handlers already wired
                // can still complete it.
                return tcs.Task;
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
                return tcs.Task;
            }

        }

        /// <summary>
        /// Handles the Loaded event of the Dialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            this.AffirmativeButtonText = DialogSettings.AffirmativeButtonText;
            this.NegativeButtonText = DialogSettings.NegativeButtonText;

            // Only the accented scheme restyles the negative button; other schemes keep the style
            // from the XAML.
            if (DialogSettings.ColorScheme == MetroDialogColorScheme.Accented)
            {
                this.PART_NegativeButton.Style = this.FindResource("HighlightedSquareButtonStyle") as Style;
            }
        }
    }
}
