using CylaLia.LabelPrinting.Manager.Requests.ViewModels;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Requests.Views
{
    /// <summary>
    /// The requests screen that RequestsNavigationItem navigates to ("RequestsView"): the requests of
    /// the chosen dates with the column filters and RequestsViewModel's commands.
    /// </summary>
    [Export("RequestsView")]
    public partial class RequestsView : UserControl
    {
        public RequestsView()
        {
            InitializeComponent();
        }

        [Import]
        public RequestsViewModel ViewModel
        {
            set
            {
                DataContext = value;
            }
        }
    }
}
