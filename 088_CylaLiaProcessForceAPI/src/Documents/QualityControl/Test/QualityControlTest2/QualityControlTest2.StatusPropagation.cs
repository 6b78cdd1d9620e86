/*
 * After a quality control test is added, its outcome is pushed to other records: the QC status and
 * batch status of matching additional batch details, serial number data through the serial number
 * generator, and the last and next test dates on the test protocol. Batch records are found by
 * mapping each test batch number to an additional batch details code for the test's item. Other
 * helpers read protocol attachments, refresh the owning test pool, copy tested property values
 * onto batch records and map two-letter condition codes. Lookup failures in the attachment and
 * pool helpers are registered rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.Queries.QualityControl;
using CylaLia.ProcessForce.API.UI;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {
        /// <summary>
        /// Reads the test protocol's attachment rows one by one, advancing with MoveNext. Any
        /// exception is registered and an empty list returned, so callers cannot tell a failed
        /// query from a protocol with no attachments.
        /// </summary>
        private List<Attachment> GetAttachments()
        {
            try
            {
                using (var queryRecordSet =
                    (new QualityControlBaseQueries()).GetTestProtocolAttachments(Token, U_TestProtocolNo))
                {
                    var recordCount = queryRecordSet.RecordCount;

                    if (recordCount == 0)
                        return new List<Attachment>();

                    var result = new List<Attachment>();

                    for (int i = 0; i < recordCount; i++)
                    {
                        result.Add(new Attachment(queryRecordSet.Fields.Item("U_Path").Value,
                                                  queryRecordSet.Fields.Item("U_FileName").Value,
                                                  queryRecordSet.Fields.Item("U_AttDate").Value));
                        queryRecordSet.MoveNext();
                    }

                    return result;
                }
            }
            catch (Exception error)
            {
                ExceptionHandler.RegisterError(error.Message, true, error);
                return new List<Attachment>();
            }
        }

        /// <summary>
        /// Nothing runs when the add failed. Batch details are updated before serial numbers, and
        /// protocol dates change only for a Passed or Failed test.
        /// </summary>
        public override void AfterAdd(bool sucess)
        {
            if (sucess)
            {
                UpdateStatusOnBatchDetails();
                UpdateStatusOnSerialNumberDetails();
                if (U_TestStatus == QCTestStatus.Passed || U_TestStatus == QCTestStatus.Failed)
                    UpdateTestProtocolDates(U_Status, U_TestStatus);
            }
        }

        /// <summary>
        /// Maps each batch number on the test to its additional batch details code, limited to the
        /// test's item code.
        /// </summary>
        private Dictionary<string, string> GetAdditionalBatchDetailsCodes()
        {
            var result = new Dictionary<string, string>();
            // Empty batch numbers are dropped and duplicates removed, so each batch is queried
            // once. With no batch numbers left, an empty map is returned without running the
            // query.
            var batchCodes =
                Batches
                .Where(x => !(string.IsNullOrEmpty(x.U_Batch)))
                .Select(x => x.U_Batch).Distinct();
            if (!batchCodes.Any())
                return result;


            QueryManager queryManager = new QueryManager
            {
                CommandText = @"SELECT ""Code"", ""U_DistNumber"" FROM ""@CT_PF_OABT"" WHERE ""U_ItemCode""=@ItemCode and ""U_DistNumber"" IN (@Params)"
            };
            queryManager.AddParameter("ItemCode", U_ItemCode);
            // The IN list is built from the distinct batch numbers and supplied as a single
            // parameter.
            queryManager.AddParameter("Params", QueryManager.GenerateSqlInStatment(batchCodes));

            using (var queryRecordSet = queryManager.Execute(Token))
            {
                var recordCount = queryRecordSet.RecordCount;
                if (recordCount == 0)
                    return result;

                var fields = queryRecordSet.Fields;
                var U_DistNumberField = fields.Item("U_DistNumber");
                var codeField = fields.Item("Code");

                for (int i = 0; i < recordCount; i++)
                {
                    // Dictionary.Add throws if two returned rows share a distribution number, and
                    // this method does not catch it.
                    result.Add(U_DistNumberField.Value, codeField.Value);
                    queryRecordSet.MoveNext();
                }

                return result;
            }
        }

        /// <summary>
        /// Tests that belong to a pool, with a pool number above zero, are skipped here. Otherwise
        /// work is done only when auto release or auto block is allowed.
        /// </summary>
        private void UpdateStatusOnBatchDetails()
        {
            if (U_QcPoolNo > 0)
            {
                return;
            }

            bool releaseBatches = CanAutoReleaseBatches();
            bool blockBatches = CanAutoBlockBatches();
            if (!releaseBatches && !blockBatches)
            {
                return;
            }

            Dictionary<string, string> batchCodes = GetAdditionalBatchDetailsCodes();
            foreach (var batch in Batches.Where(p => !(String.IsNullOrEmpty(p.U_Batch))))
            {
                // Batches without a matching additional batch details record get an empty code and
                // are skipped.
                string batchCode = batchCodes.ContainsKey(batch.U_Batch) ? batchCodes[batch.U_Batch] : "";
                if (!string.IsNullOrEmpty(batchCode))
                {
                    IAdditionalBatchDetails batchCard = UdoFactoryClass.CreateDocument(Token, ObjectTypes.AdditionalBatchDetails);
                    batchCard.GetByKey(batchCode);

                    // QC status and the pass/fail date are copied only when the pool number is
                    // exactly zero. A negative pool number passes the earlier check but skips this
                    // block.
                    if (U_QcPoolNo == 0)
                    {
                        // Any test status other than Passed or Failed, including unlisted values,
                        // maps to To Be Determined.
                        switch (U_TestStatus)
                        {
                            case QCTestStatus.Passed:
                                batchCard.U_QCStatus = QCStatus.Passed;
                                break;
                            case QCTestStatus.ToBeDeterminate:
                                batchCard.U_QCStatus = QCStatus.ToBeDetermined;
                                break;
                            case QCTestStatus.Failed:
                                batchCard.U_QCStatus = QCStatus.Failed;
                                break;
                            default:
                                batchCard.U_QCStatus = QCStatus.ToBeDetermined;
                                break;
                        }

                        batchCard.U_QCSDate = U_PassFailDate;
                    }

                    if (releaseBatches)
                    {
                        batchCard.U_Status = BatchStatus.Released;
                    }

                    // When both flags are true, the block assignment comes second and wins, so the
                    // batch ends up Not Accessible rather than Released.
                    if (blockBatches)
                    {
                        batchCard.U_Status = BatchStatus.NotAccesible;
                    }

                    // A non-zero result from Update counts as failure and throws. Batches already
                    // updated earlier in the loop keep their changes.
                    if (batchCard.Update() != 0)
                    {
                        throw new Exception("Failed to update additional batch details " + batchCode);
                    }
                }
            }
        }

        private void UpdateStatusOnSerialNumberDetails()
        {
            SerialNumberGenerator.SynchronizeQCTestDataToSAP(this);
        }

        /// <summary>
        /// Resolves the pool's DocEntry from its pool number, loads the pool and asks it to
        /// recompute its test statuses. A GetByKey result of 0 is treated as a successful load.
        /// </summary>
        private void UpdateQCPoolTestStatus()
        {
            if (U_QcPoolNo > 0)
            {
                try
                {
                    int qcPoolDocEntry = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OQCP",
                        "DocEntry", "U_QcTestPoolNo", U_QcPoolNo);
                    if (qcPoolDocEntry > 0)
                    {
                        IQualityControlTestPool QCPool =
                            UdoFactoryClass.CreateDocument(Token, ObjectTypes.QualityControlTestPool);

                        if (QCPool.GetByKey(qcPoolDocEntry.ToString()) == 0)
                        {
                            if (QCPool.SetQCPoolTestsStatus())
                            {
                                // The open pool form is refreshed only under a UI connection, so
                                // non-UI callers skip the UI call.
                                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                                    FormOpener.FindFormAndRefresh("CT_PF_QCPool", "@CT_PF_OQCP", "DocEntry", qcPoolDocEntry.ToString(), ObjectTypes.QualityControlTestPool);
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    // Errors are registered and not rethrown, so a pool update failure does not
                    // stop the caller.
                    ExceptionHandler.RegisterError(error.Message, true, error);
                }
            }
        }

        /// <summary>
        /// Copies tested values for each item property with a code onto the matching property line
        /// of each batch's additional batch details record.
        /// </summary>
        private void UpdateBatchProperties()
        {
            Dictionary<string, string> batchCodes = GetAdditionalBatchDetailsCodes();
            foreach (var batch in Batches.Where(p => !(String.IsNullOrEmpty(p.U_Batch))))
            {
                string batchCode = batchCodes.ContainsKey(batch.U_Batch) ? batchCodes[batch.U_Batch] : "";
                if (!string.IsNullOrEmpty(batchCode))
                {
                    var batchCard = UdoFactoryClass.CreateDocument(Token, ObjectTypes.AdditionalBatchDetails) as IAdditionalBatchDetails;
                    batchCard.GetByKey(batchCode);

                    foreach (var itemProperty in ItemProperties.Where(p => !(String.IsNullOrEmpty(p.U_PrpCode))))
                    {
                        // Properties are matched by property code, and only the first match is
                        // updated.
                        var additionalProperty = batchCard.Properties.Where(b => b.U_PrpCode == itemProperty.U_PrpCode).FirstOrDefault();
                        if (additionalProperty != null)
                        {
                            additionalProperty.U_ActualValue = itemProperty.U_TestedValue;
                            additionalProperty.U_WordCode = itemProperty.U_RefCode;
                            additionalProperty.U_ActualWordValue = itemProperty.U_TestedRefCode;
                        }
                        else
                        {
                            // Moves to the last property line. If that line already has a code, a
                            // new line is added first. Otherwise the empty line is reused. The Add
                            // after filling leaves a fresh line for the next new property.
                            batchCard.Properties.SetCurrentLine(batchCard.Properties.Count - 1);
                            if (!string.IsNullOrEmpty(batchCard.Properties.U_PrpCode))
                            {
                                batchCard.Properties.Add();
                            }

                            batchCard.Properties.U_PrpCode = itemProperty.U_PrpCode;
                            batchCard.Properties.U_Expression = itemProperty.U_Expression;
                            batchCard.Properties.U_RangeValueFrom = itemProperty.U_RangeValueFrom;
                            batchCard.Properties.U_RangeValueTo = itemProperty.U_RangeValueTo;
                            batchCard.Properties.U_WordCode = itemProperty.U_RefCode;
                            batchCard.Properties.U_ActualWordValue = itemProperty.U_TestedRefCode;
                            batchCard.Properties.U_ActualValue = itemProperty.U_TestedValue;
                            batchCard.Properties.Add();
                        }
                    }

                    // Each batch record is saved once, after all of its properties have been
                    // processed.
                    batchCard.Update();
                }
            }
        }

        /// <summary>
        /// Finds the protocol's Code by its protocol number, works out the last execution date from
        /// the document status, then moves the frequency dates forward by the protocol's time
        /// between tests.
        /// </summary>
        private void UpdateTestProtocolDates(QCDocumentStatus documentStatus, QCTestStatus testStatus)
        {
            string testProtocolDocEntry = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OTCL", "Code", "U_TestPrclCode", U_TestProtocolNo);
            if (!string.IsNullOrEmpty(testProtocolDocEntry))
            {
                ITestProtocol testProtocol = UdoFactoryClass.CreateDocument(Token, ObjectTypes.TestProtocol);
                testProtocol.GetByKey(testProtocolDocEntry);

                // U_Created is the fallback, so a Cancelled document or an unlisted status still
                // uses the creation date.
                DateTime lastExecutionDate = U_Created;
                switch (documentStatus)
                {
                    case QCDocumentStatus.Created:
                        lastExecutionDate = U_Created;
                        break;
                    case QCDocumentStatus.Cancelled:
                        break;
                    case QCDocumentStatus.Started:
                        lastExecutionDate = U_Start;
                        break;
                    case QCDocumentStatus.Closed:
                        // A Closed test that Passed or Failed uses the pass/fail date. A closed
                        // test with any other outcome uses the close date.
                        if (testStatus == QCTestStatus.Passed || testStatus == QCTestStatus.Failed)
                        {
                            lastExecutionDate = U_PassFailDate;
                        }
                        else
                        {
                            lastExecutionDate = U_Closed;
                        }
                        break;
                }
                string timeBetweenTests = testProtocol.U_FrqTimeBtwnTests;
                // DateTime.MinValue and DateTime.MaxValue are treated as unset and leave the
                // protocol unchanged. An empty time between tests does the same.
                if (!String.IsNullOrEmpty(timeBetweenTests) && lastExecutionDate != DateTime.MinValue && lastExecutionDate != DateTime.MaxValue)
                {
                    // Days are added before hours. For example, a last date of Monday 10:00 with 2
                    // days and 6 hours extracted gives Wednesday 16:00.
                    DateTime nextExecutionDate = lastExecutionDate.AddDays(QualityControlTools.ExtractDaysFromTimeBetweenTests(timeBetweenTests));
                    nextExecutionDate = nextExecutionDate.AddHours(QualityControlTools.ExtractHoursFromTimeBetweenTests(timeBetweenTests));
                    testProtocol.U_FrqLastTestDate = lastExecutionDate;
                    testProtocol.U_FrqNextTestDate = nextExecutionDate;
                    testProtocol.Update();
                }
            }
        }

        /// <summary>
        /// Maps a two-letter condition code to ConditionType. Any unrecognised code, including
        /// null, falls to Between, the same result as "BT".
        /// </summary>
        public static ConditionType GetConditionType(string typeAbbrev)
        {
            switch (typeAbbrev)
            {
                case "EQ":
                    return ConditionType.Equal;
                case "NE":
                    return ConditionType.NotEqual;
                case "GT":
                    return ConditionType.GratherThan;
                case "GE":
                    return ConditionType.GratherThanOrEqual;
                case "LT":
                    return ConditionType.LessThan;
                case "LE":
                    return ConditionType.LessThanOrEqual;
                case "BT":
                    return ConditionType.Between;
                default:
                    return ConditionType.Between;
            }
        }
    }
}
