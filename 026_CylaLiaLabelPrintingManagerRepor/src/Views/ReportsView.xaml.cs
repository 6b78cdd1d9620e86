/*
 * User control exported under the contract name "ReportsView", the name the reports tab requests
 * in the main content region; MEF sets its DataContext to the imported view model.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Manager.Reports.ViewModels;
namespace CylaLia.LabelPrinting.Manager.Reports.Views
{
    /// <summary>
    /// Interaction logic for ReportsView.xaml
    /// </summary>
    [Export("ReportsView")]
    public partial class ReportsView : UserControl
    {
        public ReportsView()
        {
            InitializeComponent();
        }

        [Import()]
        public ReportsViewModel ViewModel { set => DataContext = value; }
    }
}
