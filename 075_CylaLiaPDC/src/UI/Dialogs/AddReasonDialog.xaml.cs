/*
 * Shows a modal reason picker inside a MahApps Metro window and hands the caller the chosen reason
 * when it closes. The caller sets the list, the message, whether a quantity is asked for and other
 * dependency properties, then awaits WaitForButtonPressAsync. That method wires the button and key
 * handlers to one TaskCompletionSource. The affirmative click resolves it only after Filled()
 * accepts the input, and GetResult() copies the bound values into a ReasonRepresentation. Cancel,
 * Escape and Return all resolve the task with null. Every outcome first runs a shared cleanup that
 * detaches all the handlers.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CylaLia.PDC.Data.Model;
namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for AddReasonDialog.xaml
    /// </summary>
    public partial class AddReasonDialog : BaseMetroDialog
    {

       
        public AddReasonDialog(MetroWindow parentWindow)
            : this(parentWindow, null)
        {
        }

        /// <summary>
        /// Adds the shared control dictionary to this dialog's merged resources before
        /// InitializeComponent runs. The relative URI is resolved against the XAML's base location.
        /// </summary>
        public AddReasonDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
                var dictToAdd = new ResourceDictionary();
            dictToAdd.Source = new Uri("../UI/Resources/BaseControlDictionary.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(dictToAdd);
            InitializeComponent();
        }

        public override Task<object> WaitForButtonPressAsync()
        {
            // Queued at dispatcher priority, so focus moves to the reason combo only after the
            // current work ends and the dialog is on screen. Setting it synchronously here could
            // happen before the combo can take focus.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.Focus();
                this.combo.Focus();
            }));

            // First, I need to get a task
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();

            // Second, I need some handlers for the possible outcomes
            RoutedEventHandler negativeHandler = null;
            KeyEventHandler negativeKeyHandler = null;
            RoutedEventHandler affirmativeHandler = null;
            KeyEventHandler affirmativeKeyHandler = null;
            KeyEventHandler escapeKeyHandler = null;

            // Third, I will need an action that cleans up the handlers
            Action cleanUpHandlers = null;
            // Detaches all five handlers, so a later click or key press cannot reach a completed
            // task. The handlers are declared as null variables first so this lambda and the
            // handlers can refer to each other.
            cleanUpHandlers = () =>
                {
                    this.KeyDown -= escapeKeyHandler;
                    PART_NegativeButton.Click -= negativeHandler;
                    PART_AffirmativeButton.Click -= affirmativeHandler;
                    PART_NegativeButton.KeyDown -= negativeKeyHandler;
                    PART_AffirmativeButton.KeyDown -= affirmativeKeyHandler;
                };


            // Fourth, I will create the handlers, and have them invoke the cleanup() action as appropriate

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

            affirmativeKeyHandler = (sender, e) =>
            {
                if (e.Key == Key.Return)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };

            // Marking the click handled stops it from bubbling further once the dialog has
            // resolved as cancelled.
            negativeHandler = (sender, e) =>
            {
                cleanUpHandlers();
                tcs.TrySetResult(null);

                e.Handled = true;
            };

            // When Filled() rejects the input, the handler returns without cleanup. The task stays
            // pending and the dialog stays open, so the user can fix the selection and click
            // again.
            affirmativeHandler = (sender, e) =>
            {
                if (!Filled())
                {
                    e.Handled = false;
                    return;
                }

                cleanUpHandlers();
                tcs.TrySetResult(GetResult());

                e.Handled = true;
            };

            // The key handlers are attached before the click handlers. The order has no effect,
            // because any one of them detaches all the others.
            PART_NegativeButton.KeyDown += negativeKeyHandler;
            PART_AffirmativeButton.KeyDown += affirmativeKeyHandler;
            this.KeyDown += escapeKeyHandler;
            // Finally, I will add the handlers to the buttons, and return the task
            PART_NegativeButton.Click += negativeHandler;
            PART_AffirmativeButton.Click += affirmativeHandler;

            return tcs.Task;
        }

        /// <summary>
        /// Passes only when a reason is selected. A quantity is required only while the quantity
        /// field is shown. For example, with QtyVisibility Collapsed (the default) and Quantity 0
        /// it passes. With QtyVisibility Visible and Quantity 0 or -1 it fails.
        /// </summary>
        private bool Filled()
        {
            if(SelectedReason==null)
            {
                return false;
            }
            if (QtyVisibility == Visibility.Visible && Quantity <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Called only after Filled() passed, so SelectedReason is not null here. Quantity is
        /// copied even when its field is hidden, which gives the default 1.0 unless the caller set
        /// it.
        /// </summary>
        private ReasonRepresentation GetResult()
        {
            ReasonRepresentation result = new ReasonRepresentation();
            result.ReasonCode=SelectedReason.Code;
            result.ReasonName=SelectedReason.Name;
            result.Remarks = Remarks;
            result.Quantity = Quantity;
            return result;
        }

        /// <summary>
        /// Defaults to Collapsed, which means Filled() skips the quantity check unless the caller
        /// makes the field visible.
        /// </summary>
        public static readonly DependencyProperty QtyVisibilityProperty = DependencyProperty.Register(
        "QtyVisibility", typeof(Visibility), typeof(AddReasonDialog), new PropertyMetadata(System.Windows.Visibility.Collapsed));
 
        /// <summary>
        /// Defaults to 1.0, so a dialog that shows the quantity field passes the check of greater
        /// than zero without an edit.
        /// </summary>
        public static readonly DependencyProperty QuantityProperty = DependencyProperty.Register(
    "Quantity", typeof(double), typeof(AddReasonDialog), new PropertyMetadata(1.0));
        public static readonly DependencyProperty SelectedReasonProperty = DependencyProperty.Register(
        "SelectedReason", typeof(Reason), typeof(AddReasonDialog), new PropertyMetadata(null));


     

 
        public static readonly DependencyProperty RemarksProperty = DependencyProperty.Register(
    "Remarks", typeof(string), typeof(AddReasonDialog), new PropertyMetadata(null));




        public static readonly DependencyProperty AvailbleReasonsProperty = DependencyProperty.Register(
        "AvailbleReasons", typeof(List<Reason>), typeof(AddReasonDialog), new PropertyMetadata(new List<Reason>()));


    

        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(
        "Message", typeof(string), typeof(AddReasonDialog), new PropertyMetadata(null));


        

        public static readonly DependencyProperty ConboWotermatrkProperty = DependencyProperty.Register(
        "ConboWotermatrk", typeof(string), typeof(AddReasonDialog), new PropertyMetadata(null));


        public string ConboWotermatrk
        {
            get
            {
                return (string)GetValue(ConboWotermatrkProperty);
            }
            set
            {
                SetValue(ConboWotermatrkProperty, value);
            }
        }



        public Visibility QtyVisibility
        {
            get
            {
                return (Visibility)GetValue(QtyVisibilityProperty);
            }
            set
            {
                SetValue(QtyVisibilityProperty, value);
            }
        }
        public double Quantity
        {
            get
            {
                return (double)GetValue(QuantityProperty);
            }
            set
            {
                SetValue(QuantityProperty, value);
            }
        }
        public string Remarks
        {
            get
            {
                return (string)GetValue(RemarksProperty);
            }
            set
            {
                SetValue(RemarksProperty, value);
            }
        }
      

        public List<Reason> AvailbleReasons
        {
            get
            {
                return (List<Reason>)GetValue(AvailbleReasonsProperty);
            }
            set
            {
                SetValue(AvailbleReasonsProperty, value);
            }
        }
     
        public Reason SelectedReason
        {
            get
            {
                return (Reason)GetValue(SelectedReasonProperty);
            }
            set
            {
                SetValue(SelectedReasonProperty, value);
            }
        }
        public DateTime Date
        {
            get
            {
                return (DateTime)GetValue(DateProperty);
            }
            set
            {
                SetValue(DateProperty, value);
            }
        }
        public string Message
        {
            get
            {
                return (string)GetValue(MessageProperty);
            }
            set
            {
                SetValue(MessageProperty, value);
            }
        }
        public string Input
        {
            get
            {
                return (string)GetValue(InputProperty);
            }
            set
            {
                SetValue(InputProperty, value);
            }
        }

        public string AffirmativeButtonText
        {
            get
            {
                return (string)GetValue(AffirmativeButtonTextProperty);
            }
            set
            {
                SetValue(AffirmativeButtonTextProperty, value);
            }
        }
        public string NegativeButtonText
        {
            get
            {
                return (string)GetValue(NegativeButtonTextProperty);
            }
            set
            {
                SetValue(NegativeButtonTextProperty, value);
            }
        }

        /// <summary>
        /// Unlike the window-based constructors, this one neither merges the control dictionary nor
        /// passes a parent window or settings to the base class.
        /// </summary>
        public AddReasonDialog()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty InputProperty = DependencyProperty.Register(
    "Input", typeof(string), typeof(AddReasonDialog), new PropertyMetadata(null));

    
    
        public static readonly DependencyProperty AffirmativeButtonTextProperty = DependencyProperty.Register(
    "AffirmativeButtonText", typeof(string), typeof(AddReasonDialog), new PropertyMetadata("OK"));

        public static readonly DependencyProperty NegativeButtonTextProperty = DependencyProperty.Register(
            "NegativeButtonText", typeof(string), typeof(AddReasonDialog), new PropertyMetadata("Cancel"));

        public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
            "Date", typeof(DateTime), typeof(AddReasonDialog), new PropertyMetadata(DateTime.Now));
    
        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Replaces the registered "OK"/"Cancel" defaults with the texts from the dialog
            // settings. With the inverted colour scheme, the negative button gets the highlighted
            // style looked up from resources.
            AffirmativeButtonText = this.DialogSettings.AffirmativeButtonText;
            NegativeButtonText = this.DialogSettings.NegativeButtonText;
            if (this.DialogSettings.ColorScheme == MetroDialogColorScheme.Inverted)
            {
                this.PART_NegativeButton.Style = this.FindResource("HighlightedSquareButtonStyle") as Style;
            }
        }

        private void combo_LostMouseCapture(object sender, MouseEventArgs e)
        {
        }
    }
}
