/*
 * Navigation tab that opens the email accounts list in the main content region when it gets focus.
 * It keeps its selection in step with whatever that region shows. MEF fills regionManager first,
 * and OnImportsSatisfied then subscribes to the region's Navigated event.
 */
using Microsoft.Practices.Prism.Regions;
using MahApps.Metro.Controls;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.EmailAccounts.Views
{
    [ViewSortHint("08")]
    [Export]
    public partial class EmailAccountsNavigationItem : UserControl, IPartImportsSatisfiedNotification
    {
        private static Uri emailAccountsViewUri = new Uri("EmailAccountsView", UriKind.Relative);

        [Import]
        public IRegionManager regionManager;

        public EmailAccountsNavigationItem() => this.InitializeComponent();

        public void OnImportsSatisfied()
        {
            IRegion region = this.regionManager.Regions["MainContentRegion"];
            // Without the region or its navigation service, the tab never tracks navigation, but
            // it can still request it.
            if (region == null || region.NavigationService == null)
                return;
            region.NavigationService.Navigated += new EventHandler<RegionNavigationEventArgs>(this.MainContentRegion_Navigated);
        }

        private void MainContentRegion_Navigated(object sender, RegionNavigationEventArgs e)
        {
            this.UpdateNavigationButtonState(e.Uri);
        }

        private void UpdateNavigationButtonState(Uri uri)
        {
            // Selected only when the navigated Uri equals the list view's relative Uri; navigating
            // to any other view deselects the tab.
            this.tabItem.IsSelected = !(uri != EmailAccountsNavigationItem.emailAccountsViewUri);
        }

        private void TabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            this.regionManager.RequestNavigate("MainContentRegion", EmailAccountsNavigationItem.emailAccountsViewUri);
        }
    }
}
