/*
 * Fetches a report as a PDF through an API gateway and saves it under the Crystal reports folder.
 * GetPdfFromGatewayApi reads the web address, adds it to the report parameters, and gets the
 * connection settings from GetAPIGatewayPayload. When a host and a positive port are configured,
 * it logs in, loads the template's report parameters, builds a request body, exports the report,
 * decodes the base64 reply and writes the file. It returns the new file name, an empty string when
 * login fails or nothing is exported, or the passed-in filename when no gateway is configured.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.SAPApiClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.LabelPrinting.API.Utilities;

internal class GatewayApiTools
{
    internal async Task<string> GetPdfFromGatewayApi(IDbService dbService, RunParametersTR parameters, List<KeyValuePair<string, string>> repParameters, string? databaseName, string filename)
    {
        var notificatorGatewayReportFiles = new NotificatorGatewayReportFiles(dbService);
        var webAddress = notificatorGatewayReportFiles.GetWebAddressOrExt();
        // The caller's list is changed in place, and "WebAddress" is added before the gateway
        // check, so it stays there even when the gateway is not used.
        repParameters.Add(new KeyValuePair<string, string>("WebAddress", webAddress));

        var payload = GetAPIGatewayPayload(databaseName, notificatorGatewayReportFiles);

        // A port of 0 means no port was parsed from the configuration, so the whole export is
        // skipped and the incoming filename comes back unchanged.
        if (!string.IsNullOrEmpty(payload.ApiGateway) && payload.ApiGatewayPort > 0)
        {
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Get PDF from ApiGateway");

            var apiGatewayClient = new ApiGatewayClient(payload.ApiGateway, payload.ApiGatewayPort);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Login to ApiGateway '{payload.DbInstance}','{payload.CompanyName}','{payload.UserName}'");
            var loggedToSAPGateway = await apiGatewayClient.LoginAsync(payload.DbInstance, payload.CompanyName, payload.UserName, payload.Password);
            if (!loggedToSAPGateway)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Not logged to ApiGateway");
                // An empty string, not the incoming filename, is how the caller learns that login
                // failed.
                return string.Empty;
            }

            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Logged to ApiGateway");
            var loadCR = await apiGatewayClient.LoadCR(parameters.TemplateCode);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Crystal Reports parameters {loadCR}");
            var desCR = ReportParameters.GetDeserializedCR(loadCR);
            var docCode = parameters.TemplateCode;
            if (desCR is null)
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error("Parameters not desarialized");
            else
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Crystal Reports parameters {desCR.resultSet.Count}");

            if (repParameters is null)
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Parameters report are null");
            else
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Mapped parameters count {repParameters.Count}");

            repParameters.ForEach(k => { SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Mapped parameters: {k.Key} -> {k.Value}"); });
            var reportPayload = apiGatewayClient.GetPayload(repParameters, desCR);

            // When mapping the caller's parameters against the loaded report parameters gives the
            // empty JSON array, the body is built from the run parameters instead.
            if (reportPayload == "[]")
                reportPayload = apiGatewayClient.GetPayloadFromParams(parameters, desCR);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Report paremeters {reportPayload}");
            var exported = await apiGatewayClient.ExportPDFData(docCode, reportPayload);
            if (string.IsNullOrEmpty(exported))
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("No data exported data");
                return string.Empty;
            }
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Received data length {exported.Length} as base64");

            if (!string.IsNullOrEmpty(exported))
            {
                var pdfFileName = $"{parameters.RequestId}_{parameters.TemplateCode}.pdf";

                // A reply that is not valid base64 makes this throw a FormatException, which is
                // not caught here.
                byte[] arrBytes = Convert.FromBase64String(exported);
                var pdfFileFullPath = Path.Combine(FoldersAndFiles.ReportsCrystalPath, pdfFileName);
                // The name joins request id and template code, and FileMode.Create truncates an
                // existing file, so running the same request again overwrites its earlier PDF.
                using (var fileStream = new FileStream(pdfFileFullPath, FileMode.Create, FileAccess.Write))
                {
                    fileStream.Write(arrBytes, 0, arrBytes.Length);
                }
                filename = pdfFileName;
            }
        }
        return filename;
    }

    private static Payload GetAPIGatewayPayload(string? databaseName, NotificatorGatewayReportFiles notificatorGatewayReportFiles)
    {
        var config = notificatorGatewayReportFiles.GetConfiguration();
        var admin = Utils.GetSAPAdminFromCurrentAdminProfile(databaseName);

        var conf = config.APIGateway.Split(':').ToList();
        var payload = new Payload();
        payload.DbInstance = config.ServerName;
        // The gateway-specific user name and password take precedence, and each falls back to the
        // SAP login value when it is empty.
        if (!string.IsNullOrEmpty(admin.APIGatewayUserName))
            payload.UserName = admin.APIGatewayUserName;
        else
            payload.UserName = admin.SAPUserName;

        if (!string.IsNullOrEmpty(admin.APIGatewayPassword))
            payload.Password = admin.APIGatewayPassword;
        else
            payload.Password = admin.SAPPassword;
        payload.CompanyName = admin.DBName;

        // The setting is split on ':' and the last part is parsed as the port. For
        // "gw.local:50000" the host is "gw.local" and the port 50000; for "a:b:1" the host is
        // "a:b". With no colon, or a non-numeric last part, the port stays 0.
        int.TryParse(conf.Count > 1 ? conf.LastOrDefault() : null, out int a);
        payload.ApiGateway = conf.Count > 1 ? config.APIGateway.Substring(0, config.APIGateway.Length - conf.LastOrDefault().Length - 1) : config.APIGateway;
        payload.ApiGatewayPort = a;
        return payload;
    }
}
