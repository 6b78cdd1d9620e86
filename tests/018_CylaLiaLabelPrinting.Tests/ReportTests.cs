using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CylaLia.LabelPrinting.API.Managers.Print_Managers;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Drivers;
using Xunit;

namespace CylaLia.LabelPrinting.API.Tests
{
    /// <summary>
    /// A report request's PDF and e-mail, as ReportManager does them once it has the printer and the request: the
    /// Crystal driver from the Drivers folder renders the report with the request's report parameters to a PDF
    /// (Crystal Reports' stand-in), and the PDF goes out by e-mail to the test's own SMTP listener. The request
    /// manager's run of a report request from the service database is 032's RequestProcessingTests.
    /// </summary>
    public class ReportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));

        public ReportTests() { Directory.CreateDirectory(folder); }

        [Fact]
        public void ReportRequest_CrystalDriverMakesThePdfWhichIsMailed()
        {
            IDriver driver = CrystalDriverFromDriversFolder();
            PrintResult result = Render(driver, "{?DocKey@} {?ObjectId@}");

            Assert.True(result.Sucess);
            string pdf = File.ReadAllText(result.OutputFilePdf, Encoding.GetEncoding("ISO-8859-1"));
            Assert.StartsWith("%PDF-1.4", pdf);
            Assert.Contains("(DocKey@ = 42) Tj", pdf);
            result = ReportManager.ApplyPdfResult(result, result.OutputFilePdf, true, true, "DLN1", string.Empty, null);

            using (var smtp = new SmtpListener())
            {
                var account = new EmailAccountTR { Email = "labels@example.com", Password = "secret", Server = "127.0.0.1", ServerPort = smtp.Port.ToString(), EnableSsl = "N" };
                var email = new Email { MTo = "shipping@example.com; office@example.com", MSubject = "Delivery\r\n  42", MBody = "<p>Your delivery note</p>" };
                var sendMail = new SendMail(email, account) { AttachmentFilePath = result.OutputFilePdf };
                ReportManager.ApplyEmailResult(result, email, () => sendMail.Send());

                Assert.True(result.Sucess, string.Join("; ", result.Errors));
                string message = smtp.Messages.Take();
                Assert.Contains("RCPT TO:<shipping@example.com>", message);
                Assert.Contains("RCPT TO:<office@example.com>", message);
                Assert.Contains("Subject: Delivery 42", message);
                Assert.Contains("text/html", message);
                Assert.Contains("7_DLN1_0.pdf", message);
            }
        }

        [Fact]
        public void ReportWithAParameterTheRequestLacks_HasNoPdfAndIsNotMailed()
        {
            PrintResult result = Render(CrystalDriverFromDriversFolder(), "{?DocKey@} {?BatchNumber@}");

            // Crystal refuses to export a report whose parameter has no value: the driver reports it as code 2.
            Assert.Null(result.OutputFilePdf);
            Assert.Contains(result.Errors, e => e.Item1 == 2 && e.Item2.Contains("BatchNumber@"));
            result = ReportManager.ApplyPdfResult(result, result.OutputFilePdf, true, true, "DLN1", string.Empty, null);
            Assert.Contains(result.Errors, e => e.Item2.StartsWith("PDF for report DLN1 has not been generated - e-mail/attachment skipped"));
        }

        private static IDriver CrystalDriverFromDriversFolder()
        {
            string bin = Path.GetDirectoryName(typeof(DriverManager).Assembly.Location);
            string drivers = Path.Combine(bin, "Drivers");
            Directory.CreateDirectory(drivers);
            File.Copy(Path.Combine(bin, "CrystalDriver.dll"), Path.Combine(drivers, "CrystalDriver.dll"), true);
            IDriver driver = new DriverManager().GetDriverFromFilename("crystaldriver.dll");
            Assert.NotNull(driver);
            Assert.Equal("Crystal", driver.ShortDriverName);
            return driver;
        }

        /// <summary>The PDF pass of ReportManager: no printer, the report file's path as its data, the connection
        /// of the request's company and the report parameters mapped for the request.</summary>
        private PrintResult Render(IDriver driver, string layout)
        {
            string file = Path.Combine(folder, "DLN1.rpt");
            File.WriteAllText(file, layout);
            var repParameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("DocKey@", "42"),
                new KeyValuePair<string, string>("ObjectId@", "15")
            };
            string connection = OdbcConnectionStrings.Build("databaseName", "SBODEMO", "serverName", "127.0.0.1:30015", "userName", "manager", "password", "manager");
            var settings = new List<IDriverProperty>
            {
                new DriverProperty { ParameterName = "SaveAsPdf", Value = 1 },
                new DriverProperty { ParameterName = "OutputPathPDF", Value = folder }
            };
            var parameters = new RunParameters { RequestId = 7, TemplateCode = "DLN1" };
            return driver.Print(new Report(file, Encoding.UTF8.GetBytes(file)), parameters, repParameters, connection, settings);
        }

        public void Dispose() { Directory.Delete(folder, true); }
    }
}
