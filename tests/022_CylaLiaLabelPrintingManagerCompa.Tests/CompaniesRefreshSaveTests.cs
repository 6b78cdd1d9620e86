using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Companies.Services;
using CylaLia.LabelPrinting.Manager.Companies.ViewModels;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.MefExtensions.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

// The test classes write the one profile (da.xml) the process reads: one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.LabelPrinting.Manager.Companies.Tests
{
    /// <summary>
    /// The companies screen as CompaniesView binds it, opened in the content region through Prism's navigation: its
    /// Refresh (RefreshCommand) lists a company of the SAP server (the DI stand-in's company list: the server's
    /// databases) that the service database does not hold yet and deletes from CT_LP_COMPANIES a company whose database
    /// the server no longer has, and its OK (SaveCommand) stores the new company in CT_LP_COMPANIES.
    /// </summary>
    public class CompaniesRefreshSaveTests
    {
        [Fact]
        public void Refresh_ListsTheServersNewCompany_DeletesAVanishedOne_AndOkStoresTheNewOneInTheServiceDatabase()
        {
            string company = "cmp_" + Guid.NewGuid().ToString("N").Substring(0, 8), gone = "gone_" + company;
            ServiceDatabase.Create();
            ServiceDatabase.Sql("postgres", "CREATE DATABASE \"" + company + "\"");
            var before = ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT coalesce(array_agg(\"COMPANYDATABASE\"), '{}') FROM \"CT_LP_COMPANIES\"");
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_COMPANIES\" (\"COMPANYDATABASE\", \"COMPANYNAME\", \"ISACTIVE\", \"ISINSTALLED\", \"INSTALLATIONVERSION\") VALUES (@p0, @p0, false, false, '0.0.0.0')", gone);
            Action restore = ServiceDatabase.Profile();
            // The SAP server the company list is read from (the profile's ServerName, DBUserName, DBPassword).
            var profile = SingletonBaseClass<CurrentProfile>.Instance.DA;
            string server = profile.ServerName, user = profile.DBUserName, password = profile.DBPassword;
            profile.ServerName = ServiceDatabase.Server;
            profile.DBUserName = ServiceDatabase.UserName;
            profile.DBPassword = ServiceDatabase.Password;
            var caller = SynchronizationContext.Current;
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                SynchronizationContext.SetSynchronizationContext(new UiThread());   // the screen is made on the UI thread
                var container = new CompositionContainer(new TypeCatalog(typeof(MefServiceLocatorAdapter), typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(MefRegionNavigationService), typeof(MefRegionNavigationJournal), typeof(MefRegionNavigationContentLoader),
                    typeof(CompaniesViewModel), typeof(SAPService), typeof(CompanyService), typeof(CompaniesView)));
                container.ComposeExportedValue(container);
                var locator = container.GetExportedValue<IServiceLocator>();
                ServiceLocator.SetLocatorProvider(() => locator);
                var regionManager = container.GetExportedValue<IRegionManager>();
                regionManager.Regions.Add(new SingleActiveRegion { Name = "MainContentRegion" });
                regionManager.RequestNavigate("MainContentRegion", new Uri("CompaniesView", UriKind.Relative));
                var screen = container.GetExportedValue<CompaniesViewModel>();
                Assert.NotNull(screen.Companies);
                Assert.DoesNotContain(screen.Companies, c => c.CompanyDatabase == company);

                screen.RefreshCommand.Execute(null);
                Assert.True(Wait(() => screen.UpdateEnabled && !screen.IsRefreshing));
                Assert.Contains(screen.Companies, c => c.CompanyDatabase == company);
                Assert.True(Wait(() => 0L.Equals(ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT count(*) FROM \"CT_LP_COMPANIES\" WHERE \"COMPANYDATABASE\" = @p0", gone))));

                screen.SaveCommand.Execute(null);
                Assert.False(screen.UpdateEnabled);
                Assert.Equal(company, ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT \"COMPANYNAME\" FROM \"CT_LP_COMPANIES\" WHERE \"COMPANYDATABASE\" = @p0", company));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(caller);
                profile.ServerName = server;
                profile.DBUserName = user;
                profile.DBPassword = password;
                restore();
                // the companies the screen's OK added (the server's other databases too)
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_COMPANIES\" WHERE \"COMPANYDATABASE\" <> ALL(@p0)", before);
                ServiceDatabase.Sql("postgres", "DROP DATABASE \"" + company + "\"");
            }
        }

        /// <summary>The refresh reads the companies on a worker and posts its results: waits up to ten seconds.</summary>
        private static bool Wait(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(100);
            return done();
        }

        /// <summary>The UI thread's context as WPF's dispatcher gives it: what is posted runs on one thread, in order.</summary>
        private sealed class UiThread : SynchronizationContext
        {
            private readonly BlockingCollection<Action> posted = new BlockingCollection<Action>();
            public UiThread() { new Thread(() => { foreach (var a in posted.GetConsumingEnumerable()) a(); }) { IsBackground = true }.Start(); }
            public override void Post(SendOrPostCallback d, object state) => posted.Add(() => d(state));
        }

        // Stand-in of the WPF view (which does not load under Mono): exported under its name with its view model as
        // DataContext, to which it hands Prism's navigation calls as Prism hands them to a view's DataContext.
        [Export("CompaniesView")]
        public class CompaniesView : INavigationAware
        {
            [ImportingConstructor] public CompaniesView(CompaniesViewModel viewModel) { DataContext = viewModel; }
            public CompaniesViewModel DataContext { get; private set; }
            public bool IsNavigationTarget(NavigationContext c) => ((INavigationAware)DataContext).IsNavigationTarget(c);
            public void OnNavigatedFrom(NavigationContext c) => ((INavigationAware)DataContext).OnNavigatedFrom(c);
            public void OnNavigatedTo(NavigationContext c) => ((INavigationAware)DataContext).OnNavigatedTo(c);
        }
    }
}
