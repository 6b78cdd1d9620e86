/*
 * Credentials entry view. Its non-shared export gives each resolution a separate instance with its
 * own view model, and the SAP user name box gets focus on load.
 */
using CylaLia.LabelPrinting.Manager.Companies.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Companies.Views
{
    [Export("CompanyCredentialsView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CompanyCredentialsView : UserControl
    {
        public CompanyCredentialsView()
        {
            InitializeComponent();
        }

        [Import]
        public CompanyCredentialsViewModel ViewModel
        {
            set { DataContext = value; }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set in Loaded because the control can't take focus before it is in the
            // visual tree.
            txtSAPUserName.Focus();
        }
    }
}
