/*
 * Navigation tab for the templates screen, placed in the main navigation region with sort hint 06.
 * Once MEF has set the region manager, the tab listens to navigations in the main content region
 * and stays selected only while that region shows TemplatesView. Focusing the tab navigates there.
 */
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Templates.Views
{
    [Export]
    [ViewSortHint("06")]
    public partial class TemplatesNavigationItem : UserControl, IPartImportsSatisfiedNotification
    {
        #region Fields

        private static Uri templatesViewUri = new Uri("TemplatesView", UriKind.Relative);
        #endregion Fields

        #region Constructors

        public TemplatesNavigationItem()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        [Import]
        public IRegionManager regionManager;

        #endregion Properties

        #region Methods

        public void OnImportsSatisfied()
        {
            // The handler is subscribed only if the region and its navigation service exist.
            var contentRegion = regionManager.Regions["MainContentRegion"];
            if (contentRegion != null && contentRegion.NavigationService != null)
            {
                contentRegion.NavigationService.Navigated += MainContentRegion_Navigated;
            }
        }

        private void MainContentRegion_Navigated(object sender, RegionNavigationEventArgs e)
        {
            UpdateNavigationButtonState(e.Uri);
        }

        private void UpdateNavigationButtonState(Uri uri)
        {
            // Compares against the relative TemplatesView URI, so a navigation URI carrying a
            // query leaves the tab unselected.
            tabItem.IsSelected = uri == templatesViewUri;
        }

        private void TabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            regionManager.RequestNavigate("MainContentRegion", templatesViewUri);
        }

        #endregion Methods
    }
}
