/*
 * Shows a MahApps Metro dialog where the user picks a reason, a start and end date and remarks,
 * and returns the choice through the task from WaitForButtonPressAsync. That method attaches click
 * and key handlers to the two PART_ buttons and to the dialog itself. Every path that completes
 * the task first detaches all of them, then completes a single TaskCompletionSource: with null for
 * cancel, or with an ActivityResult for confirm. Setting DateFrom or DateTo rebuilds the Duration
 * text, and only Duration raises PropertyChanged. Picking an order entry rebuilds AvailbleReasons,
 * sorted either by number or by text.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;
using System.Threading.Tasks;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System.Linq;
using System.Windows.Interop;
using WPFLocalizeExtension.Engine;
using CylaLia.PDC.UI.Resources.Translations;


namespace CylaLia.PDC.UI.Dialogs
{
    public partial class ActivityDialog : BaseMetroDialog, INotifyPropertyChanged
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public ActivityDialog(MetroWindow parentWindow) : this(parentWindow, null) {   }

        /// <summary>
        /// The control dictionary is merged before InitializeComponent so the XAML can resolve
        /// resources from it while loading. Dialog_Loaded is hooked here to apply the caption and
        /// style settings later.
        /// </summary>
        public ActivityDialog(MetroWindow parentWindow, MetroDialogSettings settings) : base(parentWindow, settings)
        {
            var resourceDictionary = new ResourceDictionary
            {
                Source = new Uri(@"../UI/Resources/BaseControlDictionary.xaml", UriKind.RelativeOrAbsolute)
            };
            Resources.MergedDictionaries.Add(resourceDictionary);
            InitializeComponent();
            Loaded += Dialog_Loaded;
        }

        public override Task<object> WaitForButtonPressAsync()
        {
            // Every completing handler uses TrySetResult, so a late key or click after completion
            // cannot throw or change the result.
            var tcs = new TaskCompletionSource<object>();
            try
            {
                // Focus is queued on the dispatcher, so it runs after the current dispatcher work
                // rather than inside this call. This lets keyboard input, Escape included, reach
                // the dialog.
                Dispatcher.BeginInvoke(new Action(() => this.Focus()));
                // These handlers are declared as null first so cleanUpHandlers and the lambdas
                // below can capture variables that are only assigned further down.
                RoutedEventHandler negativeHandler = null;
                KeyEventHandler negativeKeyHandler = null;
                RoutedEventHandler affirmativeHandler = null;
                KeyEventHandler affirmativeKeyHandler = null;
                KeyEventHandler escapeKeyHandler = null;
                Action<object, RoutedEventArgs> negativeAclick = null;

                // Detaches all five handlers. Each completing path calls it first, so a finished
                // dialog no longer reacts to keys or clicks.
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
                // Return on the affirmative button goes through affirmativeHandler, so keyboard
                // confirmation gets the same validation as a click.
                affirmativeKeyHandler = (sender, e) =>
                {
                    if (e.Key == Key.Return)
                    {
                        affirmativeHandler(sender, e);
                    }
                };
                negativeAclick = (sender, e) =>
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                };
                // Marks the click handled so it stops bubbling once the dialog has been cancelled.
                negativeHandler = new RoutedEventHandler((sender, e) => { negativeAclick(sender, e); e.Handled = true; });
                // Confirms only when a reason is selected and DateTo is strictly after DateFrom;
                // otherwise the handlers stay attached and the dialog stays open. For example,
                // 10:00 to 10:00 is refused and 10:00 to 10:01 is accepted. The result carries
                // Item1 of the reason tuple, not its text.
                affirmativeHandler = new RoutedEventHandler((sender, e) => 
                {
                    if (this.SelectedReason!=null && DateTo > DateFrom) { 
                    cleanUpHandlers();
                    tcs.TrySetResult(new ActivityResult(Remarks, SelectedReason.Item1,DateFrom,DateTo));
                    }
                    e.Handled = true;
                });
                PART_AffirmativeButton.KeyDown += affirmativeKeyHandler;
                this.KeyDown += escapeKeyHandler;
                PART_NegativeButton.KeyDown += negativeKeyHandler;
                PART_NegativeButton.Click += negativeHandler;
                PART_AffirmativeButton.Click += affirmativeHandler;

                return tcs.Task;
            }
            catch (AggregateException e)
            {
                // Logs the inner exception when there is one, otherwise the wrapper itself, and
                // then returns the same task.
                if (e.InnerException!=null)
                    logger.LogException(NLog.LogLevel.Error,e.InnerException.Message,e.InnerException);
                    else
                    logger.LogException(NLog.LogLevel.Error,e.Message,e);
                return tcs.Task;
            }
            catch (Exception e)
            {
                // Any other failure while wiring handlers is logged at Error level, and the task
                // is returned as it stands.
                logger.Log(NLog.LogLevel.Error, e.Message, e);
                return tcs.Task;
            }
        }

        /// <summary>
        /// Holds the confirmed input. Type holds Item1 of the selected reason, and start and end
        /// hold the chosen range.
        /// </summary>
        public class ActivityResult
        {
            public ActivityResult(string remarks, int item1,DateTime from, DateTime to)
            {
                Remarks = remarks;
                Type = item1;
                start = from;
                end = to;
            }

            #region Properties

            public string Remarks { get; set; }
            public int Type { get; set; }
            public DateTime start { get; set; }
            public DateTime end { get; set; }
            #endregion
        }

        #region Properties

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
        #endregion
        #region Dependency Properties

        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(ActivityDialog), new PropertyMetadata(null));

        public static readonly DependencyProperty InputProperty =
            DependencyProperty.Register("Input", typeof(string), typeof(ActivityDialog), new PropertyMetadata(null));

        public static readonly DependencyProperty AffirmativeButtonTextProperty =
            DependencyProperty.Register("AffirmativeButtonText", typeof(string), typeof(ActivityDialog), new PropertyMetadata("OK"));

        public static readonly DependencyProperty NegativeButtonTextProperty =
            DependencyProperty.Register("NegativeButtonText", typeof(string), typeof(ActivityDialog), new PropertyMetadata("Cancel"));

        /// <summary>
        /// Stays null until a reason is chosen, and the affirmative handler refuses to complete
        /// while it is null.
        /// </summary>
        public static readonly DependencyProperty SelectedReasonProperty =
            DependencyProperty.Register("SelectedReason", typeof(Tuple<int,string>), typeof(ActivityDialog), new PropertyMetadata(null));

        public static readonly DependencyProperty RemarksProperty =
            DependencyProperty.Register("Remarks", typeof(string), typeof(ActivityDialog), new PropertyMetadata(null), null);

        /// <summary>
        /// Defaults to the invariant culture rather than the current UI culture.
        /// </summary>
        public static readonly DependencyProperty CultureProperty =
    DependencyProperty.Register("Culture", typeof(CultureInfo), typeof(ActivityDialog), new PropertyMetadata(CultureInfo.InvariantCulture));

        public static readonly DependencyProperty DateFormatProperty =
            DependencyProperty.Register("DateFormat", typeof(string), typeof(ActivityDialog), new PropertyMetadata("yyyy/MM/dd HH:mm"));
        #endregion

        /// <summary>
        /// Both dates start at DateTime.MinValue. _Duration stays empty until either date is first
        /// set.
        /// </summary>
        DateTime _DateFrom=new DateTime();
        DateTime _DateTo=new DateTime();
        string _Duration="";
        /// <summary>
        /// These are plain properties that raise no change notification for themselves; each set
        /// only refreshes Duration.
        /// </summary>
        public DateTime DateFrom { get { return _DateFrom; } set { _DateFrom = value; SetDuration(); } }
        public DateTime DateTo { get { return _DateTo; } set { _DateTo = value;  SetDuration(); } }
        public string Duration { get { return _Duration; } set { _Duration = value; OnPropertyChanged("Duration"); } }
        /// <summary>
        /// Rounds the span to whole minutes, then splits it into hours and minutes with integer
        /// division. For example, 08:00 to 09:45 gives 105 minutes, so 1 hour with 45 left. A span
        /// of -90 minutes gives -1h -30m because division truncates toward zero. Convert.ToInt32
        /// throws OverflowException once the span passes int.MaxValue minutes, roughly 4,080 years.
        /// </summary>
        public void SetDuration()
        {
            int totMinutes = Convert.ToInt32((DateTo - DateFrom).TotalMinutes);
            int hours = totMinutes / 60;
            totMinutes -= hours * 60;
            // The label prefix comes from the localized Translations resource.
            Duration = $"{Translations.Duration}: {hours.ToString()}h {totMinutes.ToString()}m";
        }

        private static bool ValidateRemarsk(object value)
        {
            string mask = value as string;
            var result = string.IsNullOrEmpty(mask); 
            return result;
        }


        public string Remarks { get { return (string)GetValue(RemarksProperty); } set { SetValue(RemarksProperty, value); } }
        
        public ObservableCollection<Tuple<int, string>> AvailbleReasons { get { return (ObservableCollection<Tuple<int, string>>)GetValue(AvailbleReasonsProperty); } set { SetValue(AvailbleReasonsProperty, value); } }
        public Tuple<int, string> SelectedReason { get { return (Tuple<int,string>)GetValue(SelectedReasonProperty); } set { SetValue(SelectedReasonProperty, value);  } }

        /// <summary>
        /// OrderList has no default, so it is null until assigned.
        /// </summary>
        public ObservableCollection<Tuple<int, string>> OrderList { get { return (ObservableCollection<Tuple<int, string>>)GetValue(OrderListProperty); } set { SetValue(OrderListProperty, value); } }
        public Tuple<int, string> SelectedOrderElem { get { return (Tuple<int,string>)GetValue(SelectedOrderElemProperty); } set { SetValue(SelectedOrderElemProperty, value);  } }

        /// <summary>
        /// The default collection is a single instance stored in the metadata, so every dialog that
        /// never assigns its own list shares it.
        /// </summary>
        public static readonly DependencyProperty AvailbleReasonsProperty =
            DependencyProperty.Register("AvailbleReasons", typeof(ObservableCollection<Tuple<int,string>>), typeof(ActivityDialog), new PropertyMetadata(new ObservableCollection<Tuple<int,string>>()));

        public static readonly DependencyProperty OrderListProperty =
                   DependencyProperty.Register("OrderList", typeof(ObservableCollection<Tuple<int, string>>), typeof(ActivityDialog), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedOrderElemProperty =
            DependencyProperty.Register("SelectedOrderElem", typeof(Tuple<int, string>), typeof(ActivityDialog), new PropertyMetadata(null));


        public string Message { get { return (string)GetValue(MessageProperty); } set { SetValue(MessageProperty, value); } }
        public string Input { get { return (string)GetValue(InputProperty); } set { SetValue(InputProperty, value); } }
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

        #region Events
        /// <summary>
        /// Copies the button captions from DialogSettings, replacing the OK and Cancel defaults
        /// from the property metadata.
        /// </summary>
        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            AffirmativeButtonText = this.DialogSettings.AffirmativeButtonText;
            NegativeButtonText = this.DialogSettings.NegativeButtonText;

            // With the accented colour scheme, the negative button takes
            // HighlightedSquareButtonStyle. FindResource throws if that key cannot be found.
            if (DialogSettings.ColorScheme == MetroDialogColorScheme.Accented)
            {
                PART_NegativeButton.Style = FindResource("HighlightedSquareButtonStyle") as Style;
            }
        }
        #endregion


        #region Custom Methods

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Copies the delegate to a local first, so a subscriber removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// Re-sorts the reasons by the selected order entry: Item1 equal to 1 sorts by the reasons'
        /// numbers, and any other value sorts by their text. For example, (2,"A") and (1,"B")
        /// become 1,2 under order 1 and A,B otherwise. A new collection is assigned, so bindings
        /// see a new instance. With no selection, nothing changes.
        /// </summary>
        private void orderCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedOrderElem != null) { 
            if (SelectedOrderElem.Item1 == 1)
            {
                AvailbleReasons = new ObservableCollection<Tuple<int, string>>(AvailbleReasons.OrderBy(p => p.Item1).ToList());
            }
            else
            {
                AvailbleReasons = new ObservableCollection<Tuple<int, string>>(AvailbleReasons.OrderBy(p => p.Item2).ToList());
            }
            }
        }
    }
}
