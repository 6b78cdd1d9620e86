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
    /// set (0) gives the same net quantity, as the net quantity entered gives the same received one.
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
    }
}
