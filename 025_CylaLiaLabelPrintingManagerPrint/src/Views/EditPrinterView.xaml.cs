/*
 * Code-behind for the printer edit control. It is exported by name as NonShared, so each import
 * builds a new view, and its injected view model becomes the DataContext.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Manager.Printers.ViewModels;

namespace CylaLia.LabelPrinting.Manager.Printers.Views
{
    /// <summary>
    /// Interaction logic for EditPrinterView.xaml
    /// </summary>
    [Export("EditPrinterView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class EditPrinterView : UserControl
    {
        public EditPrinterView()
        {
            InitializeComponent();
        }

        [Import]
        public EditPrinterViewModel ViewModel
        {
            // The setter only assigns DataContext, so the XAML binds directly to the imported
            // EditPrinterViewModel.
            set
            {
                DataContext = value;
            }
        }
    }
}
