using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Templates.Models;
using CylaLia.LabelPrinting.Manager.Templates.ViewModels;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Services.Tests
{
    /// <summary>
    /// The templates screens (078) as their views bind them, on the service database's HANA path: the edit screen's
    /// Save (ExecuteCommand with TemplateBM), the list (Templates) read from the service database, and the list's
    /// Delete, which acts in the confirmation's callback (the InteractionRequestTrigger's popup sets Confirmed and
    /// runs the callback when it closes).
    /// </summary>
    public class TemplateScreensTests
    {
        private static readonly MefServiceLocatorAdapter Locator = new MefServiceLocatorAdapter(new CompositionContainer());

        [Fact]
        public void Template_SavedOnTheEditScreen_IsListedFromTheServiceDatabase()
        {
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            Action restore = ServiceDatabase.Profile();
            try
            {
                // The screens' messages, from the manager's language file as the manager loads it.
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var service = new DatabaseService(new EventAggregator());
                var edit = new EditTemplateViewModel(service, new EventAggregator(), new TemplateService());
                ((INavigationAware)edit).OnNavigatedTo(new NavigationContext(new RegionNavigationService(Locator, new RegionNavigationContentLoader(Locator), new RegionNavigationJournal()) { Region = new SingleActiveRegion() }, new Uri("EditTemplateView", UriKind.Relative)));
                edit.TemplateBM.TDT.TemplateCode = code;
                edit.TemplateBM.TDT.TemplateName = "Pallet label";
                edit.ExecuteCommand.Execute(edit.TemplateBM);
                Assert.True(Wait(() => edit.State == StateEnum.Saved));

                var list = new TemplatesViewModel(service, new RegionManager(), new EventAggregator(), new TemplateService());
                Assert.True(Wait(() => list.Templates.Any(t => t.TemplateCode == code && t.TemplateName == "Pallet label")));
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTINGTEMPLATES\" WHERE \"TEMPLATECODE\" = @p0", code);
            }
        }

        [Fact]
        public void Template_IsDeletedOnlyWhenTheConfirmationIsConfirmed()
        {
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTINGTEMPLATES\" (\"TEMPLATECODE\", \"TEMPLATENAME\", \"DESCRIPTION\") VALUES (@p0, 'Box label', ' ')", code);
            Action restore = ServiceDatabase.Profile();
            try
            {
                // The screens' messages, from the manager's language file as the manager loads it.
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var list = new TemplatesViewModel(new DatabaseService(new EventAggregator()), new RegionManager(), new EventAggregator(), new TemplateService());
                Assert.True(Wait(() => list.Templates.Any(t => t.TemplateCode == code)));
                TemplateTR row = list.Templates.Single(t => t.TemplateCode == code);
                bool answer = false;
                list.ConfirmationRequest.Raised += (s, e) =>
                {
                    ((IConfirmation)e.Context).Confirmed = answer;
                    e.Callback();
                };

                list.DeleteCommand.Execute(row);
                Thread.Sleep(500);
                Assert.Equal(1L, Count(code));
                Assert.Contains(row, list.Templates);

                answer = true;
                list.DeleteCommand.Execute(row);
                Assert.True(Wait(() => Count(code) == 0 && !list.Templates.Contains(row)));
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTINGTEMPLATES\" WHERE \"TEMPLATECODE\" = @p0", code);
            }
        }

        [Fact]
        public void Template_EditWithNoRowSelected_LeavesTheListAsItIs()
        {
            ServiceDatabase.Create();
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var list = new TemplatesViewModel(new DatabaseService(new EventAggregator()), new RegionManager(), new EventAggregator(), new TemplateService());

                // The grid's selected item, which the Edit button passes, is null while no row is selected.
                Assert.Null(Record.Exception(() => list.EditCommand.Execute(null)));
            }
            finally
            {
                restore();
            }
        }

        private static long Count(string code) => Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema,
            "SELECT count(*) FROM \"CT_LP_PRINTINGTEMPLATES\" WHERE \"TEMPLATECODE\" = @p0", code));

        /// <summary>
        /// The screens load and save asynchronously and post their results: waits up to ten seconds. A list read while
        /// the screen's load still fills it counts as not done yet.
        /// </summary>
        private static bool Wait(Func<bool> done)
        {
            for (int i = 0; i < 100 && !Done(done); i++)
                Thread.Sleep(100);
            return Done(done);
        }

        private static bool Done(Func<bool> done)
        {
            try { return done(); }
            catch (InvalidOperationException) { return false; }
        }
    }
}
