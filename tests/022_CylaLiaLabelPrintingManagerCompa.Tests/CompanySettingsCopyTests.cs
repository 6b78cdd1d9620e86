/*
 * Drives CompaniesViewModel as composed by MEF from CompaniesViewModel, SAPService and
 * CompanyService, with an EventAggregator and a RegionManager supplied as ready instances. The
 * first fact builds a source company's @-tables from the BaseTR types, seeds one template and one
 * rule, and checks that CopyCompanySettingsHandler reads them into CopyBundle. The second sets up
 * two company databases with DBInstaller, writes an SAPAdmin file for each, and imports a
 * hand-built bundle into each in turn. Both wrap the work in ServiceDatabase.Profile, whose
 * restore action and the database cleanup run in finally.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Database.SAPSetup;
using CylaLia.LabelPrinting.Manager.Companies.Models;
using CylaLia.LabelPrinting.Manager.Companies.Services;
using CylaLia.LabelPrinting.Manager.Companies.ViewModels;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Npgsql;
using BoDataServerTypes = SAPbobsCOM.BoDataServerTypes;
using Company = SAPbobsCOM.Company;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Companies.Tests
{
    /// <summary>
    /// The companies screen's copy of a company's settings (CopyCompanySettingsCommand: the source company's label
    /// printing settings read into the bundle the import then writes to another company), through CompaniesViewModel
    /// as the shell composes it (MEF: 022's SAPService and CompanyService over 095's DatabaseService), on the service
    /// database's HANA path.
    /// </summary>
    public class CompanySettingsCopyTests
    {
        // The parts of 022's assembly that the screen composes (its views are WPF, which does not load under Mono).
        [Fact]
        public void CopyCompanySettings_ReadsTheSourceCompanysSettingsIntoTheBundle()
        {
            // The name is quoted in every statement, so its upper case is kept as written.
            string company = "COPY_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            // The source company is a schema created over the connection ServiceDatabase.Sql opens
            // for ServiceDatabase.Schema, not a separate database.
            ServiceDatabase.Sql(ServiceDatabase.Schema, "CREATE SCHEMA \"" + company + "\"");
            Action restore = ServiceDatabase.Profile();
            try
            {
                // Only classes in TemplatesDefinitionTR's namespace whose direct base is BaseTR
                // are taken, and each needs a parameterless constructor for Activator.
                foreach (var type in typeof(TemplatesDefinitionTR).Assembly.GetTypes().Where(t => t.Namespace == typeof(TemplatesDefinitionTR).Namespace && t.BaseType == typeof(BaseTR)))
                {
                    var tr = (BaseTR)Activator.CreateInstance(type);
                    // Each table is "@" plus the type's TableName; int properties become int
                    // columns and every other property varchar(4000), so DocEntry, an int, is
                    // stored as int.
                    ServiceDatabase.Sql(ServiceDatabase.Schema, "CREATE TABLE \"" + company + "\".\"@" + tr.TableName + "\" (" +
                        string.Join(", ", tr.GetColumns().Select(c => "\"" + c.ColumnName + "\" " + (c.Property.PropertyType == typeof(int) ? "int" : "varchar(4000)"))) + ")");
                }
                ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"" + company + "\".\"@CT_LP_TPLD\" (\"DocEntry\", \"U_Name\", \"U_Desc\") VALUES (7, 'BOX', 'Box label')");
                // The rule's U_TemplateCode '7' is the text form of the template's DocEntry 7,
                // which links the rule to the template.
                ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"" + company + "\".\"@CT_LP_TPLR\" (\"U_TemplateCode\", \"U_Requester\", \"U_TransactionType\") VALUES ('7', 'SAP', '4')");

                // The catalog holds only these three parts; the event aggregator and region
                // manager they import are added below as exported values.
                var container = new CompositionContainer(new TypeCatalog(typeof(CompaniesViewModel), typeof(SAPService), typeof(CompanyService)));
                container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
                container.ComposeExportedValue<IRegionManager>(new RegionManager());
                var companies = container.GetExportedValue<CompaniesViewModel>();

                // The handler is called directly with the schema name instead of going through
                // CopyCompanySettingsCommand.
                companies.CopyCompanySettingsHandler(company);

                Assert.Equal(company, companies.CopyBundle.SourceCompany);
                var template = Assert.Single(companies.CopyBundle.TemplatesDefinition);
                Assert.Equal(7, template.DocEntry);
                Assert.Equal("BOX", template.U_Name);
                var rule = Assert.Single(companies.CopyBundle.TemplateRules);
                Assert.Equal("7", rule.U_TemplateCode);
                Assert.Equal("4", rule.U_TransactionType);
                // No event trigger rows were seeded, so an empty list is expected.
                Assert.Empty(companies.CopyBundle.EventTriggers);
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DROP SCHEMA \"" + company + "\" CASCADE");
            }
        }

        // The same bundle imported into one company, which holds a template of its own, and then into the next
        // (ImportSettings on the connected company): each company holds the bundle's template alone, and its
        // template rule points at that template.
        [Fact]
        public void ImportSettings_TheSameBundleIntoTwoCompanies_PointsEachRuleAtItsCompanysTemplate()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            // Both targets share one random id, so a run's databases are easy to match in cleanup.
            string[] targets = { "IMP_" + id + "_A", "IMP_" + id + "_B" };
            ServiceDatabase.Create();
            Action restore = ServiceDatabase.Profile();
            var caller = SynchronizationContext.Current;
            SAPService sap = null;
            try
            {
                foreach (var company in targets)
                {
                    ServiceDatabase.Sql("postgres", "CREATE DATABASE \"" + company + "\"");
                    ServiceDatabase.Sql(company, "CREATE SCHEMA \"" + company + "\"");
                    var di = new Company { Server = ServiceDatabase.Server, CompanyDB = company, UserName = ServiceDatabase.UserName, Password = ServiceDatabase.Password, DbServerType = BoDataServerTypes.dst_HANADB };
                    Assert.Equal(0, di.Connect());
                    // The DI connection is used only to run BuildDB and is closed again straight
                    // after.
                    new DBInstaller { connection = new SapDbConnection(di, company, "HANA") }.BuildDB();
                    di.Disconnect();
                    // DB is set before DataPath is used, the same pairing the cleanup uses to
                    // delete each company's file.
                    SAPAdmin.DB = company;
                    new Serializer().SerializeObject(SAPAdmin.DataPath, new SAPAdmin { DBName = company, ServerName = ServiceDatabase.Server, DbType = (int)BoDataServerTypes.dst_HANADB, SAPUserName = ServiceDatabase.UserName, SAPPassword = ServiceDatabase.Password });
                }
                // Only the first target starts with a template of its own, OLD with DocEntry 1.
                ServiceDatabase.Sql(targets[0], "INSERT INTO \"@CT_LP_TPLD\" (\"DocEntry\", \"U_Name\") VALUES (1, 'OLD')");
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                // Posted steps now run inline on the posting thread (see PostedInline).
                SynchronizationContext.SetSynchronizationContext(new PostedInline());
                var container = new CompositionContainer(new TypeCatalog(typeof(CompaniesViewModel), typeof(SAPService), typeof(CompanyService)));
                container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
                container.ComposeExportedValue<IRegionManager>(new RegionManager());
                var companies = container.GetExportedValue<CompaniesViewModel>();
                // The concrete SAPService is needed for Connect and Disconnect.
                sap = (SAPService)container.GetExportedValue<ISAPService>();
                companies.CopyBundle = new CompanySettingsBundle { SourceCompany = "SOURCE" };
                companies.CopyBundle.TemplatesDefinition.Add(new TemplatesDefinitionTR { DocEntry = 7, U_Name = "BOX" });
                companies.CopyBundle.TemplateRules.Add(new TemplateRulesTR { U_TemplateCode = "7", U_Requester = "SAP", U_TransactionType = "4", U_DocumentType = "Item" });

                foreach (var company in targets)
                {
                    sap.Connect(company);
                    // the import's end takes the company off the list of companies to set up
                    companies.Companies = new ObservableCollection<CompanyTR> { new CompanyTR { CompanyDatabase = company } };
                    companies.ImportCompanySettingsHandler(false);
                    // Polls up to 600 times at 100 ms, about sixty seconds, before failing.
                    for (int i = 0; i < 600 && companies.Companies.Count > 0; i++) Thread.Sleep(100);
                    Assert.Empty(companies.Companies);
                }
                foreach (var company in targets)
                {
                    // string_agg returns "BOX" only when BOX is the table's single row; a kept OLD
                    // row would show up as a second, comma-separated name.
                    Assert.Equal("BOX", ServiceDatabase.Sql(company, "SELECT string_agg(\"U_Name\", ',') FROM \"@CT_LP_TPLD\""));
                    // The template's DocEntry in each company is converted to text and compared
                    // with the rule's U_TemplateCode, so the rule must point at that company's own
                    // template.
                    Assert.Equal(Convert.ToString(ServiceDatabase.Sql(company, "SELECT \"DocEntry\" FROM \"@CT_LP_TPLD\"")),
                        ServiceDatabase.Sql(company, "SELECT \"U_TemplateCode\" FROM \"@CT_LP_TPLR\""));
                }
            }
            finally
            {
                // The caller's context is restored first, so later cleanup posts nothing inline.
                SynchronizationContext.SetSynchronizationContext(caller);
                // sap is still null when a failure happened before composition.
                sap?.Disconnect();
                restore();
                // Idle pooled connections to the targets are closed first, and the drop's FORCE
                // option ends any sessions left; errors are swallowed so every target is still
                // dropped.
                NpgsqlConnection.ClearAllPools();
                foreach (var company in targets)
                {
                    SAPAdmin.DB = company;
                    File.Delete(SAPAdmin.DataPath);
                    try { ServiceDatabase.Sql("postgres", "DROP DATABASE IF EXISTS \"" + company + "\" WITH (FORCE)"); } catch { }
                }
            }
        }

        /// <summary>
        /// What the import posts to the screen's thread runs at once, in order, on the import's own thread; a posted step
        /// that fails (the install after the import reads HANA's SYS.OBJECTS, which the stand-in lacks) leaves the
        /// import's own steps going on, as a post does.
        /// </summary>
        private sealed class PostedInline : SynchronizationContext
        {
            /// <summary>
            /// Runs the callback at once on the calling thread and discards any exception it
            /// throws, so the posting code carries on.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { try { d(state); } catch (Exception) { } }
        }
    }
}
