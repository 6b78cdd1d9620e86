/*
 * Navigation tab for the companies area. Selecting or focusing the tab asks the main content
 * region to navigate to "CompaniesView". The tab also listens to that region's Navigated event, so
 * it stays selected only while the companies view is displayed, whichever control started the
 * navigation.
 */
using CylaLia.LabelPrinting.Manager.Companies.ViewModels;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace CylaLia.LabelPrinting.Manager.Companies.Views
{
    [Export]
    [ViewSortHint("02")]
    public partial class CompaniesNavigationItem : System.Windows.Controls.UserControl, IPartImportsSatisfiedNotification
    {
        [Import]
        public IRegionManager regionManager;

        public CompaniesNavigationItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The region manager is not assigned in the constructor, so the subscription waits for MEF
        /// to finish imports.
        /// </summary>
        public void OnImportsSatisfied()
        {
            IRegion contentRegion = regionManager.Regions["MainContentRegion"];
            if (contentRegion != null && contentRegion.NavigationService != null)
            {
                contentRegion.NavigationService.Navigated += MainContentRegion_Navigated;
            }
        }

        static Uri companiesViewUri = new Uri("CompaniesView", UriKind.Relative);

        void MainContentRegion_Navigated(object sender, RegionNavigationEventArgs e)
        {
            UpdateNavigationButtonState(e.Uri);
        }

        /// <summary>
        /// A relative Uri compares equal only to the identical string, so "CompaniesView" selects
        /// the tab and any other view deselects it.
        /// </summary>
        void UpdateNavigationButtonState(Uri uri)
        {
            tabItem.IsSelected = (uri == companiesViewUri);
        }

        void TabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // Navigating raises Navigated, which sets the tab selection again through the handler
            // above.
            regionManager.RequestNavigate("MainContentRegion", companiesViewUri);
        }
    }
}
