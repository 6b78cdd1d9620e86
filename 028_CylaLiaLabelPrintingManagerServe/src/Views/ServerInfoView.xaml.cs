/*
 * Hosts the server info screen and exports it under the name that the navigation tab requests. Its
 * injected view model serves as the data context.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Manager.ServerInfo.ViewModels;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Views
{
    [Export("ServerInfoView")]
    public partial class ServerInfoView : UserControl
    {
        public ServerInfoView()
        {
            InitializeComponent();

        }
        /// <summary>
        /// MEF sets the view model here, making it the DataContext that bindings and Restart_Click
        /// cast back to ServerInfoViewModel.
        /// </summary>
        [Import]
        public ServerInfoViewModel ViewModel
        {
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Restarts the label service (stop, wait for it, start) through the view model.
        /// </summary>
        private void Restart_Click(object sender, RoutedEventArgs e)
        {
            ((ServerInfoViewModel)DataContext).RestartCommandExecute(null);
        }

        private void SelectionChangedEvent(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
