/*
 * Content view for companies, resolved by the "CompaniesView" navigation contract name, whose view
 * model becomes its data context.
 */
using CylaLia.LabelPrinting.Manager.Companies.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Companies.Views
{
    [Export("CompaniesView")]
    public partial class CompaniesView : UserControl
    {
        public CompaniesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only property, so MEF injection is the only way the view model is set.
        /// </summary>
        [Import]
        public CompaniesViewModel ViewModel
        {
            set { DataContext = value; }
        }
    }
}
