using MahApps.Metro.Controls.Dialogs;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using CylaLia.PDC.Data.Configurations;

namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// Interaction logic for SettingsForm.xaml
    /// </summary>
    public partial class SettingsForm : MahApps.Metro.Controls.Dialogs.BaseMetroDialog
    {
        public SettingsForm()
        {
            InitializeComponent();
            this.Save.Click += Save_Click;
            this.Cancel.Click += Cancel_Click;
        }

        /// <summary>Closes the dialog; the edited clone is dropped.</summary>
        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GlobalWindow.HideMetroDialogAsync(this);
        }

        /// <summary>
        /// The password box has no binding, so it is copied to the configuration by hand before
        /// validation. This needs the DataContext to be a Configuration. The button's command
        /// (SaveSettings) then saves and applies the configuration.
        /// </summary>
        void Save_Click(object sender, RoutedEventArgs e)
        {

            (this.DataContext as CylaLia.PDC.Data.Configurations.Configuration).Password = Password.Password;
            (this.DataContext as CylaLia.PDC.Data.Configurations.Configuration).ValidateCreditionals();
            MainWindow.GlobalWindow.HideMetroDialogAsync(this);
        }
    }
}
