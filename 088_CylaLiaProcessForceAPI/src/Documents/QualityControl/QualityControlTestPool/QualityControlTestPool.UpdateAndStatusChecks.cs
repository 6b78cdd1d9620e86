/*
 * Runs a quality control test pool record's add and update hooks and checks its test status and
 * status dates against stored data. BeforeUpdate validates, then compares the in-memory statuses
 * with the database to set _statusChangedToClosed. AfterUpdate reads that flag and resets it, and
 * AfterAdd refreshes batch details after any successful add.
 * CheckIfTestStatusOfQCTestPoolIsCorrect counts the pool's sample tests by status and turns them
 * into a numeric result code.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
    internal partial class QualityControlTestPool : UDOBean, IQualityControlTestPool
    {
        public override void AfterUpdate(bool sucess)
        {
            if (sucess && _statusChangedToClosed)
                UpdateStatusOnBatchDetails();

            // Cleared whether or not the update succeeded, so a later update cannot act on a stale
            // flag.
            _statusChangedToClosed = false;
        }

        protected override bool BeforeUpdate()
        {
            ValidateWithException();

            // Because && binds tighter than ||, the flag is true when the test status differs from
            // the stored one, or when the document status changed and is now CL.
            _statusChangedToClosed = GetTestStatusFromDatabase() != U_TestStatus || GetDocStatusFromDatabase() != U_Status && U_Status == "CL";

            return base.BeforeUpdate();
        }

        public int CheckIfTestStatusOfQCTestPoolIsCorrect()
        {
            var ActualAcceptance = U_AcceptanceNumberReq;
            var ActualRejection = U_RejectionNumberReq;

            int OkCount = 0, FailedCount = 0;

            bool existsNotClosedSapleTests = false;

            // Result codes: 0 means the counts support the status, 1–4 describe mismatches, and 5
            // means the status is neither PS nor FL.
            switch (U_TestStatus)
            {
                case "PS":
                    GetSamplesCounts(ref OkCount, ref FailedCount, ref existsNotClosedSapleTests);
                    // Example: acceptance 3 with 2 passed tests and none in another status gives
                    // 2; with one test still in another status it gives 1.
                    if (OkCount >= ActualAcceptance)
                        return 0;
                    if (!existsNotClosedSapleTests)
                        return 2;
                    return 1;

                case "FL":// Failed Tests
                    GetSamplesCounts(ref OkCount, ref FailedCount, ref existsNotClosedSapleTests);
                    // A strict comparison, so failures must exceed the rejection number, not just
                    // reach it; otherwise the result is 3 while other tests remain and 4 when none
                    // do.
                    if (FailedCount > ActualRejection)
                        return 0;
                    if (existsNotClosedSapleTests)
                        return 3;
                    return 4;

                default:
                    return 5;
            }
        }

        private void GetSamplesCounts(ref int okCount, ref int failedCount, ref bool existsNotClosedSapleTests)
        {
            // Returns one row with three counts for this pool; TD counts sample tests whose status
            // is neither PS nor FL.
            string sql = @"select
   (select count(*) from ""@CT_PF_OQCT"" where ""U_QcPoolNo"" = @QcPoolNo and ""U_TestStatus"" = N'PS') PS,
   (select count(*) from ""@CT_PF_OQCT"" where ""U_QcPoolNo"" = @QcPoolNo and ""U_TestStatus"" = N'FL') FL,
   (select count(*) from ""@CT_PF_OQCT"" where ""U_QcPoolNo"" = @QcPoolNo and ""U_TestStatus"" <> N'PS' and ""U_TestStatus"" <> N'FL') TD";

            // On HANA a SELECT needs a FROM clause, so the DUMMY table is added.
            if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                sql += " FROM DUMMY";

            var qm = new CylaLia.Core.DI.Database.QueryManager { CommandText = sql };

            qm.AddParameter("QcPoolNo", U_QcTestPoolNo);

            var rs = qm.Execute(Token);

            // If no row comes back, the ref arguments keep the values the caller passed in.
            if (rs.RecordCount > 0)
            {
                okCount = rs.Fields.Item("PS").Value;
                failedCount = rs.Fields.Item("FL").Value;
                existsNotClosedSapleTests = rs.Fields.Item("TD").Value > 0;
            }
        }

        private bool ValidateStatusDates()
        {
            // Each status needs its own date to be set, where DateTime.MinValue means unset.
            if (U_Status == "CR" && U_Created == DateTime.MinValue)
                return false;

            if (U_Status == "ST" && U_Start == DateTime.MinValue)
                return false;

            if (U_Status == "OH" && U_OnHold == DateTime.MinValue)
                return false;

            if (U_Status == "WN" && U_WaitingNcmr == DateTime.MinValue)
                return false;

            if (U_Status == "CL" && U_Closed == DateTime.MinValue)
                return false;

            // The dates must not go backwards along Created, Start, OnHold, WaitingNcmr, Closed; a
            // pair is skipped when its later date is unset.
            if (U_Created > U_Start && U_Start != DateTime.MinValue)
                return false;

            if (U_Start > U_OnHold && U_OnHold != DateTime.MinValue)
                return false;

            if (U_OnHold > U_WaitingNcmr && U_WaitingNcmr != DateTime.MinValue)
                return false;

            if (U_WaitingNcmr > U_Closed && U_Closed != DateTime.MinValue)
                return false;

            return true;
        }

        public override void AfterAdd(bool sucess)
        {
            if (sucess)
            {
                UpdateStatusOnBatchDetails();
            }
        }

        private string GetAdditionalBatchDetailsCode(string batchNo)
        {
            var qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_OABT";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_DistNumber" });

            string batchCode = "";

            // The parameters fill the where fields in order: item code, then batch number.
            using (var rs = qm.ExecuteSimpleParameters(Token, U_ItemCode, batchNo))
            {
                batchCode = rs.Fields.Item("Code").Value;
            }

            return batchCode;
        }
    }
}
