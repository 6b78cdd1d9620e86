using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Picks a label printer from Printers; the answer is the chosen printer's name, null on cancel.
    /// </summary>
    public partial class SelectPrinterDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public SelectPrinterDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public List<string> Printers { get; set; }
        public string Printer { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            // Bound when the dialog starts waiting, so a Printers list assigned after construction
            // is the one shown.
            Dispatcher.Invoke(new Action(() => { Items.ItemsSource = Printers; }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            // Printer keeps the choice on the dialog as well as returning it. With no selection
            // both are null, which matches cancel.
            result.TrySetResult(Printer = Items.SelectedItem as string);
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
