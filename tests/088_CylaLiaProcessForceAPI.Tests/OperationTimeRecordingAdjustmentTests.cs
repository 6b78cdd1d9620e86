/*
 * Builds one time recording directly in its tables, copies it into a new adjustment twice through
 * the same object, and then checks the adjustment's lines and employee times. The recording's
 * header, line and employee row are inserted by SQL, so the test depends on the installed table
 * layout. The adjustment is only read in memory and is not saved.
 */
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// An adjustment copied from a time recording: copying it again replaces what the first copy put in.
    /// </summary>
    [Collection("company")]
    public class OperationTimeRecordingAdjustmentTests
    {
        private readonly TestCompany db;

        public OperationTimeRecordingAdjustmentTests(TestCompany db)
        {
            this.db = db;
            // This is set in the constructor because xUnit creates the class anew for each test;
            // without it, the licensed objects are refused.
            LicenceGate.BehindTheGate();
        }

        [Fact]
        public void CopyingATimeRecordingTwiceKeepsOneCopyOfItsEmployeeTimes()
        {
            // The installs run only when the recording's header table is missing, because every
            // test in the collection shares one company.
            var company = ConnectionHolder.GetCompany(db.Token);
            // the time recordings' objects, once for the tests' company
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OOTR"))
            {
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecording");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment");
            }
            // a time recording with one line of an hour on resource RSC1 and the employee 7 who worked it
            db.Scalar("INSERT INTO \"@CT_PF_OOTR\" (\"DocEntry\", \"DocNum\", \"U_Closed\") VALUES (1, 1, 'N')");
            db.Scalar("INSERT INTO \"@CT_PF_OTR1\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_RscCode\", \"U_NrOfResources\", \"U_WorkingHours\", \"U_Effort\") " +
                "VALUES (1, 1, 1, 'RSC1', 1, 3600, 3600)");
            // U_BaseLine 1 ties employee 7 to the line whose U_LineNum is 1.
            db.Scalar("INSERT INTO \"@CT_PF_OTR2\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_BaseLine\", \"U_EmplID\") VALUES (1, 1, 1, 1, 7)");

            var adjustment = (IOperationTimeRecordingAdjustment)db.Company.CreatePFObject(ObjectTypes.OperationTimeRecordingAdjustment);
            adjustment.CreateAdjustmentFromOperationTimeRecordings(1);
            // The repeat is the case under test: anything the first copy left behind would make
            // either Single assertion fail.
            adjustment.CreateAdjustmentFromOperationTimeRecordings(1);

            Assert.Single(adjustment.Lines.Where(l => l.U_RscCode == "RSC1"));
            var line = adjustment.Lines.First(l => l.U_RscCode == "RSC1").U_LineNum;
            var times = adjustment.EmployeeTimeRecords.Where(e => e.U_EmplID == 7).ToList();
            Assert.Single(times);
            // The employee time must point at the adjustment line's own number.
            Assert.Equal(line, times[0].U_BaseLine);
        }
    }
}
