/*
 * Code-behind for a MEF-exported user control. NonShared gives each import a fresh instance, and
 * MEF injects its view model through a write-only property that becomes the DataContext for the
 * XAML bindings.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Manager.Printers.ViewModels;

namespace CylaLia.LabelPrinting.Manager.Printers.Views
{
    /// <summary>
    /// Interaction logic for DefaultPrinterProperties.xaml
    /// </summary>
    [Export("DefaultPrinterProperties")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DefaultPrinterProperties : UserControl
    {
        public DefaultPrinterProperties()
        {
            InitializeComponent();
        }

        [Import]
        public DefaultPrinterPropertiesViewModel ViewModel
        {
            // Setting DataContext after InitializeComponent still works, because WPF bindings
            // re-evaluate when the DataContext changes.
            set
            {
                DataContext = value;
            }
        }
    }
}
