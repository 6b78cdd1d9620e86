using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CylaLia.PDC.Data.Model;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// The parameters of a report: each of ReportParams with its value (CustomValue, or ComboValue from ComboValues), and the date; OK answers ReportParams.
    /// </summary>
    public partial class ReportParametersDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public ReportParametersDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public DateTime Date { get; set; }
        public ObservableCollection<ReportParameter> ReportParams { get; set; }
        public DateTime MinDate { get; set; }
        public string DateFormat { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
        public bool IsEndTime { get; set; }
        public int MinutesAmmount { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            // ItemsSource is bound here, not in the constructor, so ReportParams assigned after
            // construction is what the list shows. Dispatcher.Invoke runs the binding on the UI
            // thread.
            Dispatcher.Invoke(new Action(() => { Items.ItemsSource = ReportParams; }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            // The caller gets back the same collection instance it set, not a copy, so values
            // edited in the list are read from ReportParams.
            result.TrySetResult(ReportParams);
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
