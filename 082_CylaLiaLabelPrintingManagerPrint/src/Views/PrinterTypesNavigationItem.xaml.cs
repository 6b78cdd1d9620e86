/*
 * Tab entry in the main navigation region. Focusing it asks the main content region to show
 * PrinterTypesView. Once MEF has injected the region manager, it listens to that region's
 * completed navigations, so the tab stays selected only while that view is shown.
 */
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace CylaLia.LabelPrinting.Manager.PrinterTypes.Views
{
    /// <summary>
    /// Interaction logic for PrinterTypesNavigationItem.xaml
    /// </summary>
    [Export]
    [ViewSortHint("04")]
    public partial class PrinterTypesNavigationItem : IPartImportsSatisfiedNotification
    {
        public PrinterTypesNavigationItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by the navigation request and the selection check, so both refer to the same
        /// target.
        /// </summary>
        private static Uri printertypesViewUri = new Uri("PrinterTypesView", UriKind.Relative);

        [Import] public IRegionManager regionManager;

        /// <summary>
        /// Runs after MEF has set regionManager, the earliest point where the region can be looked
        /// up.
        /// </summary>
        public void OnImportsSatisfied()
        {
            var contentregion = regionManager.Regions["MainContentRegion"];
            if (contentregion != null && contentregion.NavigationService != null)
                contentregion.NavigationService.Navigated += MainContentRegion_Navigated;
        }

        private void MainContentRegion_Navigated(object sender, RegionNavigationEventArgs e)
        {
            UpdateNavigationButtonState(e.Uri);
        }

        private void UpdateNavigationButtonState(Uri uri)
        {
            // Any navigation to another view deselects the tab.
            tabItem.IsSelected = uri == printertypesViewUri;
        }

        private void TabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            regionManager.RequestNavigate("MainContentRegion", printertypesViewUri);
        }
    }
}
