/*
 * Code-behind for the main printers list view, exported under the name used as the navigation
 * target. MEF injects PrintersViewModel, which becomes the DataContext.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Manager.Printers.ViewModels;

namespace CylaLia.LabelPrinting.Manager.Printers.Views
{
    /// <summary>
    /// Interaction logic for PrintersView.xaml
    /// </summary>
    [Export("PrintersView")]
    public partial class PrintersView : UserControl
    {
        public PrintersView()
        {
            InitializeComponent();
        }

        [Import]
        public PrintersViewModel ViewModel
        {
            set
            {
                DataContext = value;

            }
        }
    }
}
