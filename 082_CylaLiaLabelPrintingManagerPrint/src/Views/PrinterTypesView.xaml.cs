/*
 * Code-behind for the printer type list view, exported under the contract name the navigation item
 * targets; the view model MEF injects becomes its data context.
 */
#region

using CylaLia.LabelPrinting.Manager.PrinterTypes.ViewModels;
using System.ComponentModel.Composition;

#endregion

namespace CylaLia.LabelPrinting.Manager.PrinterTypes.Views
{
    /// <summary>
    /// Interaction logic for PrinterTypesView.xaml
    /// </summary>

    [Export("PrinterTypesView")]
    public partial class PrinterTypesView
    {
        public PrinterTypesView()
        {
            InitializeComponent();
        }

        [Import]
        public PrinterTypesViewModel ViewModel { set { DataContext = value; } }
    }
}
