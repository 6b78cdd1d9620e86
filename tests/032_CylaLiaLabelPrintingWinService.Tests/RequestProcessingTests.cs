using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.API.Managers.Print_Managers;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Tests;
using CylaLia.LabelPrinting.API.Models.BaseModels;
using CylaLia.LabelPrinting.API.Services;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Database.SAPSetup;
using CylaLia.LabelsService.Hub;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json.Linq;
using Npgsql;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.LabelPrinting.WinService.Tests
{
    /// <summary>
    /// A print request processed by the request manager behind the licence gate: the test itself does, in its own
    /// process, what PrintingService does after a granted licence (the default database service of the profile, the
    /// licensed printers, the request manager's pickup and processing). The company is set up by 020 on a database of
    /// the test's own, made after the service database NORRAZO, whose tables the company's session reaches as on HANA.
    /// </summary>
    [Collection("Profile")]
    public class RequestProcessingTests : IDisposable
    {
        private static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        private static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        private static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");
        /// <summary>
        /// xUnit builds a new instance for every fact, so each test gets its own company code and
        /// company database.
        /// </summary>
        private readonly string company = "LPREQ_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        private readonly string profile = Path.Combine(ServiceStartTests.ProfileFolder, "da.xml");
        private readonly string savedProfile;
        private readonly IDbService dbService;

        public RequestProcessingTests()
        {
            // The driver plug-in where DriverManager loads them from: Drivers beside the service's assemblies
            string bin = Path.GetDirectoryName(typeof(DriverManager).Assembly.Location);
            // Copying with overwrite lets a rerun replace the driver files left by an earlier run.
            Directory.CreateDirectory(Path.Combine(bin, "Drivers"));
            foreach (var driver in new[] { "ProxyDriver.dll", "CrystalDriver.dll" })
                File.Copy(Path.Combine(bin, driver), Path.Combine(bin, "Drivers", driver), true);
            // The profile first: the company setup reads it too.
            savedProfile = File.Exists(profile) ? File.ReadAllText(profile) : null;
            Directory.CreateDirectory(ServiceStartTests.ProfileFolder);
            File.WriteAllText(profile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><DatabaseAdmin><DBName>NORRAZO</DBName><DbType>9</DbType>" +
                $"<DBConnectionString>DRIVER={{HDBODBC}};SERVERNODE={Server};DATABASENAME=NORRAZO;UID={UserName};PWD={Password}</DBConnectionString>" +
                "</DatabaseAdmin>");
            // The service tables must exist before the company is set up; that setup and the later
            // inserts use them.
            PrintRequestApiTests.ServiceTables();
            // The company's database is named after the company, and Sql searches the schema of
            // that name in it.
            PrintRequestApiTests.Sql("postgres", "CREATE DATABASE \"" + company + "\"", null);
            Sql("CREATE SCHEMA \"" + company + "\"");
            Sql("CREATE TABLE \"" + company + "\".\"OHEM\" (\"empID\" integer PRIMARY KEY, \"userId\" integer)");
            Sql("CREATE TABLE \"" + company + "\".\"OUDG\" (\"Code\" varchar(8) PRIMARY KEY)");
            var sap = new Company { Server = Server, CompanyDB = company, UserName = UserName, Password = Password, DbServerType = BoDataServerTypes.dst_HANADB };
            // DI Connect returns 0 on success; anything else fails here before the installer runs.
            Assert.Equal(0, sap.Connect());
            // BuildDB creates the company's user tables, such as @CT_LP_CONF, which the next
            // insert fills.
            new DBInstaller { connection = new SapDbConnection(sap, company, "HANA") }.BuildDB();
            sap.Disconnect();
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_CONF\" (\"DocEntry\", \"U_CurrentVersion\", \"U_UseProcedures\") VALUES (1, '1', 0)");
            Service("INSERT INTO \"CT_LP_COMPANIES\" (\"COMPANYDATABASE\", \"COMPANYNAME\", \"ISACTIVE\", \"ISINSTALLED\", \"INSTALLATIONVERSION\") VALUES (@p0, 'Labels Ltd', true, true, '3.0')");
            // The printer's PRINTERTYPE is the company code, which ties it to the printer type row
            // inserted below.
            Service("INSERT INTO \"CT_LP_PRINTERS\" (\"PRINTERCODE\", \"PRINTERNAME\", \"ISENABLED\", \"TYPE\", \"PRINTERTYPE\") VALUES (@p0, 'Zebra', true, 'L', @p0)");
            // The printer's type names the CT Gateway proxy driver (057), which prints to the gateway's LabelHub
            Service("INSERT INTO \"CT_LP_PRINTERTYPES\" (\"PRINTERTYPECODE\", \"PRINTERTYPENAME\", \"PRINTERDRIVERNAME\") VALUES (@p0, 'CT Gateway', 'ProxyDriver.dll')");
            // Taken last, after the profile is written and the tables exist.
            dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetDefaultService();
        }

        [Fact]
        public void Request_WithATemplate_IsPrintedThroughTheProxyDriver()
        {
            // The template rule of the request's transaction type and requester, its template and the template's label
            // design for the printer; the printer's CT Gateway at the LabelHub stand-in.
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_TPLD\" (\"DocEntry\", \"U_Name\") VALUES (1, 'PALLET')");
            // The rule's template code '1' is the DocEntry of PALLET. The representation is stored
            // under the name PALLET for this printer.
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_TPLR\" (\"DocEntry\", \"U_RuleIndex\", \"U_TransactionType\", \"U_Requester\", \"U_EmpID\", \"U_UserSign\", " +
                "\"U_DocumentType\", \"U_ItemCode\", \"U_ItemGroup\", \"U_CardCode\", \"U_CardGroup\", \"U_IgnoreAllOthers\", \"U_TemplateCode\", \"U_Header\") " +
                "VALUES (1, 1, 'P', 'SAP', -666, -666, 'All', 'All', 'All', 'All', 'All', 'N', '1', 'Y')");
            Service("INSERT INTO \"CT_LP_REPORTREPRESENTATION\" (\"PRINTERCODE\", \"TEMPLATECODE\", \"FILENAME\", \"BLOBDATA\") " +
                "VALUES (@p0, 'PALLET', 'Pallet.rpt', convert_to('C:\\ProgramData\\Reports\\Labels\\Pallet.rpt', 'UTF8'))");
            string output = Path.Combine(Path.GetTempPath(), "labelhub-" + Guid.NewGuid().ToString("N"));
            using (var hub = new LabelHub(0, output))
            {
                // CTServiceLayer points the driver at the hub. PrinterName ZEBRA1 is the physical
                // name that comes back as the first argument of Print.
                PrintRequestApiTests.Sql("NORRAZO", "INSERT INTO \"CT_LP_PRINTERPARAMETERS\" (\"PRINTERCODE\", \"PARAMETERNAME\", \"PRINTERTYPE\", \"NVARCHARVALUE\") " +
                    "VALUES ('" + company + "', 'CTServiceLayer', '" + company + "', @p0), ('" + company + "', 'PrinterName', '" + company + "', 'ZEBRA1')", hub.Address);
                // The printer must be in the licensed list before processing; with an empty list
                // the request is refused, as Request_ForAnUnlicensedPrinter shows.
                SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(new List<string> { company });
                long id = NewRequest();

                Assert.Equal("F", Process(id));
                JObject print;
                // Other hub invocations are skipped until a Print arrives. Each TryTake waits up
                // to 10 s, and a timeout fails the test.
                do Assert.True(hub.Invocations.TryTake(out print, 10000)); while ((string)print["M"] != "Print");
                // to the printer's physical name, with the request's run parameters for the template
                Assert.Equal("ZEBRA1", (string)print["A"][0]);
                string printed = File.ReadAllText(Path.Combine(output, "print-1.xml"));
                // The print payload is XML embedded as escaped text, hence the &lt; and &gt;
                // entities.
                Assert.Contains("&lt;RequestId&gt;" + id + "&lt;/RequestId&gt;", printed);
                Assert.Contains("&lt;TemplateCode&gt;PALLET&lt;/TemplateCode&gt;", printed);

                // The printed request as the Web API serves it: its processing steps (json and csv), then a reprint.
                WebApi(client =>
                {
                    var steps = JObject.Parse(Get(client, "api/LabelPrint/GetRequestSteps?requestId=" + id));
                    Assert.True((bool)steps["available"]);
                    Assert.NotEmpty(steps["steps"]);
                    var csv = client.GetAsync("api/LabelPrint/GetRequestSteps?requestId=" + id + "&format=csv").Result;
                    Assert.Equal("text/csv", csv.Content.Headers.ContentType.MediaType);
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("api/LabelPrint/GetRequestSteps?requestId=" + (id + 100000)).Result.StatusCode);
                    // The reprint sets the request to R with 3 copies; the next Process must pick
                    // it up again and write print-2.xml.
                    Assert.Equal("true", Get(client, "api/LabelPrint/ReprintLabel?requestID=" + id + "&noOfCopies=3"));
                    Assert.Equal("\"R\"", Get(client, "api/LabelPrint/CheckRequestStatus?requestID=" + id));
                });
                // The request manager picks the reprint up and prints it again
                Assert.Equal("F", Process(id));
                do Assert.True(hub.Invocations.TryTake(out print, 10000)); while ((string)print["M"] != "Print");
                printed = File.ReadAllText(Path.Combine(output, "print-2.xml"));
                Assert.Contains("&lt;RequestId&gt;" + id + "&lt;/RequestId&gt;", printed);
                Assert.Contains("&lt;NoOfCopies&gt;3&lt;/NoOfCopies&gt;", printed);
            }
            // Deleted only after the hub is disposed, once its files are no longer in use.
            Directory.Delete(output, true);
        }

        [Fact]
        public void Request_WhoseFirstRuleNamesAMissingTemplate_IsPrintedByTheNextRule()
        {
            // Rule 1 names template 9, which the company does not have; rule 2 names PALLET and leaves its card group empty.
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_TPLD\" (\"DocEntry\", \"U_Name\") VALUES (1, 'PALLET')");
            // Rule 1 names template 9, which the company lacks; rule 2 carries no U_CardGroup
            // value. Printing PALLET shows rule 1 was passed over.
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_TPLR\" (\"DocEntry\", \"U_RuleIndex\", \"U_TransactionType\", \"U_Requester\", \"U_EmpID\", \"U_UserSign\", " +
                "\"U_DocumentType\", \"U_ItemCode\", \"U_ItemGroup\", \"U_CardCode\", \"U_IgnoreAllOthers\", \"U_TemplateCode\", \"U_Header\") " +
                "VALUES (1, 1, 'P', 'SAP', -666, -666, 'All', 'All', 'All', 'All', 'N', '9', 'Y'), (2, 2, 'P', 'SAP', -666, -666, 'All', 'All', 'All', 'All', 'N', '1', 'Y')");
            Service("INSERT INTO \"CT_LP_REPORTREPRESENTATION\" (\"PRINTERCODE\", \"TEMPLATECODE\", \"FILENAME\", \"BLOBDATA\") " +
                "VALUES (@p0, 'PALLET', 'Pallet.rpt', convert_to('C:\\ProgramData\\Reports\\Labels\\Pallet.rpt', 'UTF8'))");
            string output = Path.Combine(Path.GetTempPath(), "labelhub-" + Guid.NewGuid().ToString("N"));
            using (var hub = new LabelHub(0, output))
            {
                PrintRequestApiTests.Sql("NORRAZO", "INSERT INTO \"CT_LP_PRINTERPARAMETERS\" (\"PRINTERCODE\", \"PARAMETERNAME\", \"PRINTERTYPE\", \"NVARCHARVALUE\") " +
                    "VALUES ('" + company + "', 'CTServiceLayer', '" + company + "', @p0), ('" + company + "', 'PrinterName', '" + company + "', 'ZEBRA1')", hub.Address);
                SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(new List<string> { company });
                long id = NewRequest();

                Assert.Equal("F", Process(id));
                JObject print;
                do Assert.True(hub.Invocations.TryTake(out print, 10000)); while ((string)print["M"] != "Print");
                Assert.Contains("&lt;TemplateCode&gt;PALLET&lt;/TemplateCode&gt;", File.ReadAllText(Path.Combine(output, "print-1.xml")));
            }
            Directory.Delete(output, true);
        }

        [Fact]
        public void CompanysTemplatesAndTriggers_AreServedByTheWebApi()
        {
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_TPLD\" (\"DocEntry\", \"U_Name\", \"U_Desc\") VALUES (1, 'PALLET', 'Pallet label'), (2, 'BOX', 'Box label')");
            // Rule 2 is for transaction type R, so the query for P must leave its BOX template
            // out.
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_TPLR\" (\"DocEntry\", \"U_RuleIndex\", \"U_TransactionType\", \"U_Requester\", \"U_TemplateCode\") " +
                "VALUES (1, 1, 'P', 'SAP', '1'), (2, 2, 'R', 'SAP', '2')");
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_ETRG\" (\"DocEntry\", \"U_Employee\", \"U_EmployeeDepartment\", \"U_ObjectType\") VALUES (1, '7', '-1', '15')");
            WebApi(client =>
            {
                // the templates of the requester's rules for the transaction type only
                Assert.Equal(new[] { "1;PALLET;Pallet label" }, JArray.Parse(Get(client, "api/LabelPrint/GetTemplates?databaseName=" + company + "&requester=SAP&transactionType=P")).Select(t => (string)t));
                // Triggers are served as "employee;department;objectType" from the company's
                // @CT_LP_ETRG.
                Assert.Equal(new[] { "7;-1;15" }, JArray.Parse(Get(client, "api/LabelPrint/GetAllTriggers?databaseName=" + company)).Select(t => (string)t));
            });
        }

        [Fact]
        public void ReportRequest_IsRenderedByTheCrystalPrinterAndMailed()
        {
            // The printer as a report printer of the Crystal driver (093) saving PDFs, of no physical printer (none is
            // here); the company's report rule for the request with its e-mail account, the report's parameters, and
            // the e-mail account in the service database; the report's layout where the report manager keeps it
            // (cached: not fetched from the company's RDOC).
            string layout, pdfs = ReportPrinter();
            using (var smtp = new SmtpListener())
            {
                PrintRequestApiTests.Sql("NORRAZO", "INSERT INTO \"CT_LP_EMAILS\" (\"NAME\", \"EMAIL\", \"SERVER\", \"SERVERPORT\", \"ENABLESSL\", \"ENABLE\", \"PASSWORD\") " +
                    "VALUES (@p0, 'labels@example.com', '127.0.0.1', '" + smtp.Port + "', 'N', 'Y', '')", company);
                // The account's ID is an identity, so it is read back for the rule's
                // U_EmailAccount.
                object account = Scalar("SELECT \"ID\" FROM \"CT_LP_EMAILS\" WHERE \"NAME\" = '" + company + "'");
                Sql("INSERT INTO \"" + company + "\".\"@CT_LP_RDOR\" (\"DocEntry\", \"U_RuleName\", \"U_TransactionType\", \"U_Requester\", \"U_EmpID\", \"U_UserSign\", " +
                    "\"U_DocumentType\", \"U_CardCode\", \"U_CardGroup\", \"U_PrinterCode\", \"U_Report\", \"U_SendEmail\", \"U_AttachPDFToReqDoc\", \"U_Enabled\", " +
                    "\"U_EmailAccount\", \"U_MTo\", \"U_MSubject\", \"U_MBody\") VALUES (1, 'Delivery note', 'P', 'SAP', -666, -666, 'All', 'All', 'All', '" + company + "', " +
                    "'" + company + "', 'Y', 'N', 'Y', " + account + ", 'shipping@example.com', 'Your delivery', '<p>Your delivery note</p>')");
                // The Sql-typed parameter is evaluated with the request's document key, giving 42
                // from NewRequest's default; the Number one is the constant 15.
                PrintRequestApiTests.Sql(company, "INSERT INTO \"" + company + "\".\"@CT_LP_RPMP\" (\"DocEntry\", \"U_DocCode\", \"U_ParameterName\", \"U_Type\", \"U_Value\") " +
                    "VALUES (1, @p0, 'DocKey@', 'Sql', 'SELECT @DocumentKey FROM DUMMY'), (2, @p0, 'ObjectId@', 'Number', '15')", company);
                // The layout is named after the rule's U_Report, which is the company code, and
                // placed where the report manager keeps cached layouts.
                layout = Path.Combine(new ReportManager(dbService).ReportsPath, company + ".rpt");
                Directory.CreateDirectory(Path.GetDirectoryName(layout));
                File.WriteAllText(layout, "{?DocKey@} {?ObjectId@}");
                SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(new List<string> { company });
                long id = NewRequest();

                string status = ProcessReport(id);
                // On failure, the message carries the status and the request's error log messages.
                Assert.True(status == "F", status + ": " + Scalar("SELECT string_agg(\"MESSAGE\", '; ') FROM \"CT_LP_ERRORLOGS\" WHERE \"REQUESTID\" = " + id));
                string pdf = Directory.GetFiles(pdfs, "*.pdf").Single();
                Assert.Contains("(DocKey@ = 42) Tj", File.ReadAllText(pdf));
                // Take blocks until the listener has received a message.
                string message = smtp.Messages.Take();
                Assert.Contains("RCPT TO:<shipping@example.com>", message);
                Assert.Contains("Subject: Your delivery", message);
                Assert.Contains(Path.GetFileName(pdf), message);
            }
            // The layout is removed so a later test has no cached layout for this report.
            File.Delete(layout);
            Directory.Delete(pdfs, true);
        }

        [Fact]
        public void ReportRequest_WhoseEmailAccountIsGone_IsStillRendered()
        {
            // The report rule sends e-mail from account 999999, which the service database does not have.
            string layout, pdfs = ReportPrinter();
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_RDOR\" (\"DocEntry\", \"U_RuleName\", \"U_TransactionType\", \"U_Requester\", \"U_EmpID\", \"U_UserSign\", " +
                "\"U_DocumentType\", \"U_CardCode\", \"U_CardGroup\", \"U_PrinterCode\", \"U_Report\", \"U_SendEmail\", \"U_AttachPDFToReqDoc\", \"U_Enabled\", " +
                "\"U_EmailAccount\", \"U_MTo\", \"U_MSubject\", \"U_MBody\") VALUES (1, 'Delivery note', 'P', 'SAP', -666, -666, 'All', 'All', 'All', '" + company + "', " +
                "'" + company + "', 'Y', 'N', 'Y', 999999, 'shipping@example.com', 'Your delivery', '<p>Your delivery note</p>')");
            layout = Path.Combine(new ReportManager(dbService).ReportsPath, company + ".rpt");
            Directory.CreateDirectory(Path.GetDirectoryName(layout));
            File.WriteAllText(layout, "Delivery note");
            SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(new List<string> { company });
            long id = NewRequest();

            string status = ProcessReport(id);
            Assert.True(status == "F", status + ": " + Scalar("SELECT string_agg(\"MESSAGE\", '; ') FROM \"CT_LP_ERRORLOGS\" WHERE \"REQUESTID\" = " + id));
            Assert.Single(Directory.GetFiles(pdfs, "*.pdf"));
            File.Delete(layout);
            Directory.Delete(pdfs, true);
        }

        [Fact]
        public void ReportRequest_PdfIsAttachedToTheRequestedDocument()
        {
            // A delivery added through the DI stand-in, the company's attachments folder (OADP), the company's report
            // rule for deliveries, attaching the PDF to the request's document and sending no e-mail, and the report's
            // layout in the company's RDOC, where the report manager fetches it (no cached copy yet).
            string pdfs = ReportPrinter(), attachments = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "attachments-" + Guid.NewGuid().ToString("N"))).FullName;
            var sap = new Company { Server = Server, CompanyDB = company, UserName = UserName, Password = Password, DbServerType = BoDataServerTypes.dst_HANADB };
            Assert.Equal(0, sap.Connect());
            var delivery = (Documents)sap.GetBusinessObject(BoObjectTypes.oDeliveryNotes);
            delivery.CardCode = "C1";
            delivery.Lines.ItemCode = "A1";
            Assert.Equal(0, delivery.Add());
            // The new delivery's key becomes the request's document key, so the PDF is attached to
            // this document.
            int docEntry = int.Parse(sap.GetNewObjectKey());
            sap.Disconnect();
            // OADP's attachment folder is where the PDFs are copied; trgtPath is checked against
            // it below.
            PrintRequestApiTests.Sql(company, "UPDATE \"" + company + "\".\"OADP\" SET \"AttachPath\" = @p0", attachments);
            // The company's profile, from which the service connects its DI session to the company
            SAPAdmin.DB = company;
            string companyProfile = SAPAdmin.DataPath;
            new Serializer().SerializeObject(companyProfile, new SAPAdmin { DBName = company, ServerName = Server, DbType = (int)BoDataServerTypes.dst_HANADB, SAPUserName = UserName, SAPPassword = Password });
            Sql("INSERT INTO \"" + company + "\".\"@CT_LP_RDOR\" (\"DocEntry\", \"U_RuleName\", \"U_TransactionType\", \"U_Requester\", \"U_EmpID\", \"U_UserSign\", " +
                "\"U_DocumentType\", \"U_CardCode\", \"U_CardGroup\", \"U_PrinterCode\", \"U_Report\", \"U_SendEmail\", \"U_AttachPDFToReqDoc\", \"U_Enabled\") " +
                "VALUES (1, 'Delivery note', '15', 'SAP', -666, -666, 'All', 'All', 'All', '" + company + "', '" + company + "', 'N', 'Y', 'Y')");
            // No cached layout exists yet, so the first request fetches the layout from RDOC. The
            // assertion below shows the cached file then holds the RDOC content.
            Sql("CREATE TABLE \"" + company + "\".\"RDOC\" (\"DocCode\" varchar(20) PRIMARY KEY, \"DocName\" varchar(100), \"Template\" bytea)");
            Sql("INSERT INTO \"" + company + "\".\"RDOC\" VALUES ('" + company + "', 'Delivery note', convert_to('Delivery note layout', 'UTF8'))");
            string layout = Path.Combine(new ReportManager(dbService).ReportsPath, company + ".rpt");
            SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(new List<string> { company });

            // The first PDF makes the document's attachment record, the second one adds a line to it.
            for (int n = 1; n <= 2; n++)
            {
                long id = NewRequest("15", docEntry);
                string status = ProcessReport(id);
                Assert.True(status == "F", status + ": " + Scalar("SELECT string_agg(\"MESSAGE\", '; ') FROM \"CT_LP_ERRORLOGS\" WHERE \"REQUESTID\" = " + id));
                Assert.Equal("Delivery note layout", File.ReadAllText(layout));
                var lines = Query(company, "SELECT a.\"FileName\", a.\"FileExt\", a.\"trgtPath\" FROM \"" + company + "\".\"ODLN\" d " +
                    "JOIN \"" + company + "\".\"ATC1\" a ON a.\"AbsEntry\" = d.\"AtcEntry\" WHERE d.\"DocEntry\" = " + docEntry + " ORDER BY a.\"Line\"");
                // The n-th request leaves n attachment lines on the document.
                Assert.Equal(n, lines.Rows.Count);
                string attached = Path.Combine(attachments, lines.Rows[n - 1][0] + "." + lines.Rows[n - 1][1]);
                Assert.Equal("pdf", lines.Rows[n - 1][1]);
                Assert.Equal(attachments, lines.Rows[n - 1][2]);
                Assert.StartsWith("%PDF", File.ReadAllText(attached));
            }
            File.Delete(layout);
            File.Delete(companyProfile);
            Directory.Delete(pdfs, true);
            Directory.Delete(attachments, true);
        }

        /// <summary>The test's printer as a report printer of the Crystal driver saving its PDFs to a folder of the test's own; that folder.</summary>
        private string ReportPrinter()
        {
            string pdfs = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"))).FullName;
            // TYPE R marks the printer as a report printer.
            Service("UPDATE \"CT_LP_PRINTERS\" SET \"TYPE\" = 'R' WHERE \"PRINTERCODE\" = @p0");
            Service("UPDATE \"CT_LP_PRINTERTYPES\" SET \"PRINTERTYPENAME\" = 'Crystal', \"PRINTERDRIVERNAME\" = 'CrystalDriver.dll' WHERE \"PRINTERTYPECODE\" = @p0");
            PrintRequestApiTests.Sql("NORRAZO", "INSERT INTO \"CT_LP_PRINTERPARAMETERS\" (\"PRINTERCODE\", \"PARAMETERNAME\", \"PRINTERTYPE\", \"NVARCHARVALUE\") " +
                "VALUES ('" + company + "', 'SaveAsPdf', '" + company + "', '1'), ('" + company + "', 'OutputPathPDF', '" + company + "', @p0), " +
                "('" + company + "', 'PrinterName', '" + company + "', '')", pdfs);
            // SERVERNAME is the company code, so Dispose can remove this configuration row.
            Service("INSERT INTO \"CT_LP_CONFIGURATION\" (\"SERVERNAME\", \"WEBARRD\", \"REFRESHRATE\") VALUES (@p0, 'http://127.0.0.1:18090/', 1)");
            return pdfs;
        }

        /// <summary>The report request manager picks the request up and processes it; its report status once it has ended.</summary>
        private string ProcessReport(long id)
        {
            // Like Process, but reads ReportStatus. The poll gives up after 120 × 250 ms = 30 s
            // and returns whatever status it last read.
            var manager = new RequestReportManager(dbService);
            manager.QueryRequests();
            string status = null;
            // D, F, FE and E end the loop; any other status keeps it polling.
            for (int i = 0; i < 120 && !new[] { "D", "F", "FE", "E" }.Contains(status); i++)
            {
                if (manager.AreThereRequests) manager.ProcessRequest();
                Thread.Sleep(250);
                status = dbService.GetObject<RequestTR>(new DbParameters(
                    new BaseParameters { Name = "RequestId", ParameterType = typeof(long), Value = id })).ReportStatus;
            }
            return status;
        }

        /// <summary>030's Web API served by Startup, as PrintingService serves it after a granted licence.</summary>
        private static void WebApi(Action<HttpClient> use)
        {
            string url = "http://127.0.0.1:" + PrintRequestApiTests.FreePort() + "/";
            AppDomain.CurrentDomain.Load(typeof(WebApi.Controllers.LabelPrintController).Assembly.GetName());
            using (WebApp.Start<Startup>(url))
            using (var client = new HttpClient { BaseAddress = new Uri(url) })
                use(client);
        }

        private static string Get(HttpClient client, string path)
        {
            var response = client.GetAsync(path).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + text);
            return text;
        }

        [Fact]
        public void Request_WithoutAMatchingTemplate_EndsDone()
        {
            SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(new List<string> { company });
            long id = NewRequest();

            // Without a matching template, the request ends in D and leaves a message in the error
            // log.
            Assert.Equal("D", Process(id));
            // written from the company's session into the service's error log
            Assert.Equal("No templates were found for this request", Scalar("SELECT \"MESSAGE\" FROM \"CT_LP_ERRORLOGS\" WHERE \"REQUESTID\" = " + id));
        }

        [Fact]
        public void Request_ForAnUnlicensedPrinter_IsRefused()
        {
            // An empty list licenses no printer at all.
            SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(new List<string>());
            long id = NewRequest();

            // refused before its templates are looked for: nothing printed, nothing in the error log
            Assert.Equal("D", Process(id));
            // Scalar gives null when no row exists.
            Assert.Null(Scalar("SELECT \"MESSAGE\" FROM \"CT_LP_ERRORLOGS\" WHERE \"REQUESTID\" = " + id));
        }

        private long NewRequest(string transactionType = "P", int documentKey = 42)
        {
            // Status and ReportStatus both start at C, so either manager can take the request.
            var request = new RequestTR
            {
                CompanyDatabase = company, Printer = company, TransactionType = transactionType, Requester = "SAP", DocumentType = "15",
                DocumentKey = documentKey, ItemCode = "A1", CardCode = "C1", Quantity = 2, Status = "C", ReportStatus = "C", Header = "Y",
                UoM = "pcs", DistNumber = "", Remarks = "", WhsCode = "", Branch = "", DateTime = DateTime.Now
            };
            // AddWithRet returns the new request's id.
            return new RequestBM(dbService, request, new List<RequestDetailsBM>()).AddWithRet();
        }

        /// <summary>The request manager picks the request up and processes it; its status once it has ended.</summary>
        private string Process(long id)
        {
            var manager = new RequestManager(dbService);
            manager.QueryRequests();
            string status = null;
            // Polls up to 120 × 250 ms = 30 s. A status still outside the end states is returned
            // as read, and the caller's assertion then shows it.
            for (int i = 0; i < 120 && !new[] { "D", "F", "FE", "E" }.Contains(status); i++)
            {
                if (manager.AreThereRequests) manager.ProcessRequest();
                Thread.Sleep(250);
                status = dbService.GetObject<RequestTR>(new DbParameters(
                    new BaseParameters { Name = "RequestId", ParameterType = typeof(long), Value = id })).Status;
            }
            return status;
        }

        public void Dispose()
        {
            if (savedProfile != null) File.WriteAllText(profile, savedProfile); else File.Delete(profile);
            // Child rows go first; they are found through the company's requests, so
            // CT_LP_REQUESTS is deleted after them.
            foreach (var table in new[] { "CT_LP_REQUESTDETAILS", "CT_LP_RUNPARAMETERS", "CT_LP_ERRORLOGS" })
                Service("DELETE FROM \"" + table + "\" WHERE \"REQUESTID\" IN (SELECT \"REQUESTID\" FROM \"CT_LP_REQUESTS\" WHERE \"COMPANYDATABASE\" = @p0)");
            Service("DELETE FROM \"CT_LP_REQUESTS\" WHERE \"COMPANYDATABASE\" = @p0");
            Service("DELETE FROM \"CT_LP_COMPANIES\" WHERE \"COMPANYDATABASE\" = @p0");
            Service("DELETE FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0");
            Service("DELETE FROM \"CT_LP_PRINTERTYPES\" WHERE \"PRINTERTYPECODE\" = @p0");
            Service("DELETE FROM \"CT_LP_PRINTERPARAMETERS\" WHERE \"PRINTERCODE\" = @p0");
            Service("DELETE FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"PRINTERCODE\" = @p0");
            Service("DELETE FROM \"CT_LP_EMAILS\" WHERE \"NAME\" = @p0");
            Service("DELETE FROM \"CT_LP_CONFIGURATION\" WHERE \"SERVERNAME\" = @p0");
            // Pooled connections of this process are cleared before the company database is
            // dropped.
            NpgsqlConnection.ClearAllPools();
            // A failed drop is ignored, so the cleanup above still counts.
            try { PrintRequestApiTests.Sql("postgres", "DROP DATABASE IF EXISTS \"" + company + "\" WITH (FORCE)", null); } catch { }
        }

        private void Sql(string sql) { PrintRequestApiTests.Sql(company, sql, null); }

        private static object Scalar(string sql)
        {
            // Always queries the service database NORRAZO.
            var rows = Query("NORRAZO", sql).Rows;
            return rows.Count == 0 ? null : rows[0][0];
        }

        private static DataTable Query(string database, string sql)
        {
            var parts = Server.Split(':');
            // The search path names the schema after the database, matching how the company's
            // schema was created.
            using (var c = new NpgsqlConnection(new NpgsqlConnectionStringBuilder { Host = parts[0], Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432,
                Database = database, Username = UserName, Password = Password, Pooling = false, SearchPath = "\"" + database + "\"" }.ToString()))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                var table = new DataTable();
                using (var reader = cmd.ExecuteReader()) table.Load(reader);
                return table;
            }
        }

        private void Service(string sql) { PrintRequestApiTests.Sql("NORRAZO", sql, company); }

        private static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
