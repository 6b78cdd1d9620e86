/*
 * Attaches a rendered report file to an SAP Business One document. Initialize reads the company's
 * attachments folder, and PrepareAndGetReportAttachment copies the file there and splits the
 * copy's path into the folder, name and extension an attachment line needs. AddDocumentAttachment
 * writes that line directly through the DI API. AddDocumentAttachmentPF builds a PowerShell script
 * that does the same through the ProcessForce API and queues it on BackgroundTaskManager instead
 * of running it.
 */
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Core;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace CylaLia.LabelPrinting.API.Utilities
{
    public class ReportAttachment
    {
        /// <summary>
        /// Empty until Initialize runs. While it is empty, Path.Combine returns just the file name,
        /// so the copy lands in the process's current directory.
        /// </summary>
        private string attachmentsFolderPath = string.Empty;

        public string AttachmentsFolderPath
        {
            get { return this.attachmentsFolderPath; }
        }

        public bool Initialize(SAPbobsCOM.Company company)
        {
            var comapnyService = company.GetCompanyService();
            var pathAdmin = comapnyService.GetPathAdmin();
            this.attachmentsFolderPath = pathAdmin.AttachmentsFolderPath;
            return true;
        }
        public ReportAttachmentItem PrepareAndGetReportAttachment(string sourcePDF,long requestID)
        {
            try
            {
                string fileName = Path.GetFileName(sourcePDF);
                string destinationPath = Path.Combine(attachmentsFolderPath, fileName);
                // An older copy with the same name is removed first so that File.Copy, which is
                // called without overwrite, can succeed. A failed delete is ignored here and then
                // shows up as a copy failure in the outer catch.
                if (File.Exists(destinationPath))
                {
                    try { File.Delete(destinationPath); }
                    catch (Exception e) { }
                }
                File.Copy(sourcePDF, destinationPath);
                String sourcePath = Path.GetDirectoryName(destinationPath);
                // Example: a copy at ...\Attachments\label.pdf gives SourcePath ...\Attachments,
                // FileName "label" and FileExtension "pdf" without the dot.
                String fileExtension = Path.GetExtension(destinationPath).Replace(".", ""); 
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(destinationPath);
                var item = new ReportAttachmentItem() { FileExtension = fileExtension, FileName = fileNameWithoutExtension, SourcePath = sourcePath};

                return item;
            }
            catch (Exception ex)
            {

                // Any failure is logged and returned as an item of empty strings rather than an
                // exception, so callers must check for an empty FileName.
                var x = new ReportAttachmentItem() { FileName = "", FileExtension = "", SourcePath = "" };
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(ex.Message);
                return x;

            }

        }
        private string GetScript(CylaLia.LabelPrinting.Core.SAPAdmin sapadmin, string objectType, string dockey, ReportAttachmentItem reportAttachmentItem)
        {
            // Each entry is one PowerShell line. The script connects with the profile's
            // credentials and, only when Connect returns 1, loads the document by key, appends an
            // attachment row and saves it. The date uses the invariant culture so the
            // month/day/year text does not follow the machine's locale.
            List<string> steps = new List<string>()
            {
                 "[System.Reflection.Assembly]::LoadWithPartialName(\"CylaLia.ProcessForce.API\");",
                 "$pfcCompany = [CylaLia.ProcessForce.API.ProcessForceCompanyInitializator]::CreateCompany();",
                $"$pfcCompany.SQLServer = \"{PsDoubleQuoted((sapadmin as CylaLia.LabelPrinting.Core.DatabaseAdmin).ServerName)}\";",
                $"$pfcCompany.Databasename = \"{PsDoubleQuoted((sapadmin as CylaLia.LabelPrinting.Core.DatabaseAdmin).DBName)}\";",
                $"$pfcCompany.UserName = \"{PsDoubleQuoted(sapadmin.SAPUserName)}\";",
                $"$pfcCompany.Password = \"{PsDoubleQuoted(sapadmin.SAPPassword)}\";",
                $"$pfcCompany.DbServerType = {(sapadmin as CylaLia.LabelPrinting.Core.DatabaseAdmin).DbType}",
                $"$pfcCompany.LicenseServer = \"{PsDoubleQuoted((sapadmin as CylaLia.LabelPrinting.Core.DatabaseAdmin).LicenseServerName)}\";",
                "$code = $pfcCompany.Connect();",
                "if($code -eq 1)",
                "{",
                $"$operationUdo = $pfcCompany.CreatePFObject([CylaLia.ProcessForce.API.Core.ObjectTypes]\"{PsDoubleQuoted(objectType)}\");",
                $"$operationUdo.GetByKey(\"{PsDoubleQuoted(dockey)}\");",
                "  $operationUdo.Attachments.Add();",
                " $operationUdo.Attachments.SetCurrentLine($operationUdo.Attachments.Count-1); ",
                $" $operationUdo.Attachments.U_AttPath = \"{PsDoubleQuoted(reportAttachmentItem.SourcePath)}\";",
                $"$operationUdo.Attachments.U_AttFileName = '{PsSingleQuoted(reportAttachmentItem.FileName + "." + reportAttachmentItem.FileExtension)}';",
                $"$operationUdo.Attachments.U_AttDate = '{String.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", DateTime.Today)}';",
                $"$operationUdo.Update();",
                "}"

            };

            return string.Join("\r\n", steps.ToArray());


        }

        private static string PsDoubleQuoted(string value)
        {
            // Escapes a value for a PowerShell double-quoted string. Backticks are doubled first
            // so that the escape backticks added afterwards are not doubled again. For example,
            // a$b becomes a`$b, and typographic double quotes also get a backtick because
            // PowerShell treats them as quote marks.
            return (value ?? string.Empty).Replace("`", "``").Replace("$", "`$").Replace("\"", "`\"")
                .Replace("\u201C", "`\u201C").Replace("\u201D", "`\u201D").Replace("\u201E", "`\u201E");
        }

        private static string PsSingleQuoted(string value)
        {
            // Escapes a value for a PowerShell single-quoted string by doubling each quote
            // character, including the typographic single quotes PowerShell also accepts. For
            // example, a'b.pdf becomes a''b.pdf.
            return (value ?? string.Empty).Replace("'", "''").Replace("\u2018", "\u2018\u2018")
                .Replace("\u2019", "\u2019\u2019").Replace("\u201A", "\u201A\u201A").Replace("\u201B", "\u201B\u201B");
        }

        public void AddDocumentAttachmentPF(SAPbobsCOM.Company company, string objectType, string key, ReportAttachmentItem reportAttachmentItem)
        {
            string pfObjecttype = string.Empty;
            // Strips the prefix together with the separator after it. "CT_PF_MANUFACORD" becomes
            // "MANUFACORD" through Substring(6), and the CT_WMS_ prefix is seven characters long.
            if (objectType.ToUpper().StartsWith("CT_PF", StringComparison.InvariantCultureIgnoreCase))
                objectType = objectType.Substring(6);
            else if (objectType.ToUpper().StartsWith("CT_WMS", StringComparison.InvariantCultureIgnoreCase))
                objectType = objectType.Substring(7);
            if (objectType.Equals("MANUFACORD", StringComparison.InvariantCultureIgnoreCase))
                pfObjecttype = "ManufacturingOrder";
            CylaLia.LabelPrinting.Core.SAPAdmin sapAdmin = Utils.GetSAPAdminFromCurrentAdminProfile(company.CompanyDB);
            BackgroundTaskManager bkgTask = BackgroundTaskManager.Instance;
            var command = GetScript(sapAdmin, pfObjecttype, key, reportAttachmentItem);

            // The script is only queued, and this method does not observe its outcome.
            bkgTask.AddTask(command);
        }

        public void AddDocumentAttachment(SAPbobsCOM.Company company, long objectType, string key, ReportAttachmentItem reportAttachmentItem)
        {

            dynamic documentObject = company.GetBusinessObject((BoObjectTypes)objectType);
            documentObject.GetByKey(key);
            Attachments2 oAtt = (Attachments2)company.GetBusinessObject(BoObjectTypes.oAttachments2);

            // A document that already has an attachment record gets a new line appended to that
            // record. Otherwise a new record is created and linked to the document below. In both
            // cases any non-zero DI API return throws with the last error description.
            if (oAtt.GetByKey(documentObject.AttachmentEntry))
            {
                oAtt.Lines.Add();
                oAtt.Lines.FileName = reportAttachmentItem.FileName;
                oAtt.Lines.FileExtension = reportAttachmentItem.FileExtension;
                oAtt.Lines.SourcePath = reportAttachmentItem.SourcePath;
                oAtt.Lines.Override = BoYesNoEnum.tYES;
                if (oAtt.Update() != 0)
                    throw new Exception(company.GetLastErrorDescription());
            }

            else
            {

                oAtt.Lines.Add();
                oAtt.Lines.FileName = reportAttachmentItem.FileName;
                oAtt.Lines.FileExtension = reportAttachmentItem.FileExtension;
                oAtt.Lines.SourcePath = reportAttachmentItem.SourcePath;
                oAtt.Lines.Override = BoYesNoEnum.tYES;

                if (oAtt.Add() != 0)
                    throw new Exception(company.GetLastErrorDescription());

                // The new record's key is read back so its AbsoluteEntry can be stored on the
                // document, and the Update below saves that link.
                oAtt.GetByKey(int.Parse(company.GetNewObjectKey()));
                documentObject.AttachmentEntry = oAtt.AbsoluteEntry;
 

            }
            if (documentObject.Update() != 0)
                throw new Exception(company.GetLastErrorDescription());
        }
    }
}
