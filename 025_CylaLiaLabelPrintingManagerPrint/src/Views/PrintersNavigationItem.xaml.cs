/*
 * Navigation tab that keeps its selection in step with the main content region. Focusing the tab
 * requests navigation to PrintersView, and every completed navigation in that region selects or
 * deselects the tab, depending on whether the target URI matches.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows;
using MahApps.Metro.Controls;
using Microsoft.Practices.Prism.Regions;


namespace CylaLia.LabelPrinting.Manager.Printers.Views
{
    [Export]
    [ViewSortHint("05")]
    public partial class PrintersNavigationItem : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Shared by all instances and compared by value in UpdateNavigationButtonState.
        /// </summary>
        private static Uri printersViewUri = new Uri("PrintersView", UriKind.Relative);

        [Import]
        public IRegionManager regionManager;

        public PrintersNavigationItem()
        {
            InitializeComponent();
        }

        public void OnImportsSatisfied()
        {
            IRegion mainContentRegion = regionManager.Regions["MainContentRegion"];
            // The Navigated handler is attached only when the region has a navigation service.
            if (mainContentRegion != null && mainContentRegion.NavigationService != null)
            {
                mainContentRegion.NavigationService.Navigated += MainContentRegion_Navigated;
            }
        }


        void MainContentRegion_Navigated(object sender, RegionNavigationEventArgs e)
        {
            UpdateNavigationButtonState(e.Uri);
        }

        void UpdateNavigationButtonState(Uri uri)
        {
            // Uri equality compares values, so navigating to "PrintersView" selects the tab and
            // any other target deselects it.
            tabItem.IsSelected = uri == printersViewUri;
        }

        void TabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // The resulting Navigated event then confirms the tab's selection through
            // UpdateNavigationButtonState.
            regionManager.RequestNavigate("MainContentRegion", printersViewUri);
        }
    }
}
