/*
 * Lets the user move employees between a not-assigned list and an assigned list, and hands back
 * the checked assigned employees when the affirmative button closes the dialog. The Add, Remove
 * and SelectMembers commands, created in Dialog_Loaded, change the two lists or their check marks,
 * then rebuild the list boxes' item sources as views grouped by TeamName and sorted by team, last
 * name and first name. Setting searchPhrase runs a change callback that filters the not-assigned
 * list by Name. WaitForButtonPressAsync attaches button and key handlers and completes its task
 * once; the caller must set both lists before the commands or the search run.
 */
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.Data.Base;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using MahApps.Metro.Controls;
using System.Windows.Data;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for MultiLineEmployeeAssignmentGialog.xaml
    /// </summary>
    public partial class MulitLineEmployeeAssignmentGialog : BaseMetroDialog
    {
    
        public static readonly DependencyProperty ConboWotermatrkProperty =
            DependencyProperty.Register(nameof(ConboWotermatrk), typeof(string), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));

        public static readonly DependencyProperty InputProperty =
            DependencyProperty.Register(nameof(Input), typeof(string), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));

        public string ConboWotermatrk
        {
            get { return (string)GetValue(ConboWotermatrkProperty); }
            set { SetValue(ConboWotermatrkProperty, value); }
        }

        public string Input
        {
            get { return (string)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }

        /// <summary>
        /// The defaults "OK" and "Cancel" apply only until Dialog_Loaded copies the texts from
        /// DialogSettings.
        /// </summary>
        public static readonly DependencyProperty AffirmativeButtonTextProperty =
           DependencyProperty.Register(nameof(AffirmativeButtonText), typeof(string), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata("OK"));

        public static readonly DependencyProperty NegativeButtonTextProperty =
           DependencyProperty.Register(nameof(NegativeButtonText), typeof(string), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata("Cancel"));

        /// <summary>
        /// The command properties stay null until Dialog_Loaded assigns them, so anything bound to
        /// Add, Remove or SelectMembers sees no command before the dialog loads.
        /// </summary>
        public static readonly DependencyProperty AddProperty =
            DependencyProperty.Register(nameof(Add), typeof(BaseCommand), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));

        public static readonly DependencyProperty RemoveProperty =
            DependencyProperty.Register(nameof(Remove), typeof(BaseCommand), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectMembersProperty =
            DependencyProperty.Register(nameof(SelectMembers), typeof(BaseCommand), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));


        /// <summary>
        /// Both lists are plain List instances, so in-place changes such as AddRange raise no
        /// change notification; the commands therefore reassign the list boxes' ItemsSource after
        /// every change.
        /// </summary>
        public static readonly DependencyProperty AssignedEmployeesProperty =
            DependencyProperty.Register(nameof(AssignedEmployees), typeof(List<EmplInfo>), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));

        public static readonly DependencyProperty NotAssignedEmployeesProperty =
            DependencyProperty.Register(nameof(NotAssignedEmployees), typeof(List<EmplInfo>), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));
        
        
        /// <summary>
        /// Remove reads this employee and acts on every assigned entry that shares its Name.
        /// </summary>
        public static readonly DependencyProperty SelectedEmployeeProperty =
            DependencyProperty.Register(nameof(SelectedEmployee), typeof(EmplInfo), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));

        /// <summary>
        /// Holds the not-assigned entries currently shown; every writer assigns a fresh list, so
        /// each one gets its own default collection view.
        /// </summary>
        public static readonly DependencyProperty filteredEmployeesProperty =
            DependencyProperty.Register(nameof(filteredEmployees), typeof(List<EmplInfo>), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(null));

        /// <summary>
        /// Any change of value, including a reset to an empty string, calls changeSearchPhrase;
        /// assigning the value the property already holds does not.
        /// </summary>
        public static readonly DependencyProperty searchPhraseProperty =
           DependencyProperty.Register(nameof(searchPhrase), typeof(string), typeof(MulitLineEmployeeAssignmentGialog), new PropertyMetadata(new PropertyChangedCallback(changeSearchPhrase)));

        /// <summary>
        /// True when at least one assigned employee is checked; the affirmative button will not
        /// close the dialog otherwise.
        /// </summary>
        private bool Filled()
        {
            return AssignedEmployees.Where(p => p.IsChecked).ToList().Count() > 0;
        }

        /// <summary>
        /// The result of an affirmative click: only the checked assigned employees, in list order,
        /// as a new list.
        /// </summary>
        private List<EmplInfo> GetResult()
        {
            return AssignedEmployees.Where(p => p.IsChecked).ToList();
        }

        /// <summary>
        /// Add is enabled while any not-assigned employee is checked, whether or not the search
        /// filter currently shows that employee.
        /// </summary>
        private bool CanAdd(object para)
        {
            return NotAssignedEmployees.Any(p => p.IsChecked);
        }

        /// <summary>
        /// Moves every checked not-assigned employee to the assigned side and refreshes both list
        /// boxes. Example: with A and B checked among A, B and C, assigned gains A and B (still
        /// checked), not-assigned becomes just C, and the search phrase is cleared.
        /// </summary>
        private void ExecAdd(object para)
        {
            // Checks every entry whose Name matches a checked one, so entries sharing a name move
            // together even if only one was ticked.
            foreach (var item in NotAssignedEmployees.Where(p => p.IsChecked).ToList())
            {
                NotAssignedEmployees.Where(p => p.Name == item.Name).ToList().ForEach(p => { p.IsChecked = true; });
            }
            // The moved items keep IsChecked true, which is what Filled and GetResult later count
            // as chosen.
            AssignedEmployees.AddRange(NotAssignedEmployees.Where(p => p.IsChecked).ToList());
            // The list is replaced with a new one rather than edited in place.
            NotAssignedEmployees = NotAssignedEmployees.Where(p => !p.IsChecked).ToList();
            filteredEmployees = NotAssignedEmployees.ToList();
            // The default view is taken on a brand-new copy, so its group and sort descriptions
            // start empty and are not added twice across calls.
            var firstView = CollectionViewSource.GetDefaultView(filteredEmployees);
            firstView.GroupDescriptions.Add(new PropertyGroupDescription("TeamName"));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("TeamName", System.ComponentModel.ListSortDirection.Ascending));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("LastName", System.ComponentModel.ListSortDirection.Ascending));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("FirstName", System.ComponentModel.ListSortDirection.Ascending));
            NotAssignEmployeeListBox.ItemsSource = firstView;

            // This view is built over a copy of AssignedEmployees, so the list box shows a
            // snapshot that is rebuilt after each Add or Remove.
            var secondView = CollectionViewSource.GetDefaultView(AssignedEmployees.ToList());
            secondView.GroupDescriptions.Add(new PropertyGroupDescription("TeamName"));
            secondView.SortDescriptions.Add(new System.ComponentModel.SortDescription("TeamName", System.ComponentModel.ListSortDirection.Ascending));
            secondView.SortDescriptions.Add(new System.ComponentModel.SortDescription("LastName", System.ComponentModel.ListSortDirection.Ascending));
            secondView.SortDescriptions.Add(new System.ComponentModel.SortDescription("FirstName", System.ComponentModel.ListSortDirection.Ascending));
            AssignEmployeeListBox.ItemsSource = secondView;
            // If the phrase held text, clearing it reruns changeSearchPhrase, which again shows
            // the whole not-assigned list; if it was already empty, the callback does not run.
            searchPhrase = "";
        }

        /// <summary>
        /// Remove needs a selected employee whose CanRemove flag is set.
        /// </summary>
        private bool CanRemove(object para)
        {
            return SelectedEmployee != null && SelectedEmployee.CanRemove;
        }

        /// <summary>
        /// Moves the selected employee back to the not-assigned side. The match is by Name, so
        /// every assigned entry with that name moves.
        /// </summary>
        private void ExecRemove(object para)
        {
            NotAssignedEmployees.AddRange(AssignedEmployees.Where(p => p.Name == SelectedEmployee.Name).ToList());
            // Unchecks every not-assigned employee, including any the user had ticked earlier, so
            // nothing is preselected for the next Add.
            NotAssignedEmployees.ForEach(emp =>
            {
                emp.IsChecked = false;
            });
            // Filtering on the same Name drops exactly the entries just moved.
            AssignedEmployees = AssignedEmployees.Where(p => p.Name != SelectedEmployee.Name).ToList();
            filteredEmployees = NotAssignedEmployees.ToList();
            var firstView = CollectionViewSource.GetDefaultView(filteredEmployees);
            firstView.GroupDescriptions.Add(new PropertyGroupDescription("TeamName"));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("TeamName", System.ComponentModel.ListSortDirection.Ascending));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("LastName", System.ComponentModel.ListSortDirection.Ascending));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("FirstName", System.ComponentModel.ListSortDirection.Ascending));
            NotAssignEmployeeListBox.ItemsSource = firstView;

            var secondView = CollectionViewSource.GetDefaultView(AssignedEmployees.ToList());
            secondView.GroupDescriptions.Add(new PropertyGroupDescription("TeamName"));
            secondView.SortDescriptions.Add(new System.ComponentModel.SortDescription("TeamName", System.ComponentModel.ListSortDirection.Ascending));
            secondView.SortDescriptions.Add(new System.ComponentModel.SortDescription("LastName", System.ComponentModel.ListSortDirection.Ascending));
            secondView.SortDescriptions.Add(new System.ComponentModel.SortDescription("FirstName", System.ComponentModel.ListSortDirection.Ascending));
            AssignEmployeeListBox.ItemsSource = secondView;
            searchPhrase = "";
        }

        /// <summary>
        /// Checks every not-assigned employee whose TeamName equals the string form of the command
        /// parameter. It only ever checks and never unchecks, so a second call for the same team
        /// changes nothing.
        /// </summary>
        private void ExecSelectMembers(object para)
        {
            foreach (var item in NotAssignedEmployees)
            {
                if(item.TeamName == para.ToString())
                {
                    item.IsChecked = true;
                }
            }
            // The rebuilt view covers the whole not-assigned list, whatever the current search
            // phrase.
            filteredEmployees = NotAssignedEmployees.ToList();
            var firstView = CollectionViewSource.GetDefaultView(filteredEmployees);
            firstView.GroupDescriptions.Add(new PropertyGroupDescription("TeamName"));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("TeamName", System.ComponentModel.ListSortDirection.Ascending));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("LastName", System.ComponentModel.ListSortDirection.Ascending));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("FirstName", System.ComponentModel.ListSortDirection.Ascending));
            NotAssignEmployeeListBox.ItemsSource = firstView;

        }

        public BaseCommand Add
        {
            get { return (BaseCommand)GetValue(AddProperty); }
            set { SetValue(AddProperty, value); }
        }

        public BaseCommand Remove
        {
            get { return (BaseCommand)GetValue(RemoveProperty); }
            set { SetValue(RemoveProperty, value); }
        }

        public BaseCommand SelectMembers
        {
            get { return (BaseCommand)GetValue(SelectMembersProperty); }
            set { SetValue(SelectMembersProperty, value); }
        }

        public List<EmplInfo> AssignedEmployees
        {
            get { return (List<EmplInfo>)GetValue(AssignedEmployeesProperty); }
            set { SetValue(AssignedEmployeesProperty, value); }
        }

        public List<EmplInfo> NotAssignedEmployees
        {
            get { return (List<EmplInfo>)GetValue(NotAssignedEmployeesProperty); }
            set { SetValue(NotAssignedEmployeesProperty, value); }
        }

        public EmplInfo SelectedEmployee
        {
            get { return (EmplInfo)GetValue(SelectedEmployeeProperty); }
            set { SetValue(SelectedEmployeeProperty, value); }
        }

        public List<EmplInfo> filteredEmployees
        {
            get { return (List<EmplInfo>)GetValue(filteredEmployeesProperty); }
            set { SetValue(filteredEmployeesProperty, value); }
        }

        public string searchPhrase
        {
            get { return (string)GetValue(searchPhraseProperty); }
            set { SetValue(searchPhraseProperty, value); }
        }


        /// <summary>
        /// Filters the not-assigned list with a case-insensitive substring match on Name and
        /// rebuilds its grouped, sorted view. Example: the phrase "ann" keeps "Anna" and "Joanne"
        /// and drops "Bob"; an empty phrase keeps everyone, because every string contains the empty
        /// string.
        /// </summary>
        private static void changeSearchPhrase(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialog = d as MulitLineEmployeeAssignmentGialog;
            // This reads NotAssignedEmployees, so the phrase must not change before that list is
            // set.
            dialog.filteredEmployees = dialog.NotAssignedEmployees.Where(p => p.Name.ToLower().Contains(e.NewValue.ToString().ToLower())).ToList();
            var firstView = CollectionViewSource.GetDefaultView(dialog.filteredEmployees);
            firstView.GroupDescriptions.Add(new PropertyGroupDescription("TeamName"));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("TeamName", System.ComponentModel.ListSortDirection.Ascending));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("LastName", System.ComponentModel.ListSortDirection.Ascending));
            firstView.SortDescriptions.Add(new System.ComponentModel.SortDescription("FirstName", System.ComponentModel.ListSortDirection.Ascending));
            // A list box given a plain list uses that list's default view, which is the same
            // grouped and sorted view set up above.
            dialog.NotAssignEmployeeListBox.ItemsSource = dialog.filteredEmployees;
        }
      
        /// <summary>
        /// Gets or sets the dialog's affirmative button content.
        /// </summary>
        public string AffirmativeButtonText
        {
            get { return (string)GetValue(AffirmativeButtonTextProperty); }
            set { SetValue(AffirmativeButtonTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dialog's negative button content.
        /// </summary>
        public string NegativeButtonText
        {
            get { return (string)GetValue(NegativeButtonTextProperty); }
            set { SetValue(NegativeButtonTextProperty, value); }
        }

        #region Overrides

        /// <summary>
        /// This form loads the XAML but merges no extra resource dictionary, unlike the constructor
        /// that takes settings.
        /// </summary>
        public MulitLineEmployeeAssignmentGialog()
        {
            this.InitializeComponent();
        }

        public MulitLineEmployeeAssignmentGialog(MetroWindow parentWindow)
            : this(parentWindow, null) { }

        /// <summary>
        /// The DialogSettings that Dialog_Loaded reads come from this base constructor.
        /// </summary>
        public MulitLineEmployeeAssignmentGialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            // The dictionary is merged before InitializeComponent so that resources the XAML
            // refers to can be resolved when it loads.
            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("../UI/Resources/BaseControlDictionary.xaml", UriKind.RelativeOrAbsolute) });
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns a task that completes once. It yields the checked assigned employees on an
        /// affirmative click, and null on Escape, on a Cancel click, or on Enter in either button.
        /// An affirmative click with nothing checked leaves the dialog open and the task pending.
        /// </summary>
        public override Task<object> WaitForButtonPressAsync()
        {
            
            // Focus is queued on the dispatcher so it runs after the current work, letting the
            // dialog receive key presses such as Escape.
            this.Dispatcher.BeginInvoke(new Action(() => this.Focus()));


            // Create a task completion source that will represent
            // the state of the dialog and allow us to return a result
            var tcs = new TaskCompletionSource<object>();

            // The handlers are declared first so that cleanUpHandlers can name them and any one of
            // them can detach all the others.
            var negativeHandler = default(RoutedEventHandler);
            var negativeKeyHandler = default(KeyEventHandler);
            var affirmativeHandler = default(RoutedEventHandler);
            var affirmativeKeyHandler = default(KeyEventHandler);
            var escapeKeyHandler = default(KeyEventHandler);

            // This starts as null so the handler lambdas can capture it; it is assigned before any
            // handler is attached, so it is never null when one runs.
            Action cleanUpHandlers = null;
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
                if (e.Key == Key.Enter)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };
            // Enter on the affirmative button ends the dialog with null, not with the selection;
            // only a click returns employees.
            affirmativeKeyHandler = (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };
            // Marking the click handled stops the routed event from bubbling further.
            negativeHandler = (sender, e) =>
            {
                cleanUpHandlers();
                tcs.TrySetResult(null);
                e.Handled = true;
            };
            affirmativeHandler = (sender, e) =>
            {
                // Returning without cleanup keeps every handler attached, so the user can check
                // someone and click again; leaving Handled false lets the click keep routing.
                if(!Filled())
                {
                    e.Handled = false;
                    return;
                }
                cleanUpHandlers();
                // Unlike SetResult, TrySetResult does not throw if the task has already completed.
                tcs.TrySetResult(GetResult());
                e.Handled = true;
            };
            // Cleanup all the handlers
            cleanUpHandlers = () =>
            {
                // Detaches every handler so that later clicks or key presses cannot reach a task
                // that has already completed.
                this.KeyDown -= escapeKeyHandler;
                PART_NegativeButton.Click -= negativeHandler;
                PART_AffirmativeButton.Click -= affirmativeHandler;
                PART_NegativeButton.KeyDown -= negativeKeyHandler;
                PART_AffirmativeButton.KeyDown -= affirmativeKeyHandler;
            };

            // Wireup all the handlers
            PART_NegativeButton.KeyDown += negativeKeyHandler;
            // The handlers are attached only after cleanUpHandlers has been assigned.
            PART_AffirmativeButton.KeyDown += affirmativeKeyHandler;
            this.KeyDown += escapeKeyHandler;
            PART_NegativeButton.Click += negativeHandler;
            PART_AffirmativeButton.Click += affirmativeHandler;

            return tcs.Task;
        }

        #endregion

        /// <summary>
        /// Runs on load. It creates the commands bound to this instance and applies the settings'
        /// button texts and color scheme.
        /// </summary>
        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            this.Add = new BaseCommand(this.CanAdd, this.ExecAdd);

            this.Remove = new BaseCommand(this.CanRemove, this.ExecRemove);

            // This command is created with only an execute action, unlike Add and Remove.
            this.SelectMembers = new BaseCommand(this.ExecSelectMembers);

            this.AffirmativeButtonText = this.DialogSettings.AffirmativeButtonText;
            this.NegativeButtonText = this.DialogSettings.NegativeButtonText;

            // With the accented scheme the negative button takes the highlighted style.
            // FindResource throws if the key is not found, and a resource that is not a Style
            // gives null.
            if (this.DialogSettings.ColorScheme == MetroDialogColorScheme.Accented)
            {
                this.PART_NegativeButton.Style = this.FindResource("HighlightedSquareButtonStyle") as Style;
            }
        }

        /// <summary>
        /// Opens the CheckComboBox's drop-down as soon as it gets focus; the cast requires the
        /// sender to be that control type.
        /// </summary>
        private void combo_GotFocus(object sender, RoutedEventArgs e)
        {
            ((Xceed.Wpf.Toolkit.CheckComboBox)sender).IsDropDownOpen = true;
        }
    }
}
