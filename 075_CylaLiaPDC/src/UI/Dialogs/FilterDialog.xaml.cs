using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CylaLia.PDC.Data.Model.Filters;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// The filter of the resource list: the filter manager's fields, bound through DataContext; OK applies them.
    /// </summary>
    public partial class FilterDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public FilterDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public FilterManager FilterManager { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            // Nothing is bound here; the fields edit FilterManager through DataContext.
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            // OK answers the same FilterManager instance. Cancel answers null, but edits already
            // made through bindings are not undone here.
            result.TrySetResult(FilterManager);
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
