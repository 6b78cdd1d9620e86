/*
 * Shows a MahApps Metro dialog for adding an entry and reports through WaitForButtonPressAsync
 * whether it was confirmed. That method attaches click and key handlers to the two PART_ buttons
 * and to the dialog. Every path that completes the task detaches them and completes a single
 * TaskCompletionSource. Only an affirmative click yields the string BarcodeAddEntryResult, and
 * only when CanAdd finds both an operation and a resource on the AddEntryModel DataContext. Every
 * other exit yields null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Threading;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;


namespace CylaLia.PDC.UI.Dialogs
{
    public partial class AddEntryDialog : BaseMetroDialog
    {
        /// <summary>
        /// Builds the XAML without merging the base control dictionary, unlike the constructors
        /// that take a window.
        /// </summary>
        public AddEntryDialog() {
            InitializeComponent(); }
        public AddEntryDialog(MetroWindow parentWindow) : this(parentWindow, null) { }

        public AddEntryDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {

            // Merged before InitializeComponent so the XAML can resolve resources from it while
            // loading.
            var resourceDictionary = new ResourceDictionary
            {
                Source = new Uri(@"../UI/Resources/BaseControlDictionary.xaml", UriKind.RelativeOrAbsolute)
            };
            Resources.MergedDictionaries.Add(resourceDictionary);
            InitializeComponent();
        }

        public override Task<object> WaitForButtonPressAsync()
        {
            // Focus is queued on the dispatcher, so it runs after this call and keyboard input,
            // including Escape, goes to the dialog.
            Dispatcher.BeginInvoke(new Action(() => this.Focus()));
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
            RoutedEventHandler negativeHandler = null;
            KeyEventHandler negativeKeyHandler = null;
            RoutedEventHandler affirmativeHandler = null;
            KeyEventHandler affirmativeKeyHandler = null;
            KeyEventHandler escapeKeyHandler = null;
            Action<object, RoutedEventArgs> negativeAclick = null;

            // Detaches all five handlers. Each completing path calls it first, so the dialog stops
            // reacting once the task is done.
            Action cleanUpHandlers = () =>
            {

                this.KeyDown -= escapeKeyHandler;
                PART_NegativeButton.Click -= negativeHandler;
                PART_AffirmativeButton.Click -= affirmativeHandler;
                PART_NegativeButton.KeyDown -= negativeKeyHandler;
                PART_AffirmativeButton.KeyDown -= affirmativeKeyHandler;
            };
            // Escape pressed anywhere within the dialog cancels with a null result.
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
                if ((e.Key == Key.Return))
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };
            // Return on the affirmative button completes with null, the same as cancelling, and
            // does not consult CanAdd.
            affirmativeKeyHandler = (sender, e) =>
            {
                if (e.Key == Key.Return)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };
            negativeAclick = (sender, e) =>
            {
                cleanUpHandlers();
                tcs.TrySetResult(null);
            };
            // Marks the cancel click handled so it stops bubbling.
            negativeHandler = new RoutedEventHandler((sender, e) => { negativeAclick(sender, e); e.Handled = true; });
            // A click while CanAdd is false leaves every handler attached and the event unhandled,
            // so the dialog stays open for another attempt.
            affirmativeHandler = new RoutedEventHandler((sender, e) =>
            {
                if (!CanAdd())
                {
                    e.Handled = false;
                    return;
                }
                cleanUpHandlers();
                tcs.TrySetResult("BarcodeAddEntryResult");
                e.Handled = true;
            });
            PART_NegativeButton.KeyDown += negativeKeyHandler;
            PART_AffirmativeButton.KeyDown += affirmativeKeyHandler;
            this.KeyDown += escapeKeyHandler;
            PART_NegativeButton.Click += negativeHandler;
            PART_AffirmativeButton.Click += affirmativeHandler;

            return tcs.Task;
        }

        /// <summary>
        /// Requires DataContext to be an AddEntryModel. Returns true only when both
        /// SelectedOperation and Resource are non-null.
        /// </summary>
        bool CanAdd() => (this.DataContext as Data.Model.AddEntryModel).SelectedOperation!=null &&
            (this.DataContext as Data.Model.AddEntryModel).Resource != null;
        #region Dependency Properties

        public static readonly DependencyProperty AffirmativeButtonTextProperty =
            DependencyProperty.Register("AffirmativeButtonText", typeof(string), typeof(RFIDAssignmentDialog), new PropertyMetadata("OK"));

        public static readonly DependencyProperty NegativeButtonTextProperty =
            DependencyProperty.Register("NegativeButtonText", typeof(string), typeof(RFIDAssignmentDialog), new PropertyMetadata("Cancel"));
        #endregion

        #region Properties
        public string AffirmativeButtonText
        {
            get { return (string)GetValue(AffirmativeButtonTextProperty); }
            set { SetValue(AffirmativeButtonTextProperty, value); }
        }
        public string NegativeButtonText
        {
            get { return (string)GetValue(NegativeButtonTextProperty); }
            set { SetValue(NegativeButtonTextProperty, value); }
        }

        /// <summary>
        /// Static, so one value is shared by every instance, and only this class can set it.
        /// </summary>
        public static CancellationToken CancelationToken { get; private set; }
        #endregion

        #region Events
        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Opens the combo box's drop-down as soon as it gains focus. The sender is expected to be
        /// a ComboBox.
        /// </summary>
        private void ComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox).IsDropDownOpen = true;
        }
    }
}
