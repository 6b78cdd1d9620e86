using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Picks what the resource list is grouped by (Grouping offers the choices, GroupBy is the current one); OK answers the choice.
    /// </summary>
    public partial class GroupingDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public GroupingDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public List<string> Grouping { get; set; }
        public string GroupBy { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            // The current GroupBy is preselected. If it is not one of the Grouping choices,
            // nothing is selected.
            Dispatcher.Invoke(new Action(() => { Items.ItemsSource = Grouping; Items.SelectedItem = GroupBy; }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            // GroupBy is updated along with the answer. With no selection both become null, the
            // same answer as cancel.
            result.TrySetResult(GroupBy = Items.SelectedItem as string);
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
