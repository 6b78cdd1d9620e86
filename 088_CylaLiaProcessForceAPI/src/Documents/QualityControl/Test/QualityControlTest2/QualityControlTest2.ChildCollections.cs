using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.QualityControl;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {
        #region BeforeUpdate

        /// <summary>
        /// The order matters: if either validation throws, the update stops before SetCollections
        /// changes any line and before the status flags are set.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                ValidateWithException();
                ValidateResourcesWarehouses();
                SetCollections();

                // The stored status is read before the comparison because U_Status already holds
                // the edited, unsaved value.
                var currentStatus = GetDocStatusFromDatabase();

                // True only when the status changes into Closed. For example, stored Started and
                // edited Closed gives true, while stored Closed and edited Closed gives false.
                _changeStatusToClose = currentStatus != QCDocumentStatusConverter.Convert(U_Status) &&
                                       U_Status == QCDocumentStatus.Closed;

                // True only when the test status differs from the stored one and the new value is
                // Passed or Failed. A change to any other test status leaves the flag false.
                _testStatusChanged = GetTestStatusFromDatabase() != QCTestStatusConverter.Convert(U_TestStatus) &&
                                     (U_TestStatus == QCTestStatus.Passed || U_TestStatus == QCTestStatus.Failed);

                // Set when either of the two transitions above happens.
                _statusChanged = _testStatusChanged || _changeStatusToClose;

                return base.BeforeUpdate();
            }
            catch
            {
                // A bare rethrow keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        #endregion

        #region Lines Remove metods

        /// <summary>
        /// Walks from the last row to the first so that DelRowAtPos does not shift rows that have
        /// not been visited yet. For example, with rows 0 to 2, deleting 2 and then 1 leaves row 0
        /// at its index. Rows with an empty U_Batch are kept.
        /// </summary>
        private void RemoveBatches()
        {
            try
            {
                for (int pos = Batches.Count - 1; pos >= 0; pos--)
                {
                    Batches.SetCurrentLine(pos);
                    if (!string.IsNullOrEmpty(Batches.U_Batch)) Batches.DelRowAtPos(pos);
                }
            }
            finally
            {
                Batches.SetCurrentLine(0);
            }
        }

        /// <summary>
        /// Same backward walk, but a row counts as filled when U_SysNumber is non-zero rather than
        /// when a string is set.
        /// </summary>
        private void RemoveSerialNumbers()
        {
            try
            {
                for (int pos = SerialNumbers.Count - 1; pos >= 0; pos--)
                {
                    SerialNumbers.SetCurrentLine(pos);
                    if (SerialNumbers.U_SysNumber != 0) SerialNumbers.DelRowAtPos(pos);
                }
            }
            finally
            {
                SerialNumbers.SetCurrentLine(0);
            }
        }

        /// <summary>
        /// Deletes test result rows that have a U_PrpCode. Rows without one stay.
        /// </summary>
        private void RemoveTestResults()
        {
            try
            {
                for (int pos = TestResults.Count - 1; pos >= 0; pos--)
                {
                    TestResults.SetCurrentLine(pos);
                    if (!string.IsNullOrEmpty(TestResults.U_PrpCode)) TestResults.DelRowAtPos(pos);
                }
            }
            finally
            {
                TestResults.SetCurrentLine(0);
            }
        }

        /// <summary>
        /// Deletes item property rows that have a U_PrpCode, using the same backward walk as the
        /// other Remove methods.
        /// </summary>
        private void RemoveItemProperties()
        {
            try
            {
                for (int pos = ItemProperties.Count - 1; pos >= 0; pos--)
                {
                    ItemProperties.SetCurrentLine(pos);
                    if (!string.IsNullOrEmpty(ItemProperties.U_PrpCode)) ItemProperties.DelRowAtPos(pos);
                }
            }
            finally
            {
                ItemProperties.SetCurrentLine(0);
            }
        }

        /// <summary>
        /// Deletes resource rows that have a U_RscCode.
        /// </summary>
        private void RemoveResources()
        {
            try
            {
                for (int pos = Resources.Count - 1; pos >= 0; pos--)
                {
                    Resources.SetCurrentLine(pos);
                    if (!string.IsNullOrEmpty(Resources.U_RscCode)) Resources.DelRowAtPos(pos);
                }
            }
            finally
            {
                Resources.SetCurrentLine(0);
            }
        }

        /// <summary>
        /// Deletes item rows that have a U_ItemCode.
        /// </summary>
        private void RemoveItems()
        {
            try
            {
                for (int pos = Items.Count - 1; pos >= 0; pos--)
                {
                    Items.SetCurrentLine(pos);
                    if (!string.IsNullOrEmpty(Items.U_ItemCode)) Items.DelRowAtPos(pos);
                }
            }
            finally
            {
                Items.SetCurrentLine(0);
            }
        }

        /// <summary>
        /// Deletes attachment rows that have a U_Path.
        /// </summary>
        private void RemoveAttachments()
        {
            try
            {
                for (int pos = Attachments.Count - 1; pos >= 0; pos--)
                {
                    Attachments.SetCurrentLine(pos);
                    if (!string.IsNullOrEmpty(Attachments.U_Path)) Attachments.DelRowAtPos(pos);
                }
            }
            finally
            {
                Attachments.SetCurrentLine(0);
            }
        }

        #endregion

        #region Set collections

        /// <summary>
        /// Copies the header's U_QcTestNo into every filled defect, batch and serial number line. A
        /// forward walk works here because no rows are removed. The cursor is not reset, so it is
        /// left on the last line visited.
        /// </summary>
        private void SetCollections()
        {
            for (int pos = 0; pos < Defects.Count; pos++)
            {
                Defects.SetCurrentLine(pos);
                // Lines without a defect code keep whatever U_QcTestNo they had.
                if (!string.IsNullOrEmpty(Defects.U_DefCode)) Defects.U_QcTestNo = U_QcTestNo;
            }

            for (int pos = 0; pos < Batches.Count; pos++)
            {
                Batches.SetCurrentLine(pos);
                if (!string.IsNullOrEmpty(Batches.U_Batch)) Batches.U_QcTestNo = U_QcTestNo;
            }

            for (int pos = 0; pos < SerialNumbers.Count; pos++)
            {
                SerialNumbers.SetCurrentLine(pos);
                // A zero system number marks an empty serial line, which the copy skips.
                if (SerialNumbers.U_SysNumber != 0) SerialNumbers.U_QcTestNo = U_QcTestNo;
            }
        }

        #endregion

        #region Validate Status Dates

        /// <summary>
        /// Returns false when the date for the current status is unset (DateTime.MinValue) or when
        /// the status dates are out of order. Statuses not listed here skip the first check.
        /// </summary>
        private bool ValidateStatusDates()
        {
            //Validate status dates
            if (U_Status == QCDocumentStatus.Created)
            {
                if (U_Created == DateTime.MinValue)
                    return false;
            }
            else if (U_Status == QCDocumentStatus.Started)
            {
                if (U_Start == DateTime.MinValue)
                    return false;
            }
            else if (U_Status == QCDocumentStatus.OnHold)
            {
                if (U_OnHold == DateTime.MinValue)
                    return false;
            }
            else if (U_Status == QCDocumentStatus.WaitingNCMR)
            {
                if (U_WaitingNcmr == DateTime.MinValue)
                    return false;
            }
            else if (U_Status == QCDocumentStatus.Closed)
            {
                if (U_Closed == DateTime.MinValue)
                    return false;
            }

            // Because && binds tighter than ||, each line compares one pair of neighbouring dates,
            // and only when the later date is set. For example, Created on the 10th and Start on
            // the 5th fails. If Start is unset, Created is never compared with OnHold.
            if (U_Created > U_Start && U_Start != DateTime.MinValue ||
                U_Start > U_OnHold && U_OnHold != DateTime.MinValue ||
                U_OnHold > U_WaitingNcmr && U_WaitingNcmr != DateTime.MinValue ||
                U_WaitingNcmr > U_Closed && U_Closed != DateTime.MinValue)
                return false;
            return true;
        }

        #endregion

        #region Get Collections

        private List<TestResultData> GetTestResults()
        {
            try
            {
                // The query is keyed by Token and U_TestProtocolNo. The using block disposes the
                // recordset on every exit, including the early return.
                using (CTRecordset RS = new QualityControlBaseQueries().GetTestProtocolTestResults(Token, U_TestProtocolNo))
                {
                    int count = RS.RecordCount;
                    if (count == 0) return new List<TestResultData>();
                    List<TestResultData> data = new List<TestResultData>();
                    for (int i = 0; i < count; i++)
                    {
                        // Builds one TestResultData from the current row. The argument order must
                        // match the constructor's parameter order.
                        data.Add(new TestResultData(
                            RS.Fields.Item("U_Sequence").Value,
                            RS.Fields.Item("U_PrpCode").Value,
                            RS.Fields.Item("U_PrpName").Value,
                            RS.Fields.Item("U_PrpTableCode").Value,
                            RS.Fields.Item("U_ValidFromDate").Value,
                            RS.Fields.Item("U_ValidToDate").Value,
                            RS.Fields.Item("U_Expression").Value,
                            RS.Fields.Item("U_RangeValueFrom").Value,
                            RS.Fields.Item("U_RangeValueTo").Value,
                            RS.Fields.Item("U_UnitOfMeasure").Value,
                            RS.Fields.Item("U_RefCode").Value,
                            RS.Fields.Item("U_RefName").Value,
                            RS.Fields.Item("U_RefTableCode").Value,
                            RS.Fields.Item("U_Remarks").Value,
                            RS.Fields.Item("U_LineNum").Value
                        ));
                        // Without this step the same first row would be added count times.
                        RS.MoveNext();
                    }

                    return data;
                }
            }
            catch (Exception ex)
            {
                // The error is registered and an empty list is returned, so a caller gets the same
                // result for a failed query as for a protocol with no results.
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                return new List<TestResultData>();
            }
        }

        /// <summary>
        /// Has the same shape as GetTestResults but uses the item properties query.
        /// </summary>
        private List<TestResultData> GetItemProperties()
        {
            try
            {
                using (CTRecordset RS = new QualityControlBaseQueries().GetTestProtocolItemProperties(Token, U_TestProtocolNo))
                {
                    int count = RS.RecordCount;
                    if (count == 0) return new List<TestResultData>();
                    List<TestResultData> data = new List<TestResultData>();
                    for (int i = 0; i < count; i++)
                    {
                        data.Add(new TestResultData(
                            RS.Fields.Item("U_Sequence").Value,
                            RS.Fields.Item("U_PrpCode").Value,
                            RS.Fields.Item("U_PrpName").Value,
                            RS.Fields.Item("U_PrpTableCode").Value,
                            RS.Fields.Item("U_ValidFromDate").Value,
                            RS.Fields.Item("U_ValidToDate").Value,
                            RS.Fields.Item("U_Expression").Value,
                            RS.Fields.Item("U_RangeValueFrom").Value,
                            RS.Fields.Item("U_RangeValueTo").Value,
                            "",
                            RS.Fields.Item("U_RefCode").Value,
                            RS.Fields.Item("U_RefName").Value,
                            RS.Fields.Item("U_RefTableCode").Value,
                            RS.Fields.Item("U_Remarks").Value,
                            RS.Fields.Item("U_LineNum").Value
                        ));
                        RS.MoveNext();
                    }

                    return data;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                return new List<TestResultData>();
            }
        }

        /// <summary>
        /// Maps each protocol resource row to an ItemData, passing 0.0 as the sixth argument
        /// instead of a column value.
        /// </summary>
        private List<ItemData> GetResources()
        {
            try
            {
                using (CTRecordset RS = new QualityControlBaseQueries().GetTestProtocolResources(Token, U_TestProtocolNo))
                {
                    int count = RS.RecordCount;
                    if (count == 0) return new List<ItemData>();
                    List<ItemData> data = new List<ItemData>();
                    for (int i = 0; i < count; i++)
                    {
                        data.Add(new ItemData(
                            RS.Fields.Item("U_RscCode").Value,
                            RS.Fields.Item("U_RscName").Value,
                            RS.Fields.Item("U_RscUom").Value,
                            RS.Fields.Item("U_WhsCode").Value,
                            RS.Fields.Item("U_Quantity").Value,
                            0.0,
                            RS.Fields.Item("U_Remarks").Value
                        ));
                        RS.MoveNext();
                    }

                    return data;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                return new List<ItemData>();
            }
        }

        /// <summary>
        /// Has the same shape as GetResources but reads item code, name and unit columns, passing 0
        /// as the sixth argument.
        /// </summary>
        private List<ItemData> GetItems()
        {
            try
            {
                using (CTRecordset RS = new QualityControlBaseQueries().GetTestProtocolItems(Token, U_TestProtocolNo))
                {
                    int count = RS.RecordCount;
                    if (count == 0) return new List<ItemData>();
                    List<ItemData> data = new List<ItemData>();
                    for (int i = 0; i < count; i++)
                    {
                        data.Add(new ItemData(
                            RS.Fields.Item("U_ItemCode").Value,
                            RS.Fields.Item("U_ItemName").Value,
                            RS.Fields.Item("U_ItemUom").Value,
                            RS.Fields.Item("U_WhsCode").Value,
                            RS.Fields.Item("U_Quantity").Value,
                            0,
                            RS.Fields.Item("U_Remarks").Value
                        ));
                        RS.MoveNext();
                    }

                    return data;
                }
            }
            catch (Exception ex)
            {
                // As with the other loaders, a failure is registered and gives back an empty list.
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                return new List<ItemData>();
            }
        }

        #endregion
    }
}
