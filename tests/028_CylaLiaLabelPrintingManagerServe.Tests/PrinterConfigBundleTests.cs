using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Manager.ServerInfo.Models;
using Newtonsoft.Json;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Tests
{
    /// <summary>
    /// J22, the export and import of the printer configuration (ServerInfoViewModel: the bundle read from the service
    /// database, cut to the sections chosen, written as JSON; read back, checked and its sections listed for import).
    /// The service database's side and the dialogs are WPF-bound and not run here.
    /// </summary>
    public class PrinterConfigBundleTests
    {
        [Fact]
        public void ExportedBundle_KeepsTheChosenSectionsThroughItsJsonFile()
        {
            var bundle = new PrinterConfigBundle
            {
                FormatVersion = PrinterConfigBundle.CurrentFormatVersion,
                PrinterTypes = new List<PrinterTypeTR> { new PrinterTypeTR { PrinterTypeCode = "ZPL" } },
                Printers = new List<InstalledPrinterTR> { new InstalledPrinterTR { PrinterCode = "P1", PrinterType = "ZPL" } },
                EmailAccounts = new List<EmailAccountTR> { new EmailAccountTR { Id = 4, Email = "labels@example.com" } }
            };

            bundle.KeepOnly(new[] { ConfigSection.Printers, ConfigSection.PrinterTypes, ConfigSection.Printers });
            var read = JsonConvert.DeserializeObject<PrinterConfigBundle>(JsonConvert.SerializeObject(bundle));

            Assert.True(PrinterConfigBundle.IsSupportedFormatVersion(read.FormatVersion));
            // In insert order, the e-mail accounts dropped with their data
            Assert.Equal(new List<ConfigSection> { ConfigSection.PrinterTypes, ConfigSection.Printers }, read.GetPresentSections());
            Assert.Equal("P1", Assert.Single(read.Printers).PrinterCode);
            Assert.Equal(0, read.GetRecordCount(ConfigSection.EmailAccounts));
        }

        [Fact]
        public void ImportedFile_OfAnotherFormatIsRefused_AndAnOldOneCarriesThePrinterSections()
        {
            Assert.False(PrinterConfigBundle.IsSupportedFormatVersion(PrinterConfigBundle.CurrentFormatVersion + 1));
            Assert.False(PrinterConfigBundle.IsSupportedFormatVersion(0));

            var old = JsonConvert.DeserializeObject<PrinterConfigBundle>("{\"FormatVersion\":1,\"Printers\":[{\"PrinterCode\":\"P9\"}]}");
            Assert.DoesNotContain(ConfigSection.EmailAccounts, old.GetPresentSections());
            Assert.Contains(ConfigSection.Printers, old.GetPresentSections());
        }
    }
}
