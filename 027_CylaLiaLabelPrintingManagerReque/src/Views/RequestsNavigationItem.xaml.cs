namespace CylaLia.LabelPrinting.Manager.Requests.Views {
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// The requests tab of the navigation region, like the other modules' tabs: focused, it opens RequestsView, and it
    /// is selected while RequestsView is shown.
    /// </summary>
    [Export()]
    [ViewSortHint("09")]
    public partial class RequestsNavigationItem : UserControl, IPartImportsSatisfiedNotification {
        private static readonly Uri requestsViewUri = new Uri("RequestsView", UriKind.Relative);


        [Import()]
        public IRegionManager regionManager;

        /// <summary>
        /// MEF calls this after regionManager is set, so the subscription cannot move into the
        /// constructor.
        /// </summary>
        public void OnImportsSatisfied() {
            var mainContentRegion = this.regionManager.Regions["MainContentRegion"];
            if (mainContentRegion != null && mainContentRegion.NavigationService != null) {
                mainContentRegion.NavigationService.Navigated += this.MainContentRegion_Navigated;
            }
        }

        private void MainContentRegion_Navigated(object sender, RegionNavigationEventArgs e) {
            this.UpdateNavigationButtonState(e.Uri);
        }

        public RequestsNavigationItem() {
            this.InitializeComponent();
        }

        private void UpdateNavigationButtonState(Uri uri) {
            // Selection follows navigation: only an exact match with RequestsView selects the tab, and
            // any other target deselects it.
            this.tabItem.IsSelected = (uri == requestsViewUri);
        }

        private void TabItem_GotFocus(object sender, RoutedEventArgs e) {
            // Navigating here raises Navigated, which in turn marks this tab selected.
            this.regionManager.RequestNavigate("MainContentRegion", requestsViewUri);
        }
    }
}
