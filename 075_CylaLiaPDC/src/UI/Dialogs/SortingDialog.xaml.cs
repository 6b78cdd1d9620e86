using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Picks the column the task list is sorted by from Parameters and the direction; the answer is (descending, column), null on cancel.
    /// </summary>
    public partial class SortingDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public SortingDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public List<string> Parameters { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            Dispatcher.Invoke(new Action(() => { Items.ItemsSource = Parameters; }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(Tuple.Create(Descending.IsChecked == true, Items.SelectedItem as string));
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
