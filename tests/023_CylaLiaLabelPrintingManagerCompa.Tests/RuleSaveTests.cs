using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Database.SAPSetup;
using CylaLia.LabelPrinting.Manager.Companies.Services;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Common;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Requests.Models;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Npgsql;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Tests
{
    /// <summary>
    /// The company preferences' saves to a company (the DI stand-in on the local PostgreSQL, with the label printing
    /// tables and objects 020's installer makes), through 022's SAPService connected as the screens connect it.
    /// </summary>
    public class RuleSaveTests : IDisposable
    {
        private readonly string company = "PREF_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        private readonly Action restoreProfile;
        private readonly string companyProfile;
        private readonly SAPService sap = new SAPService();

        public RuleSaveTests()
        {
            restoreProfile = ServiceDatabase.Profile();
            // The screens' messages: the manager's language file (Languages/enUS.xml, beside the test as beside the
            // manager), loaded as the manager loads it.
            SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
            ServiceDatabase.Sql("postgres", "CREATE DATABASE \"" + company + "\"");
            ServiceDatabase.Sql(company, "CREATE SCHEMA \"" + company + "\"");
            var di = new Company { Server = ServiceDatabase.Server, CompanyDB = company, UserName = ServiceDatabase.UserName, Password = ServiceDatabase.Password, DbServerType = BoDataServerTypes.dst_HANADB };
            Assert.Equal(0, di.Connect());
            new DBInstaller { connection = new SapDbConnection(di, company, "HANA") }.BuildDB();
            di.Disconnect();
            // The company's sign-in, which the SAP connection reads.
            SAPAdmin.DB = company;
            companyProfile = SAPAdmin.DataPath;
            new Serializer().SerializeObject(companyProfile, new SAPAdmin { DBName = company, ServerName = ServiceDatabase.Server, DbType = (int)BoDataServerTypes.dst_HANADB, SAPUserName = ServiceDatabase.UserName, SAPPassword = ServiceDatabase.Password });
            sap.Connect(company);
            Assert.Equal(string.Empty, sap.GetError());
        }

        public void Dispose()
        {
            sap.Disconnect();
            restoreProfile();
            File.Delete(companyProfile);
            NpgsqlConnection.ClearAllPools();
            try { ServiceDatabase.Sql("postgres", "DROP DATABASE IF EXISTS \"" + company + "\" WITH (FORCE)"); } catch { }
        }

        private void Rule(int docEntry, string documentType)
        {
            ServiceDatabase.Sql(company, "INSERT INTO \"@CT_LP_RDOR\" (\"DocEntry\", \"U_RuleName\", \"U_Requester\", \"U_TransactionType\", \"U_DocumentType\") VALUES (@p0, 'Invoice mail', 'SAP', '13', @p1)",
                docEntry, (object)documentType ?? DBNull.Value);
        }

        private object Field(string table, string column, int docEntry) =>
            ServiceDatabase.Sql(company, "SELECT \"" + column + "\" FROM \"" + table + "\" WHERE \"DocEntry\" = @p0", docEntry);

        // The custom rule screen (CustomRuleViewModel): the first save adds the rule under its report rule, a later
        // one updates the DocEntry the first gave.
        [Fact]
        public void CustomRule_IsAddedUnderItsRuleAndThenUpdated()
        {
            Rule(1, "13");

            var added = ReportDocumentRulesSaver.SaveCustomRule(sap, true, 1, 0, "Big orders", "SELECT 1");
            Assert.Equal(RuleSaveResult.Saved, added.Result);
            Assert.True(added.DocEntry > 0);
            Assert.Equal("1", Field("@CT_LP_RDCR", "U_ReportCode", added.DocEntry));

            var updated = ReportDocumentRulesSaver.SaveCustomRule(sap, false, 1, added.DocEntry, "Big orders", "SELECT 2");
            Assert.Equal(RuleSaveResult.Saved, updated.Result);
            Assert.Equal(added.DocEntry, updated.DocEntry);
            Assert.Equal("SELECT 2", Field("@CT_LP_RDCR", "U_Query", added.DocEntry));
            Assert.Equal(1L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_RDCR\""));
        }

        // The query screen (CustomQueryViewModel) saves the edited query into the field its tag names.
        [Fact]
        public void Query_IsSavedIntoTheFieldOfItsTag()
        {
            Rule(1, "13");

            Assert.Equal(RuleSaveResult.Saved, ReportDocumentRulesSaver.SaveQuery(sap, 1, RuleQueryTags.CC, "SELECT 'boss@example.com'"));

            Assert.Equal("SELECT 'boss@example.com'", Field("@CT_LP_RDOR", "U_MCCQuery", 1));
        }

        // A rule the business model refuses (no document type) is not written: NotValidated.
        [Fact]
        public void Query_OfARuleWithoutDocumentType_IsNotValidated()
        {
            Rule(1, null);

            Assert.Equal(RuleSaveResult.NotValidated, ReportDocumentRulesSaver.SaveQuery(sap, 1, RuleQueryTags.To, "SELECT 1"));

            Assert.Equal(DBNull.Value, Field("@CT_LP_RDOR", "U_MToQuery", 1) ?? DBNull.Value);
        }

        // The e-mail rule screen (CustomRuleEmailViewModel) saves the rule with the account chosen in its combo.
        [Fact]
        public void EmailRule_IsSavedWithTheChosenAccount()
        {
            Rule(1, "13");
            var rule = new ReportDocumentRulesAltTR();
            rule.FillTemplatesRulesAltTR(new ReportDocumentRulesTR { DocEntry = 1, U_RuleName = "Invoice mail", U_Requester = "SAP", U_TransactionType = "13", U_DocumentType = "13" },
                null, null, null, null, null, null, new SAPGroupModel { Name = "5", Description = "1 - office@example.com" });
            rule.U_MSubject = "Your invoice";

            Assert.Equal(RuleSaveResult.Saved, ReportDocumentRulesSaver.Save(sap, rule));

            Assert.Equal(5, Field("@CT_LP_RDOR", "U_EmailAccount", 1));
            Assert.Equal("Your invoice", Field("@CT_LP_RDOR", "U_MSubject", 1));
        }

        // A grid screen (the event triggers): a row added and saved is stored; removed and saved, it is deleted.
        [Fact]
        public void EventTrigger_IsAddedAndDeletedByTheGridsUpdate()
        {
            var screen = new EventTriggersViewModel(new RegionManager(), new EventAggregator(), sap);
            screen.AddCommand.Execute(null);
            var row = screen.Rows[0];
            row.U_ObjectType = "13";
            row.U_SAP = "Y";
            row.U_PDC = "N";
            row.U_WMS = "N";
            screen.UpdateCommand.Execute(null);
            Assert.Equal(1L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_ETRG\" WHERE \"U_ObjectType\" = '13'"));

            screen.Load();
            screen.Selected = screen.Rows[0];
            screen.RemoveCommand.Execute(null);
            screen.UpdateCommand.Execute(null);
            Assert.Equal(0L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_ETRG\""));
        }

        // A grid screen: a row added and saved, then removed and saved again without reading the grid anew, is deleted.
        [Fact]
        public void EventTrigger_AddedAndRemovedWithoutReload_IsDeleted()
        {
            var screen = new EventTriggersViewModel(new RegionManager(), new EventAggregator(), sap);
            screen.AddCommand.Execute(null);
            var row = screen.Rows[0];
            row.U_ObjectType = "13";
            row.U_SAP = "Y";
            row.U_PDC = "N";
            row.U_WMS = "N";
            screen.UpdateCommand.Execute(null);
            Assert.Equal(1L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_ETRG\" WHERE \"U_ObjectType\" = '13'"));

            screen.Selected = row;
            screen.RemoveCommand.Execute(null);
            screen.UpdateCommand.Execute(null);
            Assert.Equal(0L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_ETRG\""));
        }

        // The content region's navigation service, as Prism hands it to a screen it navigates to (Prism 5 reads a
        // URI's query into the parameters only for a service with a region).
        private static IRegionNavigationService Navigation()
        {
            var locator = new MefServiceLocatorAdapter(new CompositionContainer());
            return new RegionNavigationService(locator, new RegionNavigationContentLoader(locator), new RegionNavigationJournal()) { Region = new SingleActiveRegion() };
        }

        // The automatic triggers screen, opened for the company as the navigation opens it (its rows read when the
        // screen's read has posted them).
        private AutoTriggersViewModel AutoTriggersScreen(EventAggregator events)
        {
            var screen = new AutoTriggersViewModel(new RegionManager(), events, sap);
            var loaded = new ManualResetEventSlim();
            screen.AutoTriggers.CollectionChanged += (s, e) => { if (e.Action == NotifyCollectionChangedAction.Reset) loaded.Set(); };
            ((INavigationAware)screen).OnNavigatedTo(new NavigationContext(Navigation(), new Uri("AutoTriggersView?DbName=" + company, UriKind.Relative)));
            Assert.True(loaded.Wait(10000));
            // The load's callback refills the rows first and then takes the screen's saved baseline, which a save adds to.
            var baseline = typeof(AutoTriggersViewModel).GetField("DeepCopyMappers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            for (int i = 0; i < 100 && baseline.GetValue(screen) == null; i++) Thread.Sleep(10);
            Assert.True(screen.UpdateEnabled);
            return screen;
        }

        // The automatic triggers screen (AutoTriggersViewModel): a trigger added in the grid and saved is stored in
        // @CT_LP_ATRG with the transaction type and request query chosen in its combos, and the screen says so in
        // the language file's words; opened again, it shows the trigger with its combos; removed and saved, it goes.
        [Fact]
        public void AutoTrigger_IsSavedWithItsCombosAndDeleted()
        {
            ServiceDatabase.Sql(company, "INSERT INTO \"@CT_LP_TSTS\" (\"DocEntry\", \"U_Name\", \"U_Description\") VALUES (1, '15', 'Delivery')");
            ServiceDatabase.Sql(company, "INSERT INTO \"@CT_LP_RQRY\" (\"DocEntry\", \"U_TransactionType\") VALUES (3, '15')");
            var events = new EventAggregator();
            var messages = new List<string>();
            events.GetEvent<InfoPanelEvent>().Subscribe(m => { lock (messages) messages.Add(m.Message); });

            var screen = AutoTriggersScreen(events);
            screen.AddAutoTriggerCommand.Execute(null);
            var row = screen.AutoTriggers.Single();
            row.ObjectType = screen.ObjectTypes.Single();
            row.RequestCode = screen.RequestCodes.Single();
            row.U_PrinterCode = "P1";
            row.U_SurveillanceQuery = "SELECT \"DocEntry\" FROM ODLN WHERE \"Printed\" = 'N'";
            row.U_PostWorkoutQuery = "UPDATE ODLN SET \"Printed\" = 'Y'";
            screen.UpdateCommand.Execute(null);
            lock (messages) Assert.Equal("Update completed.", messages.Last());
            for (int i = 0; i < 100 && (long)ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_ATRG\"") == 0; i++) Thread.Sleep(100);
            Assert.Equal("15", ServiceDatabase.Sql(company, "SELECT \"U_TransactionType\" FROM \"@CT_LP_ATRG\""));
            Assert.Equal("3", ServiceDatabase.Sql(company, "SELECT \"U_RequestQueryCode\" FROM \"@CT_LP_ATRG\""));

            var reopened = AutoTriggersScreen(events);
            for (int i = 0; i < 100 && reopened.AutoTriggers.Count == 0; i++) Thread.Sleep(100);
            Assert.Equal("Delivery", reopened.AutoTriggers.Single().ObjectType.U_Description);
            Assert.Equal("P1", reopened.AutoTriggers[0].U_PrinterCode);
            reopened.Selected = reopened.AutoTriggers[0];
            reopened.RemoveAutoTriggerCommand.Execute(null);
            reopened.UpdateCommand.Execute(null);
            Assert.Equal(0L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_ATRG\""));
        }

        // The automatic triggers screen: a trigger added and saved, then removed and saved again on the same screen,
        // is deleted (the row takes the number the object service gave the stored record).
        [Fact]
        public void AutoTrigger_AddedAndRemovedOnTheSameScreen_IsDeleted()
        {
            ServiceDatabase.Sql(company, "INSERT INTO \"@CT_LP_TSTS\" (\"DocEntry\", \"U_Name\", \"U_Description\") VALUES (1, '15', 'Delivery')");
            ServiceDatabase.Sql(company, "INSERT INTO \"@CT_LP_RQRY\" (\"DocEntry\", \"U_TransactionType\") VALUES (3, '15')");
            var screen = AutoTriggersScreen(new EventAggregator());
            screen.AddAutoTriggerCommand.Execute(null);
            var row = screen.AutoTriggers.Single();
            row.ObjectType = screen.ObjectTypes.Single();
            row.RequestCode = screen.RequestCodes.Single();
            row.U_PrinterCode = "P1";
            row.U_SurveillanceQuery = "SELECT \"DocEntry\" FROM ODLN WHERE \"Printed\" = 'N'";
            row.U_PostWorkoutQuery = "UPDATE ODLN SET \"Printed\" = 'Y'";
            screen.UpdateCommand.Execute(null);
            for (int i = 0; i < 100 && (row.Code == -1 || row.DocEntry == 0); i++) Thread.Sleep(100);
            Assert.Equal(1L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_ATRG\""));

            screen.Selected = row;
            screen.RemoveAutoTriggerCommand.Execute(null);
            screen.UpdateCommand.Execute(null);
            Assert.Equal(0L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_ATRG\""));
        }

        // The settings screen (SettingsViewModel): a transaction type added and saved is stored with an empty request
        // query record and the procedures flag; removed and saved, both go.
        [Fact]
        public void TransactionType_IsAddedWithItsRequestQueriesAndRemoved()
        {
            ServiceDatabase.Sql(company, "INSERT INTO \"@CT_LP_CONF\" (\"DocEntry\", \"U_CurrentVersion\", \"U_UseProcedures\") VALUES (1, '1', 0)");
            var screen = new SettingsViewModel(new RegionManager(), new EventAggregator(), sap);
            ((INavigationAware)screen).OnNavigatedTo(new NavigationContext(Navigation(), new Uri("SettingsView?DbName=" + company, UriKind.Relative)));
            for (int i = 0; i < 100 && !screen.UpdateEnabled; i++) Thread.Sleep(100);
            Assert.True(screen.UpdateEnabled);

            screen.AddTransactionCommand.Execute(null);
            screen.TransactionTypes[screen.TransactionTypes.Count - 1].U_Name = "CT_SHIP";
            screen.TransactionTypes[screen.TransactionTypes.Count - 1].U_Description = "Shipping labels";
            screen.EnableProceduresCommand = true;
            screen.UpdateCommand.Execute(null);
            Assert.Equal("Shipping labels", ServiceDatabase.Sql(company, "SELECT \"U_Description\" FROM \"@CT_LP_TSTS\" WHERE \"U_Name\" = 'CT_SHIP'"));
            Assert.Equal("1", ServiceDatabase.Sql(company, "SELECT \"U_UsedInSAP\" FROM \"@CT_LP_RQRY\" WHERE \"U_TransactionType\" = 'CT_SHIP'"));
            Assert.Equal(1, ServiceDatabase.Sql(company, "SELECT \"U_UseProcedures\" FROM \"@CT_LP_CONF\""));

            screen.Selected = screen.TransactionTypes.Single(t => t.U_Name == "CT_SHIP");
            screen.RemoveTransactionCommand.Execute(null);
            screen.UpdateCommand.Execute(null);
            Assert.Equal(0L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_TSTS\" WHERE \"U_Name\" = 'CT_SHIP'"));
            Assert.Equal(0L, ServiceDatabase.Sql(company, "SELECT COUNT(*) FROM \"@CT_LP_RQRY\" WHERE \"U_TransactionType\" = 'CT_SHIP'"));
        }

        // The settings screen: only the description of a stored transaction type edited and saved is stored.
        [Fact]
        public void TransactionType_DescriptionEditIsSaved()
        {
            ServiceDatabase.Sql(company, "INSERT INTO \"@CT_LP_CONF\" (\"DocEntry\", \"U_CurrentVersion\", \"U_UseProcedures\") VALUES (1, '1', 0)");
            var screen = new SettingsViewModel(new RegionManager(), new EventAggregator(), sap);
            ((INavigationAware)screen).OnNavigatedTo(new NavigationContext(Navigation(), new Uri("SettingsView?DbName=" + company, UriKind.Relative)));
            for (int i = 0; i < 100 && !screen.UpdateEnabled; i++) Thread.Sleep(100);
            screen.AddTransactionCommand.Execute(null);
            screen.TransactionTypes[screen.TransactionTypes.Count - 1].U_Name = "CT_SHIP";
            screen.TransactionTypes[screen.TransactionTypes.Count - 1].U_Description = "Shipping labels";
            screen.UpdateCommand.Execute(null);

            screen.TransactionTypes.Single(t => t.U_Name == "CT_SHIP").U_Description = "Pallet labels";
            screen.UpdateCommand.Execute(null);
            Assert.Equal("Pallet labels", ServiceDatabase.Sql(company, "SELECT \"U_Description\" FROM \"@CT_LP_TSTS\" WHERE \"U_Name\" = 'CT_SHIP'"));
        }
    }
}
