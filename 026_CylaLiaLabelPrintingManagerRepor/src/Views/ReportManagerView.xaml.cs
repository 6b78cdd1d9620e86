/*
 * User control exported as "ReportManagerView" with a shared policy, so the container reuses one
 * instance; MEF sets its DataContext to the imported view model.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Manager.Reports.ViewModels;
namespace CylaLia.LabelPrinting.Manager.Reports.Views
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("ReportManagerView")]
    public partial class ReportManagerView : UserControl
    {
        public ReportManagerView()
        {
            InitializeComponent();
        }

        [Import()]
        public ReportManagerViewModel ViewModel { set => DataContext = value; }
    }
}
