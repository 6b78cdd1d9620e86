using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Picks one employee (empID, full name) from Employees; the answer is the chosen pair, null on cancel.
    /// </summary>
    public partial class EmployeeAssignmentGialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public EmployeeAssignmentGialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public List<Tuple<int, string>> Employees { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            // ItemsSource is set on the dialog's Dispatcher because the caller may be on another
            // thread. Employees must be set before this call.
            Dispatcher.Invoke(new Action(() => { Items.ItemsSource = Employees; }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            // Having no selection gives null, which the caller cannot tell apart from cancel.
            result.TrySetResult(Items.SelectedItem as Tuple<int, string>);
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
