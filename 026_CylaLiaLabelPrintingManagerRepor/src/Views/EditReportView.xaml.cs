/*
 * User control exported under the contract name "EditReportView" with a non-shared policy, so
 * every resolution builds a new view whose DataContext is the imported view model.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Manager.Reports.ViewModels;
namespace CylaLia.LabelPrinting.Manager.Reports.Views
{
    /// <summary>
    /// Interaction logic for EditReportView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("EditReportView")]
    public partial class EditReportView : UserControl
    {
        public EditReportView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A write-only import: MEF's assigned view model is kept only as the DataContext for
        /// bindings.
        /// </summary>
        [Import()]
        public EditReportViewModel ViewModel { set => DataContext = value; }
    }


}
