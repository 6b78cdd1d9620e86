using System;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CylaLia.PDC.Data.Model.PickAndPack;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Quick receipt of the MOR's header item (QuickConfirmItem) with its quantity and batch; OK answers the quantity as text, cancel null.
    /// </summary>
    public partial class QuickConfirmReceiptDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public QuickConfirmReceiptDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }

        public MaterialData QuickConfirmItem { get; set; }
        public bool IsKeepVisible { get; set; }
        public double Quantity { get; set; }
        public BasePickPackManager PickPackManager { get; set; }

        public override Task<object> WaitForButtonPressAsync()
        {
            Dispatcher.Invoke(new Action(() => { QuantityBox.Text = Quantity.ToString(); }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(QuantityBox.Text);
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }

        /// <summary>
        /// The batch the MOR gives the received item. No file says where the MOR holds it, so none is read
        /// (README) and batch entry follows the item's management alone.
        /// </summary>
        public string GetBatchFromMOR()
        {
            return null;
        }
    }
}
