// Stand-in for SAP Business One's DI API (SAPbobsCOM): Attachments2, a record of attached files
// (OATC, keyed by AbsEntry) with one line per file (ATC1). Add and Update copy each new line's file
// (SourcePath, FileName.FileExtension) into the company's attachments folder (OADP.AttachPath, the
// PathAdmin's AttachmentsFolderPath) and record it there, as SAP does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SAPbobsCOM
{
    /// <summary>Attachments2 (OATC/ATC1); named IAttachments2 as IItems is.</summary>
    public partial class IAttachments2 : LinesObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "AbsoluteEntry", "AbsEntry" },
        };

        private readonly IAttachments2_Lines lines;

        internal IAttachments2(Company company) : base(company, "OATC", "AbsoluteEntry", Map, null, null)
        {
            lines = new IAttachments2_Lines(company);
        }

        internal override ObjectLines LineRows => lines;

        public Attachments2_Lines Lines => lines;

        public int AbsoluteEntry => Get<int>("AbsoluteEntry");

        public bool GetByKey(int lAbsoluteEntry) => GetByKey(lAbsoluteEntry.ToString(CultureInfo.InvariantCulture));

        public override int Add()
        {
            try
            {
                var db = Company.Database;
                Values["AbsoluteEntry"] = db.TableExists(Table) ? Records.NextNumber(db, Table, "AbsEntry") : 1;
                lines.CopyFiles(Company);
            }
            catch (Exception e) { return Company.Fail(e); }
            return base.Add();
        }

        public override int Update()
        {
            try { lines.CopyFiles(Company); }
            catch (Exception e) { return Company.Fail(e); }
            return base.Update();
        }
    }

    public partial class IAttachments2_Lines : ObjectLines
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "SourcePath", "srcPath" }, { "FileExtension", "FileExt" }, { "AttachmentDate", "Date" }, { "UserID", "UsrID" },
        };

        internal IAttachments2_Lines(Company company) : base(company, "ATC1", "AbsEntry", "Line", Map) { }

        /// <summary>Copies the file of each line not yet in the attachments folder there (a line read back already is).</summary>
        internal void CopyFiles(Company company)
        {
            foreach (var line in Filled("FileName"))
            {
                if (line.TryGetValue("trgtPath", out var copied) && Convert.ToString(copied).Length > 0) continue;
                var folder = Convert.ToString(company.Database.Scalar("SELECT \"AttachPath\" FROM \"OADP\" LIMIT 1") ?? "");
                if (folder.Length == 0) throw CompanyDatabase.Error("The attachments folder is not defined (Administration > General Settings > Path)", -5002);
                var ext = line.TryGetValue("FileExtension", out var e) ? Convert.ToString(e) : "";
                var name = Convert.ToString(line["FileName"]) + (ext.Length > 0 ? "." + ext : "");
                var source = Path.Combine(line.TryGetValue("SourcePath", out var s) ? Convert.ToString(s) : "", name);
                var target = Path.Combine(folder, name);
                if (!File.Exists(source)) throw CompanyDatabase.Error("Source file does not exist: " + source, -5002);
                if (!string.Equals(Path.GetFullPath(source), Path.GetFullPath(target), StringComparison.Ordinal))
                {
                    var overwrite = line.TryGetValue("Override", out var o) && ConvertTo(o, typeof(BoYesNoEnum)) is BoYesNoEnum yes && yes == BoYesNoEnum.tYES;
                    if (File.Exists(target) && !overwrite) throw CompanyDatabase.Error("File already exists in the attachments folder: " + target, -5002);
                    File.Copy(source, target, true);
                }
                line["trgtPath"] = folder;
                line["AttachmentDate"] = DateTime.Now.Date;
                line["UserID"] = company.UserSignature;
                line["Copied"] = "Y";
            }
        }
    }
}
