/*
 * Tab for the reports section. Focusing its tab item asks the main content region to navigate to
 * ReportsView, and each completed navigation there updates whether the tab shows as selected. The
 * subscription is made once MEF has supplied the region manager.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using Microsoft.Practices.Prism.Regions;

namespace CylaLia.LabelPrinting.Manager.Reports.Views
{
    [Export]
    [ViewSortHint("07")]
    public partial class ReportsNavigationItem : UserControl, IPartImportsSatisfiedNotification
    {
        public ReportsNavigationItem()
        {
            InitializeComponent();
        }

        [Import]
        public IRegionManager regionManager;

        public void OnImportsSatisfied()
        {
            IRegion region = regionManager.Regions["MainContentRegion"];
            if (region != null && region.NavigationService != null)
                region.NavigationService.Navigated += MainContentRegion_Navigated;
        }
        private void MainContentRegion_Navigated(object sender, RegionNavigationEventArgs e)
        {
            UpdateNavigationButtonState(e.Uri);
        }

        private static Uri reportsViewUri = new Uri("ReportsView", UriKind.Relative);

        private void UpdateNavigationButtonState(Uri uri)
        {
            // Uri equality compares the relative strings, so navigating to another view, or to
            // "ReportsView" with a query added, deselects the tab.
            this.tabItem.IsSelected = uri == reportsViewUri;
        }

        private void TabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            regionManager.RequestNavigate("MainContentRegion", reportsViewUri);
        }
    }
}
