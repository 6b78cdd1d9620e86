using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Quick issue by barcode: its DataContext is the pick-pack model; OK answers "BarcodeQuickIssueResult", cancel null.
    /// </summary>
    public partial class QuickIssueDialog : BaseMetroDialog
    {
        /// <summary>
        /// Completed once by whichever button is pressed first. TrySetResult turns later clicks
        /// into no-ops, so there is only one answer.
        /// </summary>
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public QuickIssueDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }


        public override Task<object> WaitForButtonPressAsync()
        {
            // Every call returns the same task, so all awaiters see the same answer.
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult("BarcodeQuickIssueResult");
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
