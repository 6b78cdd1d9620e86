/*
 * Handles add-time validation and after-update side effects for a quality control test. Before an
 * add, it takes the next test number, checks the linked test protocol's validity window against
 * the test's creation date, runs general validation, requires a warehouse on each resource row,
 * sets collections and then defers to the base. After a successful update, the flags
 * `_statusChanged`, `_testStatusChanged` and `_changeStatusToClose` choose which batch, serial,
 * pool, protocol and batch-property updates run. The first two flags are cleared whether or not
 * the update succeeded.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.Connection;
using StructureMap;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI;
namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {
        public override bool CanDelete()
        {
            // Deletability is decided by QualityControlTools from the token, the test object type
            // and this document's DocEntry.
            var retValue = QualityControlTools.GetDeletability(Token, ObjectTypes.QualityControlTest, DocEntry);
            return retValue;
        }

        protected override bool BeforeAdd()
        {
            U_QcTestNo = GetNextQcTestNo();
            ValdateTestProtocolDates();
            ValidateWithException();
            ValidateResourcesWarehouses();
            SetCollections();
            return base.BeforeAdd();
        }

        private void ValidateResourcesWarehouses()
        {
            // Rows without a resource code are skipped. The first coded row with an empty
            // warehouse code aborts the add.
            foreach (IQualityControlTestResources item in Resources.Where(p => !string.IsNullOrEmpty(p.U_RscCode)))
            {
                if (string.IsNullOrEmpty(item.U_WhsCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTest_ResourcesWarehouseMissing"), UDOCode);
                }
            }
        }

        private void ValdateTestProtocolDates()
        {
            QueryManager query = new QueryManager();
            query.SimpleTableName = QualityControlTools.TestProtocolTable;
            query.SetSimpleResultFields(
                new string[]
                {
                    QCTestProtocolConstants.Fields.ValidFrom,
                    QCTestProtocolConstants.Fields.ValidTo
                });
            query.SetSimpleWhereFields(
                    new string[]
                        {
                            QCTestProtocolConstants.Fields.TestProtocolCode
                        }
                );
            // A year of 1899 is treated as an unset date throughout this method, for both the
            // protocol ends and U_Created.
            DateTime validFromDate = DateTime.MinValue;
            DateTime ValidToDate = DateTime.MinValue;
            using (var res = query.ExecuteSimpleParameters(Token, U_TestProtocolNo))
            {
                validFromDate = res.Fields.Item(QCTestProtocolConstants.Fields.ValidFrom).Value;
                ValidToDate = res.Fields.Item(QCTestProtocolConstants.Fields.ValidTo).Value;

            }
            // A protocol with neither end set has no window, so any creation date passes.
            if (validFromDate.Year == 1899 && ValidToDate.Year == 1899)
                return;
            // A test with no creation date yet is checked against the company's current date.
            DateTime created = U_Created.Year == 1899 ? ConnectionHolder.GetCompanyDate(Token) : U_Created;
            // Only an end date is set, so the test fails if it was created after that end date.
            if (validFromDate.Year == 1899 && created > ValidToDate)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestInvalidTestProtocolDate"), UDOCode);
            }
            // Only a start date is set, so the test fails if it was created before that start
            // date.
            if (validFromDate > created && ValidToDate.Year == 1899)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestInvalidTestProtocolDate"), UDOCode);
            }
            // Both ends are set here, and the test must lie within them. The inner check is needed
            // because an unset end at year 1899 always compares earlier than any real creation
            // date and would otherwise throw.
            if (validFromDate > created || ValidToDate < created)
            {
                if (validFromDate.Year != 1899 && ValidToDate.Year != 1899)
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestInvalidTestProtocolDate"), UDOCode);
            }
        }

        public string GetTestStatusFromDatabase()
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, QualityControlTest2Constants.TableName, QualityControlTest2Constants.Fields.TestStatus, QualityControlTest2Constants.Fields.DocEntry, DocEntry);
        }

        public string GetDocStatusFromDatabase()
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, QualityControlTest2Constants.TableName, QualityControlTest2Constants.Fields.Status, QualityControlTest2Constants.Fields.DocEntry, DocEntry);
        }

        private bool CanAutoReleaseBatches()
        {
            // Automatic release needs the setting on, no QC pool (number 0 or less), a closed
            // document and a passed test.
            if (!ReleaseBatchesOnQCTestPass)
                return false;
            if (U_QcPoolNo > 0)
                return false;
            return U_Status == QCDocumentStatus.Closed && U_TestStatus == QCTestStatus.Passed;
        }
        private bool CanAutoBlockBatches()
        {
            // Mirrors automatic release, but requires a failed test instead of a passed one.
            if (!BlockBatchesOnQCTestFail)
                return false;
            if (U_QcPoolNo > 0)
                return false;
            return U_Status == QCDocumentStatus.Closed && U_TestStatus == QCTestStatus.Failed;
        }

        [Log]
        public override void AfterUpdate(bool sucess)
        {
            if (sucess)
            {
                {
                    if (_statusChanged)
                    {
                        // A status change is pushed to batch and serial details. The pool test
                        // status is updated only when the change closes the test.
                        UpdateStatusOnBatchDetails();
                        UpdateStatusOnSerialNumberDetails();
                        if (_changeStatusToClose)
                        {
                            UpdateQCPoolTestStatus();
                        }

                    }
                    if (_testStatusChanged)
                    {

                        // Protocol dates are refreshed from the current document and test
                        // statuses.
                        UpdateTestProtocolDates(U_Status, U_TestStatus);

                    }
                    // Results are copied to batch properties only when the test is closing, it has
                    // at least one batch, and the configuration flag equals Yes, ignoring case.
                    if (_changeStatusToClose && Batches.Count > 0)
                    {
                        string param = QueryManager.ExecuteSimpleQuery<string>(Token, ConfigurationConstants.TableName, ConfigurationConstants.Fields.CopyQCRsltToBatch);
                        if (param.Equals(KeyHolder.Yes.ToString(), StringComparison.CurrentCultureIgnoreCase))
                        {
                            UpdateBatchProperties();
                        }
                    }

                }

            }
            // Cleared even after a failed update, so the next update only reacts to its own
            // changes.
            _statusChanged = false;
            _testStatusChanged = false;
        }
    }
}
