/*
 * Code-behind for the settings view. MEF builds a new instance per import and applies the imported
 * SettingsViewModel as its DataContext, keeping no other reference.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    /// <summary>
    /// Logika interakcji dla klasy SettingsView.xaml
    /// </summary>
    [Export("SettingsView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();
        }
        [Import]
        public ViewModels.SettingsViewModel ViewModel { set { DataContext = value; } }
    }
}
