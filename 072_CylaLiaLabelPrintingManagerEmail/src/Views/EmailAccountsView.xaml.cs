/*
 * Code-behind for the email accounts list view, exported under the name the navigation tab
 * requests. MEF injects EmailAccountViewModel as its DataContext.
 */
using CylaLia.LabelPrinting.Manager.EmailAccounts.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.EmailAccounts.Views
{
    [Export("EmailAccountsView")]
    public partial class EmailAccountsView : UserControl
    {
        public EmailAccountsView() => this.InitializeComponent();

        [Import]
        public EmailAccountViewModel ViewModel { set => this.DataContext = (object)value; }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
