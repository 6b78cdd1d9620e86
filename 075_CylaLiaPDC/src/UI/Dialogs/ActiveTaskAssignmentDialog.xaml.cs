/*
 * Shows a MahApps dialog in which the user picks one TimeRegistryEntry from Entries, and reports
 * the pick through the task returned by WaitForButtonPressAsync. That method attaches click and
 * key handlers to the PART_ buttons and to the dialog. Whichever handler finishes first detaches
 * all of them and completes the task. A click on the affirmative button with a selection yields
 * SelectedEntry; every other way out yields null. Dialog_Loaded then swaps in button texts and
 * styling from the dialog settings.
 */
using CylaLia.PDC.Data.Model;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Windows = System.Windows;

namespace CylaLia.PDC.UI.Dialogs
{
    public partial class ActiveTaskAssignmentDialog : BaseMetroDialog
    {

        /// <summary>
        /// Defaults to null; the XAML is expected to fill this list and bind the user's choice into
        /// SelectedEntry, which the affirmative handler reads at click time.
        /// </summary>
        public static readonly DependencyProperty EntriesProperty =
            DependencyProperty.Register("Entries", typeof(List<TimeRegistryEntry>), typeof(ActiveTaskAssignmentDialog), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedEntryProperty =
            DependencyProperty.Register("SelectedEntry", typeof(TimeRegistryEntry), typeof(ActiveTaskAssignmentDialog), new PropertyMetadata(null));

        /// <summary>
        /// These "OK" and "Cancel" defaults are overwritten from DialogSettings in Dialog_Loaded.
        /// </summary>
        public static readonly DependencyProperty AffirmativeButtonTextProperty
            = DependencyProperty.Register("AffirmativeButtonText", typeof(string), typeof(ActiveTaskAssignmentDialog), new PropertyMetadata("OK"));

        public static readonly DependencyProperty NegativeButtonTextProperty
          = DependencyProperty.Register("NegativeButtonText", typeof(string), typeof(ActiveTaskAssignmentDialog), new PropertyMetadata("Cancel"));

        /// <summary>
        /// Unlike the settings constructor, this one does not merge BaseControlDictionary and
        /// passes no parent window or settings to the base.
        /// </summary>
        public ActiveTaskAssignmentDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains with null settings, leaving the base class to supply its own defaults.
        /// </summary>
        public ActiveTaskAssignmentDialog(MetroWindow parentWindow)
            : this(parentWindow, null)
        {
        }

        public ActiveTaskAssignmentDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            // Merged before InitializeComponent so that resources the XAML refers to can be found
            // while it is parsed; the Uri is relative to the application.
            ResourceDictionary Dict = new ResourceDictionary();
            Dict.Source = new Uri("../UI/Resources/BaseControlDictionary.xaml", UriKind.RelativeOrAbsolute);
            base.Resources.MergedDictionaries.Add(Dict);


            this.InitializeComponent();
        }

        public List<TimeRegistryEntry> Entries
        {
            get => (List<TimeRegistryEntry>)GetValue(EntriesProperty);
            set => SetValue(EntriesProperty, value);
        }
        public TimeRegistryEntry SelectedEntry
        {
            get => ((TimeRegistryEntry)GetValue(SelectedEntryProperty));
            set => SetValue(SelectedEntryProperty, value);
        }
        /// <summary>
        /// The returned task completes with the selected entry or null, and stays pending while the
        /// affirmative button is clicked with nothing selected.
        /// </summary>
        public override Task<object> WaitForButtonPressAsync()
        {
            // Focus is queued on the dispatcher so it runs after this call returns, letting key
            // presses route through the dialog to the Escape handler.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.Focus();
            }));

            var tcs = new TaskCompletionSource<object>();

            KeyEventHandler negativeKeyHandler = null;
            KeyEventHandler affirmativeKeyHandler = null;
            KeyEventHandler escapeKeyHandler = null;
            RoutedEventHandler negativeHandler = null;
            RoutedEventHandler affirmativeHandler = null;


            // Declared null first so every lambda below can capture the variable; it is assigned
            // before any handler is attached, so it is set whenever one fires.
            Action cleanUpHandlers = null;

            escapeKeyHandler = (sender, e) =>
            {
                if (e.Key == System.Windows.Input.Key.Escape)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };

            // Enter on either button completes with null, the affirmative button's Enter handler
            // included; only a click returns an entry.
            negativeKeyHandler = (sender, e) =>
            {
                if (e.Key == System.Windows.Input.Key.Enter)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };

            affirmativeKeyHandler = (sender, e) =>
            {
                if (e.Key == System.Windows.Input.Key.Enter)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };
            negativeHandler = new RoutedEventHandler((s, e) =>
            {
                cleanUpHandlers();
                tcs.TrySetResult(null);
                e.Handled = true;

            });
            // With no selection, the click is left unhandled and every handler stays attached, so
            // the dialog stays open and the task pending.
            affirmativeHandler = new RoutedEventHandler((s, e) =>
            {
                TimeRegistryEntry activeEntry = this.SelectedEntry;
                if (activeEntry == null)
                {
                    e.Handled = false;
                    return;
                }
                cleanUpHandlers();
                tcs.TrySetResult(activeEntry);
                e.Handled = true;
            });

            // Removes all five handlers so a later WaitForButtonPressAsync on the same instance
            // starts clean; TrySetResult ignores any completion after the first.
            cleanUpHandlers = () =>
            {
                this.KeyDown -= escapeKeyHandler;
                PART_NegativeButton.Click -= negativeHandler;
                PART_AffirmativeButton.Click -= affirmativeHandler;


                PART_NegativeButton.KeyDown -= negativeKeyHandler;
                PART_AffirmativeButton.KeyDown -= affirmativeKeyHandler;

            };
            // Attached last, after cleanUpHandlers exists.
            PART_NegativeButton.KeyDown += negativeKeyHandler;
            PART_AffirmativeButton.KeyDown += affirmativeKeyHandler;
            this.KeyDown += escapeKeyHandler;
            PART_NegativeButton.Click += negativeHandler;
            PART_AffirmativeButton.Click += affirmativeHandler;

            return tcs.Task;
        }

        public string AffirmativeButtonText
        {
            get => (string)GetValue(AffirmativeButtonTextProperty);
            set => SetValue(AffirmativeButtonTextProperty, value);
        }

        public string NegativeButtonText
        {
            get => (string)GetValue(NegativeButtonTextProperty);
            set => SetValue(NegativeButtonTextProperty, value);
        }

        public static CancellationToken CancelationToken { get; private set; }

        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Overrides the dependency property defaults with the settings texts.
            AffirmativeButtonText = DialogSettings.AffirmativeButtonText;
            NegativeButtonText = DialogSettings.NegativeButtonText;

            // FindResource throws if the key is missing; the "as" cast gives null if the resource
            // is not a Style.
            if (DialogSettings.ColorScheme == MetroDialogColorScheme.Accented)
                PART_NegativeButton.Style = FindResource("HighlightedSquareButtonStyle") as Windows.Style;
        }



    }
}
