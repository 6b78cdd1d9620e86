/*
 * Shows a tab for the server info view and keeps it in step with the main content region. Focusing
 * the tab asks the region to navigate to that view. Every later navigation in the region sets the
 * tab's selection.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;


namespace CylaLia.LabelPrinting.Manager.ServerInfo.Views
{
    [Export]
    [ViewSortHint("01")]
    public partial class ServerInfoNavigationItem : UserControl, IPartImportsSatisfiedNotification
    {
        [Import]
        public IRegionManager regionManager;
        private static Uri serverinfoViewUri = new Uri("ServerInfoView", UriKind.Relative);

        public ServerInfoNavigationItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after MEF has injected regionManager, so the region lookup cannot happen in the
        /// constructor. The handler is attached only if the region and its navigation service
        /// exist.
        /// </summary>
        public void OnImportsSatisfied()
        {
            IRegion mainContentRegion = this.regionManager.Regions["MainContentRegion"];
            if (mainContentRegion != null && mainContentRegion.NavigationService != null)
                mainContentRegion.NavigationService.Navigated += new EventHandler<RegionNavigationEventArgs>(this.MainContentRegion_Navigated);
        }

        private void MainContentRegion_Navigated(object sender, RegionNavigationEventArgs e)
        {
            this.UpdateNavigationButtonState(e.Uri);
        }

        private void UpdateNavigationButtonState(Uri uri)
        {
            // The tab is selected only when the region has moved to this exact relative Uri.
            // Navigating to any other view deselects it.
            this.tabItem.IsSelected = uri == serverinfoViewUri;
        }

        private void TabItem_GotFocus_1(object sender, System.Windows.RoutedEventArgs e)
        {
            regionManager.RequestNavigate("MainContentRegion", serverinfoViewUri);
        }
    }
}
