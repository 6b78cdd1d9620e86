/*
 * Code-behind for the account edit view. MEF injects a new view model as DataContext, and when the
 * password box loses focus it copies its text into the view model's Password, because
 * PasswordBox.Password cannot be data-bound.
 */
using CylaLia.LabelPrinting.Manager.EmailAccounts.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.EmailAccounts.Views
{
    [Export("EditEmailAccountView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class EditEmailAccountView : UserControl
    {
        public EditEmailAccountView() => this.InitializeComponent();

        [Import]
        public EditEmailAccountViewModel ViewModel { set => this.DataContext = (object)value; }

        private void emailPassword_LostFocus(object sender, RoutedEventArgs e)
        {
            ((EditEmailAccountViewModel)this.DataContext).Password = ((PasswordBox)sender).Password;
        }
    }
}
