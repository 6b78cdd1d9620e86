/*
 * Keeps a batch-scanning dialog open until the bound BatchScanningModel reports that IsOpen has
 * become false, or until the user cancels. WaitForButtonPressAsync binds the title to the model's
 * State, subscribes to the model's PropertyChanged event and wires the Cancel button, Return and
 * Escape handlers to one TaskCompletionSource. Every outcome resolves the task with null, so the
 * caller learns only that the dialog ended. The DataContext must already be a BatchScanningModel
 * when the method runs, because each access casts it with "as" and dereferences the result
 * directly.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using NLog;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CylaLia.PDC.Data.Model;
namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for AskWhichItemCodeOfBatch.xaml
    /// </summary>
    public partial class AskWhichItemCodeOfBatch : BaseMetroDialog
    {

       
        public AskWhichItemCodeOfBatch()
        {
            InitializeComponent();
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

        public AskWhichItemCodeOfBatch(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public override Task<object> WaitForButtonPressAsync()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.Focus();
            }));


            // Invoke runs this synchronously on the UI thread, so the title binding exists before
            // any handler is attached. ConverterParameter captures the State value at this moment.
            // The binding path still tracks later State changes.
            this.Dispatcher.Invoke(new Action(() =>
            {
                SetBinding(AskWhichItemCodeOfBatch.TitleProperty,
                           new Binding()
                           {
                               Path = new PropertyPath("State"),
                               Converter = new TitleDialogConverter(),
                               Source = (this.DataContext as BatchScanningModel),
                               ConverterParameter = (this.DataContext as BatchScanningModel).State
                           });
            }));
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();


            RoutedEventHandler negativeHandler = null;

            KeyEventHandler negativeKeyHandler = null;
            KeyEventHandler escapeKeyHandler = null;

            PropertyChangedEventHandler onSuccess = null;

            // Removes the model subscription through Dispatcher.Invoke, so it happens on the UI
            // thread even when the model raises PropertyChanged from another thread.
            Action ReleaseModelhandler = () =>
            {
                (this.DataContext as BatchScanningModel).PropertyChanged -= onSuccess;
            };
            Action cleanUpHandlers = null;
            cleanUpHandlers = () =>
            {
                this.KeyDown -= escapeKeyHandler;
                PART_NegativeButton.Click -= negativeHandler;
                PART_NegativeButton.KeyDown -= negativeKeyHandler;
                this.Dispatcher.Invoke(ReleaseModelhandler);
            };
            negativeKeyHandler = (sender, e) =>
                {
                    if (e.Key == Key.Return)
                    {
                        cleanUpHandlers();
                        tcs.TrySetResult(null);
                    }
                };
            // Ignores every property change except IsOpen turning false. That is the only path
            // where the dialog closes because of the model rather than the user.
            onSuccess = (sender, e) =>
            {
                if (e.PropertyName == "IsOpen" && (sender as BatchScanningModel).IsOpen == false)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };
            negativeHandler = (sender, e) =>
            {
                cleanUpHandlers();
                tcs.TrySetResult(null);

                e.Handled = true;
            };
            escapeKeyHandler = (sender, e) =>
            {
                if (e.Key == Key.Escape)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };

            this.KeyDown += escapeKeyHandler;

            // Subscribes on the UI thread, so the add and the later removal in cleanup run on the
            // same thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                (this.DataContext as BatchScanningModel).PropertyChanged += onSuccess;
            }));

            PART_NegativeButton.KeyDown += negativeKeyHandler;

            // Deferred so that the visual tree is built when the first TextBox is searched for.
            // Any failure to focus is logged and swallowed, and the dialog still opens. An
            // AggregateException is logged by its inner exception when one exists.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    Keyboard.Focus(UIHelpers.FindVisualChildren<TextBox>(this).FirstOrDefault());
                }
                catch (AggregateException ae)
                {
                    Logger _logger = LogManager.GetCurrentClassLogger();
                    if (ae.InnerException != null)
                    {
                        _logger.LogException(LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                    }
                    else
                    {
                        _logger.LogException(LogLevel.Error, ae.Message, ae);
                    }
                }
                catch (Exception e)
                {

                    LogManager.GetCurrentClassLogger().Log(LogLevel.Error, string.Format("Textbox focus exception: {0}", e.Message), e);
                }

            }));


            PART_NegativeButton.Click += negativeHandler;

            return tcs.Task;
        }

        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {

        }


        /// <summary>
        /// Registered defaults. Nothing in this class copies the texts from the dialog settings,
        /// because Dialog_Loaded is empty.
        /// </summary>
        public static readonly DependencyProperty AffirmativeButtonTextProperty = DependencyProperty.Register(
            "AffirmativeButtonText", typeof(string), typeof(AskWhichItemCodeOfBatch), new PropertyMetadata("OK"));

        public static readonly DependencyProperty NegativeButtonTextProperty = DependencyProperty.Register(
            "NegativeButtonText", typeof(string), typeof(AskWhichItemCodeOfBatch), new PropertyMetadata("Cancel"));

    }
}
