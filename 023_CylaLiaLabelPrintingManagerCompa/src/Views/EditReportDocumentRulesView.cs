/*
 * WPF user control exported to MEF as "EditReportDocumentRulesView"; its imported
 * EditReportDocumentRulesViewModel becomes the DataContext that the XAML bindings read.
 */
using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows;


namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("EditReportDocumentRulesView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class EditReportDocumentRulesView : UserControl
    {
        public EditReportDocumentRulesView()
        {
            this.InitializeComponent();
        }
        [Import]
        public EditReportDocumentRulesViewModel ViewModel
        {
            // Assigning a view model replaces the DataContext, which rebinds the XAML bindings
            // that inherit it.
            set { this.DataContext = value; }
        }
    }
}
