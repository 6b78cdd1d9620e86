using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CylaLia.PDC.Data;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Offers the running tasks; the answer is the list of those chosen, null on cancel.
    /// </summary>
    public partial class CloseAllTasksDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public CloseAllTasksDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public List<TaskData> Tasks { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            // ItemsSource is set through the dialog's Dispatcher, since this method may be called
            // off the UI thread.
            Dispatcher.Invoke(new Action(() => { Items.ItemsSource = Tasks; }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            // Having nothing selected gives an empty list, not null, so it stays distinct from
            // cancel. Only the first click sets the answer.
            result.TrySetResult(Items.SelectedItems.Cast<TaskData>().ToList());
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
