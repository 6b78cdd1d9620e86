using System.Reflection;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// A time recording's line and an adjustment's line: the received quantity entered while the line's yield is not
    /// set (0) gives the same net quantity, as the net quantity entered gives the same received one; a time recording's
    /// line on a time-per-piece rate receives more pieces the more resources work it, and one on an inactive machine whose
    /// pool holds no entry on a machine line keeps its quantities through the check of inactive resources.
    /// </summary>
    [Collection("company")]
    public class OperationTimeRecordingLinesTests
    {
        private readonly TestCompany db;

        public OperationTimeRecordingLinesTests(TestCompany db)
        {
            this.db = db;
            LicenceGate.BehindTheGate();
        }

        [Fact]
        public void ReceivedQuantityWithoutAYieldIsTheNetQuantity()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            // the time recordings' objects, once for the tests' company
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OOTR"))
            {
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecording");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment");
            }

            var recording = (IOperationTimeRecording)db.Company.CreatePFObject(ObjectTypes.OperationTimeRecording);
            Assert.Equal(0d, recording.Lines.U_Yield);
            recording.Lines.U_ReceiptedQty = 5;
            Assert.Equal(5d, recording.Lines.U_NetQty);

            var adjustment = (IOperationTimeRecordingAdjustment)db.Company.CreatePFObject(ObjectTypes.OperationTimeRecordingAdjustment);
            Assert.Equal(0d, adjustment.Lines.U_Yield);
            adjustment.Lines.U_ReceiptedQty = 5;
            Assert.Equal(5d, adjustment.Lines.U_NetQty);
        }

        [Fact]
        public void ReceivedQuantityOfATimePerPieceRateGrowsWithTheResources()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OOTR"))
            {
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecording");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment");
            }
            // receipts valued by item costing, so a line is priced from its resource
            if (db.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_name = '@CT_PF_CONFIG' AND column_name = 'U_EvalType'").Equals(0L))
            {
                PfObjects.Fields(company, "@CT_PF_CONFIG", BoFieldTypes.db_Alpha, "EvalType");
                db.Scalar("UPDATE \"@CT_PF_CONFIG\" SET \"U_EvalType\" = 'I'");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.ResourceCosting");
            }
            db.Scalar("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"DocNum\") VALUES (9780, 9780)");
            try
            {
                var recording = (IOperationTimeRecording)db.Company.CreatePFObject(ObjectTypes.OperationTimeRecording);
                recording.Lines.U_TimeType = CylaLia.ProcessForce.API.Enumerators.RecordingTimeType.RunTime;
                recording.Lines.U_BaseEntry = 9780;
                recording.Lines.U_BaseLineNum = 1;
                // the order's resource line, which runs 10 seconds a piece (read as the time is entered; the yield's query,
                // read as the base line is chosen, is not in the code)
                db.Scalar("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_RscCode\", \"U_RunRate\", \"U_RunTime\", \"U_Qty\", \"U_CycleCap\", \"U_HasCycles\") " +
                    "VALUES (9780, 1, 1, 'RSC1', 'SPP', 10, 0, 0, 'N')");
                // two resources run for 100 seconds each
                recording.Lines.U_NrOfResources = 2;
                recording.Lines.U_WorkingHours = System.TimeSpan.FromSeconds(200);
                Assert.Equal(20d, recording.Lines.U_ReceiptedQty);
            }
            finally
            {
                db.Scalar("DELETE FROM \"@CT_PF_MOR16\" WHERE \"DocEntry\" = 9780");
                db.Scalar("DELETE FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = 9780");
            }
        }

        [Fact]
        public void ALineOnAnInactiveMachineWhosePoolHasNoActiveMachineLineIsValidatedAndKept()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OOTR"))
            {
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecording");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment");
            }
            db.Scalar("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"DocNum\") VALUES (9770, 9770)");
            try
            {
                var recording = (IOperationTimeRecording)db.Company.CreatePFObject(ObjectTypes.OperationTimeRecording);
                recording.Lines.U_BaseEntry = 9770;
                recording.Lines.U_BaseLineNum = 1;
                recording.Lines.U_ReceiptedQty = 5;
                // the order's machine MCH1, inactive, and its pool's one entry, on no machine line
                db.Scalar("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_RscCode\", \"U_RscType\", \"U_Active\", \"U_MachineCode\", \"U_MachineLineNum\") " +
                    "VALUES (9770, 1, 1, 'MCH1', 'M', 'N', '', 0), (9770, 2, 2, 'LAB1', 'L', 'Y', 'MCH1', 0)");

                recording.GetType().GetMethod("ValidateIfThereIsActiveResourcesOnlyAtMor16", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(recording, null);

                Assert.Equal(5d, recording.Lines.U_ReceiptedQty);
            }
            finally
            {
                db.Scalar("DELETE FROM \"@CT_PF_MOR16\" WHERE \"DocEntry\" = 9770");
                db.Scalar("DELETE FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = 9770");
            }
        }
    }
}
