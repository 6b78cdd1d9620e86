/*
 * Code-behind for the edit printer type view. It is exported under the contract name used for
 * navigation, and a new instance is built each time; the view model that MEF injects becomes its
 * data context.
 */
#region

using CylaLia.LabelPrinting.Manager.PrinterTypes.ViewModels;
using System.ComponentModel.Composition;

#endregion

namespace CylaLia.LabelPrinting.Manager.PrinterTypes.Views
{
    /// <summary>
    /// Interaction logic for EditPrinterTypeView.xaml
    /// </summary>
    [Export("EditPrinterTypeView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class EditPrinterTypeView
    {
        public EditPrinterTypeView()
        {
            InitializeComponent();
        }

        [Import]
        public EditPrinterTypeViewModel ViewModel { set { DataContext = value; } }
    }
}
