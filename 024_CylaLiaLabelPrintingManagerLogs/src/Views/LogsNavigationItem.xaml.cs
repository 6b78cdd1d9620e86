/*
 * A tab for a Prism shell that is selected while the "MainContentRegion" region shows the logs
 * view, and that asks for navigation to that view when it gains focus. MEF fills the region
 * manager after construction, and only then does the tab subscribe to the region's navigation
 * events.
 */
namespace CylaLia.LabelPrinting.Manager.Logs.Views {
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// Interaction logic for LogsNavigationItem.xaml
    /// </summary>
    [Export()]
    [ViewSortHint("10")]
    public partial class LogsNavigationItem : UserControl, IPartImportsSatisfiedNotification {
        /// <summary>
        /// Selection depends on equality with this relative URI: navigating to "LogsView" selects
        /// the tab, and any other view deselects it.
        /// </summary>
        private static readonly Uri logsViewUri = new Uri("LogsView", UriKind.Relative);


        [Import()]
        public IRegionManager regionManager;

        /// <summary>
        /// The imported region manager is not yet set in the constructor, so the subscription waits
        /// until MEF calls this.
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

        public LogsNavigationItem() {
            this.InitializeComponent();
        }

        private void UpdateNavigationButtonState(Uri uri) {
            this.tabItem.IsSelected = (uri == logsViewUri);
        }

        /// <summary>
        /// The navigation this requests raises Navigated, which then sets the tab's selection.
        /// </summary>
        private void TabItem_GotFocus(object sender, RoutedEventArgs e) {
            this.regionManager.RequestNavigate("MainContentRegion", logsViewUri);
        }
    }
}
