using System;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CylaLia.PDC.Data.Model;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Stopping a task with no quantity booked: shows the task's quantity confirmation (QtyConfirmModel); OK answers it, cancel null.
    /// </summary>
    public partial class CloseEmptyTaskDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public CloseEmptyTaskDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public QtyConfirmModel QtyConfirmModel { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            // The model is bound only when waiting starts, so QtyConfirmModel must be assigned
            // before this call.
            Dispatcher.Invoke(new Action(() => { DataContext = QtyConfirmModel; }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            // OK answers the same model instance, carrying the edits made through its bindings.
            result.TrySetResult(QtyConfirmModel);
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
