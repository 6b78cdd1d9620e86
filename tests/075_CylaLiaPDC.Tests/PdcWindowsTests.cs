using System;
using System.IO;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Model;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.ProcessForce.API.Tests;
using Xunit;

namespace CylaLia.PDC.Tests
{
    /// <summary>
    /// The jobs of the windows the tile opens: the attachments form's Open through the command its row binds
    /// (AttachmentInfo.OpenAttachment); pick and pack through the commands its manager sends (the manager does not load
    /// under Mono).
    /// </summary>
    public partial class PdcTerminalTests
    {
        /// <summary>
        /// The attachments form: a listed attachment (the form's line, as AttachmentsModel fills it from GetAttachments)
        /// opened by its row's Open button: its file is fetched from the order's attachment and written into the
        /// terminal's attachments folder, which the file's program then opens.
        /// </summary>
        [Fact]
        public void AttachmentOpensIntoTheAttachmentsFolder()
        {
            var file = Path.Combine(host.Folder, "plan.pdf");
            Directory.CreateDirectory(host.Folder);
            File.WriteAllBytes(file, new byte[] { 0x25, 0x50, 0x44, 0x46 });
            host.Execute("INSERT INTO \"@CT_PF_MOR19\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_AttDate\", \"U_AttFileName\", \"U_FullPath\") " +
                "VALUES (2, 1, 1, '2026-03-01', 'plan.pdf', @p0) ON CONFLICT DO NOTHING", file);
            var listed = BaseModel.AppEngineClient.Commands.GetAttachments(new CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.AttachmentsReqData { MorDocEntry = 2, attachmentsFromMor = true }).Result.Single();
            var line = new AttachmentInfo { FileName = listed.Item1, Path = listed.Item2, Date = listed.Item3, TableName = listed.Item4, Key = listed.Item5, ColumnName = listed.Item6, LineNum = listed.Item7 };

            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CylaLia", "PDC", "Attachments");
            var created = new[] { Path.GetDirectoryName(Path.GetDirectoryName(folder)), Path.GetDirectoryName(folder), folder }.Where(d => !Directory.Exists(d)).ToList();
            var opened = Path.Combine(folder, "plan.pdf");
            var before = File.Exists(opened) ? File.ReadAllBytes(opened) : null;
            try
            {
                line.OpenAttachment.Execute(null);
                Assert.Equal(new byte[] { 0x25, 0x50, 0x44, 0x46 }, File.ReadAllBytes(opened));
            }
            finally
            {
                if (before != null) File.WriteAllBytes(opened, before); else File.Delete(opened);
                foreach (var directory in Enumerable.Reverse(created)) Directory.Delete(directory);
            }
        }

        /// <summary>
        /// Pick and pack, a material issue (TimeRegistryEntry.OpenIssueMaterialsWindow over an IssuePickManager, whose
        /// class Mono cannot load: it holds the WPF tile), through the queries the manager sends: the order's material
        /// lines for the operation as GetAvailbleItems reads them (GetPickOrdersMaterialToUse), where an open pick order's
        /// quantity counts as picked, and the issue history LoadMaterialHistory reads (GetIssueInventoryHistory).
        /// </summary>
        [Fact]
        public void PickAndPackIssuesTheOrdersMaterial()
        {
            ProcessForceTables.Install(Company, "Documents.PickOrder.PickOrder");
            host.Execute("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"WhsName\" varchar(100)");
            host.Execute("INSERT INTO \"OWHS\" (\"WhsCode\", \"WhsName\") SELECT '01', 'Main' WHERE NOT EXISTS (SELECT 1 FROM \"OWHS\" WHERE \"WhsCode\" = '01')");
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"CodeBars\" varchar(254), ADD COLUMN IF NOT EXISTS \"ManBtchNum\" char(1), ADD COLUMN IF NOT EXISTS \"ManSerNum\" char(1)");
            host.Execute("INSERT INTO \"OITM\" (\"ItemCode\", \"ItemName\") VALUES ('SCREW', 'Screw') ON CONFLICT DO NOTHING");
            host.Execute("INSERT INTO \"@CT_PF_MOR3\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_ItemCode\", \"U_Sequence\", \"U_PlannedQty\", \"U_ActualQty\", \"U_Locked\", \"U_WhsCode\") " +
                "VALUES (1, 1, 1, 'SCREW', 10, 4, 0, 'N', '01') ON CONFLICT DO NOTHING");
            var commands = BaseModel.AppEngineClient.Commands;
            Func<dynamic> material = () => commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetPickOrdersMaterialToUse, true)
                .Replace("@DocEntry", "1").Replace("@RtgOprCode", "1")).Result.First;
            var screw = material();
            Assert.Equal("SCREW|1|Main", $"{screw.ItemCode.Value}|{screw.BaseLineNum.Value}|{screw.WhsName.Value}");
            Assert.Equal(4d, BaseModel.GetDouble((string)screw.PlannedQuantity.Value, 0d));
            Assert.Equal(0d, BaseModel.GetDouble((string)screw.TotalPicked.Value, 0d));

            // a pick order (of the manager's OK, CreateNewPickOrder) still open with 3 of them on the order's line 1
            host.Execute("INSERT INTO \"@CT_PF_OPOR\" (\"DocEntry\", \"DocNum\", \"Status\", \"Canceled\") VALUES (1, 1, 'O', 'N') ON CONFLICT DO NOTHING");
            host.Execute("INSERT INTO \"@CT_PF_POR1\" (\"DocEntry\", \"LineId\", \"U_ItemCode\", \"U_BaseEntry\", \"U_BaseLineNo\", \"U_BaseType\", \"U_BaseRef\", \"U_OprCode\", \"U_PickedQty\") " +
                "VALUES (1, 1, 'SCREW', 1, 1, '999000001', 'IT', 'OP10', 3) ON CONFLICT DO NOTHING");
            Assert.Equal(3d, BaseModel.GetDouble((string)material().TotalPicked.Value, 0d));

            var issued = commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetIssueInventoryHistory, true).Replace("@DocEntry", "1")).Result.First;
            Assert.Equal("1|SCREW|1|OP10", $"{issued.DocEntry.Value}|{issued.ItemCode.Value}|{issued.BaseLine.Value}|{issued.OprCode.Value}");
        }
    }
}
