using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Manager.Companies.Services;
using CylaLia.LabelPrinting.Manager.Companies.ViewModels;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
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
            string company = "COPY_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "CREATE SCHEMA \"" + company + "\"");
            Action restore = ServiceDatabase.Profile();
            try
            {
                foreach (var type in typeof(TemplatesDefinitionTR).Assembly.GetTypes().Where(t => t.Namespace == typeof(TemplatesDefinitionTR).Namespace && t.BaseType == typeof(BaseTR)))
                {
                    var tr = (BaseTR)Activator.CreateInstance(type);
                    ServiceDatabase.Sql(ServiceDatabase.Schema, "CREATE TABLE \"" + company + "\".\"@" + tr.TableName + "\" (" +
                        string.Join(", ", tr.GetColumns().Select(c => "\"" + c.ColumnName + "\" " + (c.Property.PropertyType == typeof(int) ? "int" : "varchar(4000)"))) + ")");
                }
                ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"" + company + "\".\"@CT_LP_TPLD\" (\"DocEntry\", \"U_Name\", \"U_Desc\") VALUES (7, 'BOX', 'Box label')");
                ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"" + company + "\".\"@CT_LP_TPLR\" (\"U_TemplateCode\", \"U_Requester\", \"U_TransactionType\") VALUES ('7', 'SAP', '4')");

                var container = new CompositionContainer(new TypeCatalog(typeof(CompaniesViewModel), typeof(SAPService), typeof(CompanyService)));
                container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
                container.ComposeExportedValue<IRegionManager>(new RegionManager());
                var companies = container.GetExportedValue<CompaniesViewModel>();

                companies.CopyCompanySettingsHandler(company);

                Assert.Equal(company, companies.CopyBundle.SourceCompany);
                var template = Assert.Single(companies.CopyBundle.TemplatesDefinition);
                Assert.Equal(7, template.DocEntry);
                Assert.Equal("BOX", template.U_Name);
                var rule = Assert.Single(companies.CopyBundle.TemplateRules);
                Assert.Equal("7", rule.U_TemplateCode);
                Assert.Equal("4", rule.U_TransactionType);
                Assert.Empty(companies.CopyBundle.EventTriggers);
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DROP SCHEMA \"" + company + "\" CASCADE");
            }
        }
    }
}
