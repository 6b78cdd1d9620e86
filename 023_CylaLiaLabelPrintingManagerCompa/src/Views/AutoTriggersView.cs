/*
 * WPF user control exported to MEF as "AutoTriggersView"; its imported AutoTriggersViewModel
 * becomes the DataContext that its XAML bindings read.
 */
using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("AutoTriggersView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class AutoTriggersView:
        UserControl
    {
        public AutoTriggersView()
        {
            InitializeComponent();
        }

        [Import]
        public AutoTriggersViewModel ViewModel
        {
            // The property is write-only, so afterwards the view model can be reached only through
            // DataContext.
            set { this.DataContext = value; }
        }
    }
}
