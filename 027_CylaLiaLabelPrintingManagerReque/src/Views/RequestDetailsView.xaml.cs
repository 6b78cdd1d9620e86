/*
 * A user control exported to MEF under a contract name, whose view model arrives by property
 * import and becomes the DataContext that its XAML bindings read.
 */
using CylaLia.LabelPrinting.Manager.Requests.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Requests.Views
{
    /// <summary>
    /// Interaction logic for RequestDetailsView.xaml
    /// </summary>
    [Export("RequestDetailsView")]
    public partial class RequestDetailsView : UserControl
    {
        public RequestDetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF sets this write-only import after the constructor runs, so bindings resolve only
        /// once the view model is assigned.
        /// </summary>
        [Import]
        public RequestDetailsViewModel ViewModel
        {
            set
            {
                DataContext = value;
            }
        }
    }
}
