namespace CylaLia.PDC
{
    using CylaLia.PDC.Data.Model;
    using CylaLia.PDC.UI.Dialogs;

    /// <summary>
    /// The callbacks through which MainWindow's dialogs hand their result to the handlers the models pass.
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>The chosen reason, grouping or filter of a selection dialog.</summary>
        public delegate void AfterDialogDelegate(object result);

        /// <summary>The activity chosen in the activity dialog.</summary>
        public delegate void AfterDialogDel(ActivityDialog.ActivityResult result);

        /// <summary>Whether the barcode (add entry, quick issue) dialog ended with a result.</summary>
        public delegate void AfterBarcodeDialogDelgate(bool success);

        /// <summary>Whether the quick receipt was confirmed.</summary>
        public delegate void AfterQuickReceiptDelegate(bool success);

        /// <summary>Whether a sorting was chosen, and the chosen sorting (descending, field).</summary>
        public delegate void AfterOpenSortingDialogDelegate(bool success, System.Tuple<bool, string> sorting);

        /// <summary>Whether an employee logged in, and the employee.</summary>
        public delegate void AfterLoginDialogDelegate(bool success, EmplInfo employee);
    }
}
