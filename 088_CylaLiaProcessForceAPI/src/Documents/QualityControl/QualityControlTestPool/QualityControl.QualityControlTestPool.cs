/*
 * Works out sampling parameters for a QC test pool from a quality plan, and prepares the pool
 * before it is added. The plan is looked up by test protocol, business partner and a quantity
 * summed over the pool's batches. Its plan code, letter code, sample count and acceptance and
 * rejection numbers are copied onto the pool. Before adding, the pool gets its number, the test
 * protocol's validity window is checked against the creation date, the document is validated and
 * one QC test is created per sample. Stored statuses can be read back by DocEntry, and settings
 * plus status codes decide automatic batch release or blocking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Generators;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.Core.Connection;
using CylaLia.Core.Exceptions;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;

using CylaLia.ProcessForce.API.Common;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
    internal partial class QualityControlTestPool : UDOBean, IQualityControlTestPool
    {
        internal void CalculateParametersFromQualityPlan()
        {
            try
            {
                if (U_ParamsFromQPlan != YesNoType.Yes)
                    return;

                // The plan fields are cleared before any validation, so every early return below
                // leaves them blank rather than holding values from an earlier plan.
                // U_AcReObligatory is not reset here.
                U_QualityPlanCode = "";
                U_LetterCode = "";
                U_NumberOfSamples = 0;
                U_AcceptanceNumberReq = 0;
                U_RejectionNumberReq = 0;

                // The status bar is only reached in the UIDI connection type; in other modes
                // warnings go only to the event log.
                var isUIMode = ConnectionHolder.ConType == ConnectionType.UIDI;

                // Validations
                if (string.IsNullOrEmpty(U_ItemCode))
                    return;
                // A manufacturing order number above zero is required unless the transaction type
                // is "BT".
                if (U_MnfOrder <= 0 && U_TransType != "BT")
                {
                    return;
                }

                // Get quantity
                double qty = GetQuantityFromBatches();
                // A quantity of zero or less, including when no batches or no quantity rows are
                // found, leaves the cleared parameters in place.
                if (qty <= 0)
                {
                    return;
                }

                List<QCTestDocumentsGenerator.QualityPlanData> planDataList = null;
                var sql = "";

                try
                {
                    // Besides the matching plans, the generated SQL text comes back through the
                    // out parameter so it can be written to the event log with each warning.
                    planDataList = QCTestDocumentsGenerator.GetQCPlanList(Token, U_TestProtocolNo, U_BpCode, qty, out sql);

                    // Several matching plans only raise a warning; processing continues and the
                    // first plan is used below.
                    if (planDataList.Count > 1)
                    {
                        var statusMessage = string.Format("{0} '{1}'. BPCode: '{2}', Quantity: {3}.",
                                                          Translation.GetTranslatedMessage("CT_PF_QualityControlTest_MoreThanOneQualityPlanFound"), U_TestProtocolNo, U_BpCode, qty);
                        if (isUIMode)
                            ConnectionHolder.Application.StatusBar.SetText(statusMessage, SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                        ExceptionHandler.RegisterMessageInEventLog(string.Format("{0}, Sql query: {1}", statusMessage, sql));
                    }

                    // When no plan is found, the fields are cleared again and a "plan not found"
                    // warning with the protocol, partner, quantity and SQL is shown and logged.
                    if (qty == 0 || planDataList == null || planDataList.Count == 0)
                    {
                        U_QualityPlanCode = "";
                        U_LetterCode = "";
                        U_NumberOfSamples = 0;
                        U_AcceptanceNumberReq = 0;
                        U_RejectionNumberReq = 0;

                        var statusMessage = string.Format("{0} '{1}'. BPCode: '{2}', Quantity: {3}.",
                                                          Translation.GetTranslatedMessage("CT_PF_QualityControlTest_QualityPlanNotFound"), U_TestProtocolNo, U_BpCode, qty);
                        if (isUIMode)
                            ConnectionHolder.Application.StatusBar.SetText(statusMessage, SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                        ExceptionHandler.RegisterMessageInEventLog(string.Format("{0}, Sql query: {1}", statusMessage, sql));
                    }
                    else
                    {
                        // For example, if two plans come back, the warning above is issued and
                        // only the first plan's values are copied.
                        var planData = planDataList.FirstOrDefault();
                        U_QualityPlanCode = planData.PlanCode;
                        U_LetterCode = planData.LetterCode;
                        U_NumberOfSamples = planData.NumberOfSamples;
                        U_AcceptanceNumberReq = planData.AcceptanceNumber;
                        U_RejectionNumberReq = planData.RejectionNumber;
                        U_AcReObligatory = planData.AcReObligatory ? YesNoType.Yes : YesNoType.No;
                    }
                }
                catch(Exception ex)
                {
                    // Errors from the lookup are registered and displayed instead of being
                    // rethrown, so the caller carries on.
                    ExceptionHandler.RegisterErrorAndDisplay(ex.Message, true, ex);
                }
            }
            catch
            {
                throw;
            }
        }

        #region Helpers

        /// <summary>
        /// Builds a list of batch numbers and returns their summed quantity from the database. An
        /// explicit batch number takes precedence. Otherwise a lot number keeps the batches whose
        /// lot (Item1) matches, taking the batch (Item2). With neither, every batch found for the
        /// item and manufacturing order is used.
        /// </summary>
        private double GetQuantityFromBatches()
        {
            double quantity = 0;
            QualityControlTools.QcBatchSerialLotData bslData = null;

            var batches = new List<string>();

            if (!string.IsNullOrWhiteSpace(U_BatchNumber))
                batches.Add(U_BatchNumber);
            else if (!string.IsNullOrWhiteSpace(U_LotNumber))
            {
                bslData = QualityControlTools.GetBatchLotSerialData(Token, U_ItemCode, U_MnfOrder, U_BatchNumber, QCTestDocumentsGenerator.GetDocumentPropertiesByTransactionType(U_TransType));
                batches.AddRange(bslData.Lots.Where(l => l.Item1 == U_LotNumber).Select(l => l.Item2).ToList());
            }
            else
            {
                bslData = QualityControlTools.GetBatchLotSerialData(Token, U_ItemCode, U_MnfOrder, U_BatchNumber, QCTestDocumentsGenerator.GetDocumentPropertiesByTransactionType(U_TransType));
                batches.AddRange(bslData.Batches);
            }

            // An empty batch list returns 0, which makes the caller stop before the plan lookup.
            if (batches.Count == 0)
                return quantity;

            using (var recordSet = QualityControlQueries.GetSumOfQuantityForBatches(Token, U_ItemCode, batches))
            {
                var recordCount = 0;
                if (recordSet == null || (recordCount = recordSet.RecordCount) == 0)
                    return quantity;
                // Each row overwrites quantity, so the value returned is the Quantity field of the
                // last row read.
                for (var i = 0; i < recordCount; i++)
                {
                    quantity = recordSet.Fields.Item("Quantity").Value;
                    recordSet.MoveNext();
                }
            }
            return quantity;
        }
        #endregion

        /// <summary>
        /// The pool number is assigned first so the QC tests created below carry it. The date check
        /// and validation run before any tests are created, so a failed check throws before tests
        /// exist. Tests are created before base.BeforeAdd runs.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                U_QcTestPoolNo = GetNextQcTestPoolNo();

                ValdateTestProtocolDates();
                ValidateWithException();
                CreateQCTestForSamples();

                return base.BeforeAdd();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates one QC test per sample, numbered 1 through U_NumberOfSamples; with zero samples
        /// none are created. The same testData object is reused, with only SampleId changing
        /// between calls.
        /// </summary>
        private void CreateQCTestForSamples()
        {
            var documentPropertiesData = QCTestDocumentsGenerator.GetDocumentPropertiesByTransactionType(U_TransType);
            var docType = documentPropertiesData.DocumentType;

            var testData = new QCTestDocumentsGenerator.QCTestItemData(Token, U_ItemCode, U_MnfOrder, docType, U_TestProtocolNo, U_BpCode, false, 0);
            testData.TestPoolNumber = U_QcTestPoolNo;
            testData.OperationCode = U_MnfOprCode;

            for (var sample = 1; sample <= U_NumberOfSamples; sample++)
            {
                testData.SampleId = sample;
                testData.BatchNumber = U_BatchNumber;
                testData.LotNumber = U_LotNumber;
                QCTestDocumentsGenerator.CreateQCTests(testData);
            }
        }

        /// <summary>
        /// Checks the creation date against the test protocol's ValidFrom and ValidTo, treating a
        /// year of 1899 as an empty date. With both dates empty, nothing is checked. With only
        /// ValidFrom empty, a creation date after ValidTo fails. With only ValidTo empty, a
        /// ValidFrom after the creation date fails. With both set, a date outside the range fails,
        /// for example one day after ValidTo.
        /// </summary>
        private void ValdateTestProtocolDates()
        {
            var query = new QueryManager();
            query.SimpleTableName = "@CT_PF_OTCL";
            query.SetSimpleResultFields("U_ValidFrom", "U_ValidTo");
            query.SetSimpleWhereFields("U_TestPrclCode");

            DateTime validFrom = DateTime.MinValue;
            DateTime validTo = DateTime.MinValue;

            using (var recordSet = query.ExecuteSimpleParameters(Token, U_TestProtocolNo))
            {
                validFrom = recordSet.Fields.Item("U_ValidFrom").Value;
                validTo = recordSet.Fields.Item("U_ValidTo").Value;
            }

            if (validFrom.Year == 1899 && validTo.Year == 1899)
                return;

            // A pool with no creation date yet is checked against the company date instead.
            var created = U_Created.Year == 1899 ? CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token) : U_Created;

            if (validFrom.Year == 1899 && created > validTo)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestInvalidTestProtocolDate"), "CT_PF_QCPool");
            if (validFrom > created && validTo.Year == 1899)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestInvalidTestProtocolDate"), "CT_PF_QCPool");
            if (validFrom > created || validTo < created)
                if (validFrom.Year != 1899 && validTo.Year != 1899)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestInvalidTestProtocolDate"), "CT_PF_QCPool");
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public string GetTestStatusFromDatabase()
        {
            // Reads the persisted U_TestStatus for this DocEntry, which may differ from the
            // in-memory value.
            return QueryManager.ExecuteSimpleQuery<string>(
                Token, "@CT_PF_OQCT", "U_TestStatus", "DocEntry", DocEntry);
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public string GetDocStatusFromDatabase()
        {
            // Reads the persisted U_Status for this DocEntry from the same table.
            return QueryManager.ExecuteSimpleQuery<string>(
                Token, "@CT_PF_OQCT", "U_Status", "DocEntry", DocEntry);
        }

        /// <summary>
        /// Method returns whether batches can be automatically released on passing QC Test
        /// </summary>
        private bool CanAutoReleaseBatches()
        {
            // Release needs the setting switched on and a document status of "CL" with test status
            // "PS".
            if (!ReleaseBatchesOnQCTestPass)
                return false;
            return U_Status == "CL" && U_TestStatus == "PS";
        }

        /// <summary>
        /// Method returns whether batches can be automatically blocked on failing QC Test
        /// </summary>
        private bool CanAutoBlockBatches()
        {
            // Blocking needs the setting switched on and a document status of "CL" with test
            // status "FL".
            if (!BlockBatchesOnQCTestFail)
                return false;
            return U_Status == "CL" && U_TestStatus == "FL";
        }
    }
}
