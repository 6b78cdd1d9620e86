/*
 * Shows a date-picking dialog inside a MahApps Metro window and returns the chosen DateTime, or
 * null when cancelled. Date and MinutesAmmount are two views of one value. Property-changed
 * callbacks keep them in step by converting between an absolute time and whole minutes past
 * MinDate, and a static flag stops the two callbacks from re-entering each other.
 * WaitForButtonPressAsync attaches button and key handlers that complete a TaskCompletionSource,
 * and each handler detaches all of them first. Dialog_Loaded, hooked by the settings constructor,
 * copies button captions and accent styling from the dialog settings.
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
using System.Globalization;
using Xceed.Wpf.Toolkit;

namespace CylaLia.PDC.UI.Dialogs
{

    /// <summary>
    /// Interaction logic for DateDialog.xaml
    /// </summary>
    public partial class DateDialog
    {
        /// <summary>
        /// Static logger used by the catch blocks of WaitForButtonPressAsync.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        // ############################################################################

        public static readonly DependencyProperty MessageProperty = DependencyProperty
            .Register("Message", typeof(string), typeof(DateDialog),
                new PropertyMetadata(null));

        // ############################################################################

        public static readonly DependencyProperty InputProperty = DependencyProperty
          .Register("Input", typeof(string), typeof(DateDialog),
              new PropertyMetadata(null));

        // ############################################################################

        public static readonly DependencyProperty AffirmativeButtonTextProperty =
            DependencyProperty.Register("AffirmativeButtonText", typeof(string), typeof(DateDialog),
                new PropertyMetadata("OK"));

        // ############################################################################

        /// <summary>
        /// Gets or sets the text of the negative button.
        /// </summary>
        /// <value>The negative button text.</value>
        public static readonly DependencyProperty NegativeButtonTextProperty =
            DependencyProperty.Register("NegativeButtonText", typeof(string), typeof(DateDialog),
                new PropertyMetadata("Cancel"));

        // ############################################################################

        public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
            "Date", typeof(DateTime), typeof(DateDialog), new PropertyMetadata(DateTime.Now, OnDateChanged));
        // ############################################################################

        public static readonly DependencyProperty CultureProperty = DependencyProperty.Register(
           "Culture", typeof(CultureInfo), typeof(DateDialog), new PropertyMetadata(CultureInfo.InvariantCulture));

        // ############################################################################

        public static readonly DependencyProperty DateFormatProperty = DependencyProperty.Register(
            "DateFormat", typeof(string), typeof(DateDialog), new PropertyMetadata("yyyy/MM/dd HH:mm"));
        // ############################################################################

        public static readonly DependencyProperty IsEndTimeProperty = DependencyProperty
            .Register("IsEndTime", typeof(bool), typeof(DateDialog),
                new PropertyMetadata(false));


        // ############################################################################

        public static readonly DependencyProperty MinutesAmmountProperty = DependencyProperty.Register(
            "MinutesAmmount", typeof(int), typeof(DateDialog), new PropertyMetadata(0, OnMinutesAmmountPropertyChanged));

        // ############################################################################

        public static bool dateOrMinutesChanging = false;

        /// <summary>
        /// Runs whenever MinutesAmmount changes. A non-negative value moves Date to MinDate plus
        /// that many minutes, so MinDate 08:00 with 45 gives Date 08:45. A negative value is
        /// replaced by the minutes recomputed from the current Date, so with Date 09:30 it snaps
        /// back to 90.
        /// </summary>
        private static void OnMinutesAmmountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (dateOrMinutesChanging == false)
            {
                // Raised before either property is written, so the nested callback that the write
                // below triggers finds the flag set and returns without writing anything.
                dateOrMinutesChanging = true;
                try
                {
                    DateDialog dd = d as DateDialog;
                    if (dd.MinutesAmmount >= 0)
                    {
                        dd.Date = dd.MinDate.AddMinutes(dd.MinutesAmmount);
                    }
                    else
                    {
                        // Math.Floor rounds toward negative infinity. 89.5 minutes becomes 89, and
                        // a Date 30 seconds before MinDate becomes -1, which is stored as is
                        // because the guard suppresses the re-entrant callback.
                        dd.MinutesAmmount = (int)Math.Floor((dd.Date - dd.MinDate).TotalMinutes);
                    }
                }
                finally
                {
                    // Cleared in finally so that an exception while writing cannot leave the flag
                    // set; because the field is static, a stuck flag would stop syncing in every
                    // DateDialog.
                    dateOrMinutesChanging = false;
                }
            }
        }

        /// <summary>
        /// Keeps MinutesAmmount in step when Date is written directly by storing the whole minutes
        /// elapsed since MinDate; Date 10:15:59 with MinDate 10:00 gives 15.
        /// </summary>
        private static void OnDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dateOrMinutesChanging)
            {
                try
                {
                    // Set inside the try here, unlike in the minutes callback, with the same
                    // effect: the write below re-enters OnMinutesAmmountPropertyChanged, which
                    // sees the flag and leaves Date untouched.
                    dateOrMinutesChanging = true;
                    DateDialog dd = d as DateDialog;
                    dd.MinutesAmmount = (int)Math.Floor((dd.Date - dd.MinDate).TotalMinutes);
                }
                finally
                {
                    dateOrMinutesChanging = false;
                }
            }
        }

        // ############################################################################

        public static readonly DependencyProperty MinDateProperty = DependencyProperty.Register(
            "MinDate", typeof(DateTime), typeof(DateDialog), new PropertyMetadata(DateTime.Now));
        // ############################################################################


        /// <summary>
        /// Initializes a new instance of the <see cref="DateDialog"/> class.
        /// </summary>
        /// <param name="parentWindow">The parent window this dialog appears in.</param>
        public DateDialog(MetroWindow parentWindow)
          : this(parentWindow, null)
        {
        }



        /// <summary>
        /// This parameterless form runs only InitializeComponent: it passes no base dialog
        /// arguments, merges no dictionary and adds no Loaded hook.
        /// </summary>
        public DateDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateDialog"/> class.
        /// </summary>
        /// <param name="parentWindow">The parent window this dialog appears in.</param>
        /// <param name="settings">Customized settings.</param>
        public DateDialog(MetroWindow parentWindow, MetroDialogSettings settings)
     : base(parentWindow, settings)
        {
            // Merged before InitializeComponent so that the dictionary's resources exist while the
            // XAML markup loads.
            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("../UI/Resources/BaseControlDictionary.xaml", UriKind.RelativeOrAbsolute) });
            InitializeComponent();
            // Defers the caption and colour setup in Dialog_Loaded until the dialog has loaded.
            this.Loaded += Dialog_Loaded;
        }

        /// <summary>
        /// Waits for button press asynchronous.
        /// </summary>
        /// <returns>Task&lt;object&gt;.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Reviewed. Suppression is OK here.")]
        public override Task<object> WaitForButtonPressAsync()
        {
            // Completed by whichever handler fires first. The task is returned at once and stays
            // pending until a click or key press completes it.
            var tcs = new TaskCompletionSource<object>();
            try
            {
                // Focus is queued on the dispatcher instead of being set inline, so it runs after
                // the current work item and ends on the date control, where Return confirms
                // through affirmativeKeyHandler.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Focus();
                    this.DateControl.Focus();
                }));

                // cleanups
                RoutedEventHandler negativeHandler = null;
                // The handler variables are declared as null before cleanUpHandlers so the lambda
                // captures the variables themselves and removes the delegates assigned to them
                // further down.
                KeyEventHandler negativeKeyHandler = null;
                RoutedEventHandler affirmativeHandler = null;
                KeyEventHandler affirmativeKeyHandler = null;
                KeyEventHandler escapeKeyHandler = null;

                // Clean up method to be ran when button is clicked or Esc is pressed.
                Action cleanUpHandlers = () =>
                {
                    // remove the handler from the dialog
                    this.KeyDown -= escapeKeyHandler;
                    // affirmativeKeyHandler is attached to both DateControl and the affirmative
                    // button, so it is removed from both.
                    DateControl.KeyDown -= affirmativeKeyHandler;
                    PART_NegativeButton.Click -= negativeHandler;
                    PART_AffirmativeButton.Click -= affirmativeHandler;
                    PART_NegativeButton.KeyDown -= negativeKeyHandler;
                    PART_AffirmativeButton.KeyDown -= affirmativeKeyHandler;
                };

                // Add a key handler to the dialog itself for the Esc key.
                escapeKeyHandler = (sender, e) =>
                {
                    // KeyDown bubbles, so Escape pressed on any child reaches this handler unless
                    // a child marks it handled; the result is null, the same as cancelling.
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
                affirmativeKeyHandler = (sender, e) =>
                {
                    // Return on the date control or the affirmative button confirms. Date is read
                    // at the moment of the key press and boxed into the task's object result.
                    if (e.Key == Key.Return)
                    {
                        cleanUpHandlers();
                        tcs.TrySetResult(Date);
                    }
                };

                // Negative button path
                negativeHandler = (sender, e) => { cleanUpHandlers(); tcs.TrySetResult(null); e.Handled = true; };
                // Click paths also mark the routed event handled. TrySetResult returns false once
                // the task is complete, so a second trigger changes nothing.
                affirmativeHandler = (sender, e) => { cleanUpHandlers(); tcs.TrySetResult(Date); e.Handled = true; };



                // wire up handlers 
                PART_NegativeButton.KeyDown += negativeKeyHandler;
                PART_AffirmativeButton.KeyDown += affirmativeKeyHandler;
                DateControl.KeyDown += affirmativeKeyHandler;
                this.KeyDown += escapeKeyHandler;
                PART_NegativeButton.Click += negativeHandler;
                PART_AffirmativeButton.Click += affirmativeHandler;


                // Returned still pending; the caller awaits it to learn the outcome.
                return tcs.Task;
            }
            catch (AggregateException ax)
            {
                // Logs the inner exception when there is one, because it carries the underlying
                // cause.
                if (ax.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ax.InnerException.Message, ax.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ax.Message, ax);
                }
                // After a failure the task is returned uncompleted, and any handlers wired before
                // the throw can still complete it.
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
            // Replaces the OK and Cancel defaults registered above with the captions from
            // DialogSettings.
            this.AffirmativeButtonText = DialogSettings.AffirmativeButtonText;
            this.NegativeButtonText = DialogSettings.NegativeButtonText;

            if (DialogSettings.ColorScheme == MetroDialogColorScheme.Accented)
            {
                // FindResource searches the element and application resources and throws if the
                // key is absent; the as cast gives null if the resource is not a Style.
                this.PART_NegativeButton.Style = this.FindResource("HighlightedSquareButtonStyle") as Style;

                // SetResourceReference makes the foreground a dynamic reference, so it follows the
                // BlackColorBrush resource if that resource is replaced later.
                DateControl.SetResourceReference(System.Windows.Controls.Control.ForegroundProperty, "BlackColorBrush");

            }
        }

        public bool IsEndTime
        {
            get { return (bool)GetValue(IsEndTimeProperty); }
            set { SetValue(IsEndTimeProperty, value); }
        }

        /// <summary>
        /// Whole minutes between MinDate and Date; writing this moves Date, as described in
        /// OnMinutesAmmountPropertyChanged.
        /// </summary>
        public int MinutesAmmount
        {
            get { return (int)GetValue(MinutesAmmountProperty); }
            set { SetValue(MinutesAmmountProperty, value); }
        }

        /// <summary>
        /// The default pattern uses a 24-hour clock with minutes and no seconds.
        /// </summary>
        public string DateFormat
        {
            get { return (string)GetValue(DateFormatProperty); }
            set { SetValue(DateFormatProperty, value); }
        }

        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty); }
            set { SetValue(CultureProperty, value); }
        }

        /// <summary>
        /// The default comes from DateTime.Now evaluated once, when the type's static fields are
        /// initialised, so every new dialog starts from that same instant until Date is set.
        /// </summary>
        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }


        /// <summary>
        /// Zero point for MinutesAmmount. MinDate has no change callback, so changing it alone
        /// recomputes neither Date nor MinutesAmmount.
        /// </summary>
        public DateTime MinDate
        {
            get { return (DateTime)GetValue(MinDateProperty); }
            set { SetValue(MinDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text of the message on the dialog.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return (string)this.GetValue(MessageProperty); }
            set { this.SetValue(MessageProperty, value); }
        }

        public string Input
        {
            get { return (string)this.GetValue(InputProperty); }
            set { this.SetValue(InputProperty, value); }
        }


        /// <summary>
        /// Gets or sets the text of the affirmative button.
        /// </summary>
        /// <value>The affirmative button text.</value>
        public string AffirmativeButtonText
        {
            get { return (string)GetValue(AffirmativeButtonTextProperty); }
            set { SetValue(AffirmativeButtonTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text of the negative button.
        /// </summary>
        /// <value>The negative button text.</value>
        public string NegativeButtonText
        {
            get { return (string)GetValue(NegativeButtonTextProperty); }
            set { SetValue(NegativeButtonTextProperty, value); }
        }
    }
}
