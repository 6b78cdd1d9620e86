/*
 * Rebuilds a quality control test from its selected test protocol and validates it before saving.
 * OnTestProtocolNoChanged runs in fixed sections: test results, item properties, resources, items,
 * attachments, then header fields. Each section clears its child collection, reloads rows and
 * writes them line by line. Each section has its own try/catch, so a failure is registered through
 * ExceptionHandler and the later sections still run. ValidateWithException checks the protocol
 * number, status dates, created date and batches in that order, and throws a UDOException at the
 * first failure. GetItemNameAndUoM supplies the item name and unit of measure for the header
 * section.
 */
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents._Other_;
using CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.QualityControl;
using SAPbouiCOM;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
     ///<summary>
     ///UDO                                    QualityControlTest2
     ///</summary>
    internal partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {
        /// <summary>
        /// Rebuilds the test's content whenever the protocol number changes. Only the test results
        /// and item properties sections set ChangedFromUdo while they write.
        /// </summary>
        private void OnTestProtocolNoChanged(object sender, EventArgs e)
        {
            // Raised before any child line is touched and reset in the finally block, so it is
            // cleared even when a step throws.
            ChangedFromUdo = true;
            try
            {
                // Existing result lines are removed before new ones are read, so rows from the
                // previous protocol do not remain beside the new ones.
                RemoveTestResults();
                var testProtocolResultsList = GetTestResults();

                ITestProtocol testProtocol = UdoFactoryClass.CreateDocument(Token, ObjectTypes.TestProtocol);
                var testProtocolNo = "";
                // Uses the header field when it has a value; otherwise it falls back to the active
                // form's edit text with UID TstPrNTbx. When both are empty, testProtocolNo stays
                // an empty string.
                if (string.IsNullOrEmpty(U_TestProtocolNo))
                {
                    var testProtocolNoTextBox = ConnectionHolder.Application.Forms.ActiveForm.Items.Item("TstPrNTbx");
                    EditText editTextItem = testProtocolNoTextBox.Specific;
                    if (!string.IsNullOrEmpty(editTextItem.Value))
                        testProtocolNo = editTextItem.Value;
                }
                else
                    testProtocolNo = U_TestProtocolNo;

                // Looks up the Code in @CT_PF_OTCL whose U_TestPrclCode matches the number, then
                // loads that protocol. The loaded protocol is used only as the source of business
                // partner relations in the loop below.
                testProtocol.GetByKey(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OTCL", "Code",
                    "U_TestPrclCode", testProtocolNo));

                if (testProtocolResultsList.Count > 0)
                {
                    // Each pass selects the last line, writes every field to it, then calls Add,
                    // so one result row is written per entry in the list.
                    foreach (TestResultData testResult in testProtocolResultsList)
                    {
                        /* FIELD MAPPING */
                        this.TestResults.SetCurrentLine(this.TestResults.Count - 1);
                        this.TestResults.U_Sequence = testResult.Sequence;
                        this.TestResults.U_PrpCode = testResult.PropertyCode;
                        this.TestResults.DS_PrpName = testResult.PropertyName;
                        // The expression, range and reference fields that follow are written
                        // through the field dictionary with SetValueWithoutValidation instead of
                        // the typed properties.
                        this.TestResults.DS_PrpTableCode = testResult.PropertyTableCode;
                        ((TestResults as ChildBeans).FieldDictionary["U_Expression"])
                            .SetValueWithoutValidation(testResult.Expression);
                        ((TestResults as ChildBeans).FieldDictionary["U_RangeValueFrom"])
                            .SetValueWithoutValidation(testResult.ValueFrom);
                        ((TestResults as ChildBeans).FieldDictionary["U_RangeValueTo"])
                            .SetValueWithoutValidation(testResult.ValueTo);
                        ((TestResults as ChildBeans).FieldDictionary["U_RefCode"])
                            .SetValueWithoutValidation(testResult.ReferenceCode);
                        this.TestResults.U_UnitOfMeasure = testResult.UnitOfMeasure;
                        this.TestResults.DS_RefName = testResult.ReferenceName;
                        this.TestResults.DS_RefTableCode = testResult.ReferenceTableCode;
                        this.TestResults.U_Remarks = testResult.Remarks;
                        // Every newly written row starts with the pass/fail value converted from
                        // DefaultPropertyTestStatus, not a value taken from the protocol.
                        this.TestResults.U_PassFail = QCPassFailConverter.Convert(DefaultPropertyTestStatus);

                        // Copies only the protocol relations whose U_BaseLineNum equals the source
                        // row's LineNum, attaching them to the current row's U_LineNum. This must
                        // run before Add, while the current line is still the row just filled.
                        BusinessPartnerRelationsHelper.CopyRelations(
                            testProtocol.PropertiesBusinessPartnerRelations.Where<IBusinessPartnerRelationsThridLevel>(item =>
                                item.U_BaseLineNum == testResult.LineNum),
                            TestResultBusinessPartnerRelations,
                            this.TestResults.U_LineNum);

                        this.TestResults.Add();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is registered and the method carries on with the item properties
                // section.
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }
            finally
            {
                ChangedFromUdo = false;

            }

            // Repeats the same clear, reload and map procedure for item properties, with its own
            // flag handling and protocol lookup.
            ChangedFromUdo = true;
            try
            {
                RemoveItemProperties();
                var testProtocolPropertiesList = GetItemProperties();

                ITestProtocol testProtocol = UdoFactoryClass.CreateDocument(Token, ObjectTypes.TestProtocol);
                var testProtocolNo = "";
                if (string.IsNullOrEmpty(U_TestProtocolNo))
                {
                    var testProtocolNoTextBox = ConnectionHolder.Application.Forms.ActiveForm.Items.Item("TstPrNTbx");
                    EditText editTextItem = testProtocolNoTextBox.Specific;
                    if (!string.IsNullOrEmpty(editTextItem.Value))
                        testProtocolNo = editTextItem.Value;
                }
                else
                    testProtocolNo = U_TestProtocolNo;

                testProtocol.GetByKey(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OTCL", "Code",
                    "U_TestPrclCode", testProtocolNo));

                if (testProtocolPropertiesList.Count > 0)
                {
                    foreach (TestResultData prop in testProtocolPropertiesList)
                    {
                        /* FIELD MAPPING */
                        this.ItemProperties.SetCurrentLine(this.ItemProperties.Count - 1);
                        this.ItemProperties.U_Sequence = prop.Sequence;
                        this.ItemProperties.U_PrpCode = prop.PropertyCode;
                        this.ItemProperties.DS_PropertyName = prop.PropertyName;
                        this.ItemProperties.DS_PropertyTableCode = prop.PropertyTableCode;
                        ((ItemProperties as ChildBeans).FieldDictionary["U_Expression"]).SetValueWithoutValidation(
                            prop.Expression);
                        ((ItemProperties as ChildBeans).FieldDictionary["U_RangeValueFrom"])
                            .SetValueWithoutValidation(prop.ValueFrom);
                        ((ItemProperties as ChildBeans).FieldDictionary["U_RangeValueTo"])
                            .SetValueWithoutValidation(prop.ValueTo);
                        ((ItemProperties as ChildBeans).FieldDictionary["U_RefCode"]).SetValueWithoutValidation(
                            prop.ReferenceCode);
                        // A date whose year is 1899 is stored as default(DateTime); any other date
                        // is copied unchanged. The same rule applies to U_ValidToDate below.
                        this.ItemProperties.U_ValidFromDate =
                            prop.ValidFrom.Year != 1899
                                ? prop.ValidFrom
                                : default(DateTime);
                        this.ItemProperties.U_ValidToDate =
                            prop.ValidTo.Year != 1899 ? prop.ValidTo : default(DateTime);
                        this.ItemProperties.DS_ReferenceName = prop.ReferenceName;
                        this.ItemProperties.DS_ReferenceTableCode = prop.ReferenceTableCode;
                        this.ItemProperties.U_Remarks = prop.Remarks;
                        this.ItemProperties.U_PassFail = QCPassFailConverter.Convert(DefaultPropertyTestStatus);

                        // Matches relations from the protocol's item property relations by source
                        // LineNum and links them to the current item property line.
                        BusinessPartnerRelationsHelper.CopyRelations(
                            testProtocol.ItemPropertiesBusinessPartnerRelations.Where<IBusinessPartnerRelationsThridLevel>(item =>
                                item.U_BaseLineNum == prop.LineNum),
                            ItemPropertyBusinessPartnerRelations,
                            this.ItemProperties.U_LineNum);

                        this.ItemProperties.Add();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }
            finally
            {
                ChangedFromUdo = false;
            }

            #region Resources

            // Unlike the two sections above, this one and the later sections do not set
            // ChangedFromUdo.
            try
            {
                RemoveResources();
                var resourcesList = GetResources();

                if (resourcesList.Count > 0)
                {
                    // Each ItemData maps item code, name, UoM, warehouse, planned and actual
                    // quantity, and remarks onto one resource line.
                    foreach (ItemData resource in resourcesList)
                    {
                        /* FIELD MAPPING */
                        this.Resources.SetCurrentLine(this.Resources.Count - 1);
                        this.Resources.U_RscCode = resource.ItemCode;
                        this.Resources.DS_RscName = resource.ItemName;
                        this.Resources.DS_RscUoM = resource.ItemUoM;
                        this.Resources.U_WhsCode = resource.WarehouseCode;
                        this.Resources.U_PlannedQty = resource.PlannedQuantity;
                        this.Resources.U_ActualQty = resource.ActualQuantity;
                        this.Resources.U_Remarks = resource.Remarks;
                        this.Resources.Add();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }

            #endregion

            #region Items

            try
            {
                // Items are cleared and refilled with the same field mapping as resources, but
                // into the Items collection.
                RemoveItems();
                var itemsList = GetItems();

                if (itemsList.Count > 0)
                {
                    foreach (ItemData item in itemsList)
                    {
                        /* FIELD MAPPING */
                        Items.SetCurrentLine(Items.Count - 1);
                        Items.U_ItemCode = item.ItemCode;
                        Items.DS_ItemName = item.ItemName;
                        Items.DS_ItemUoM = item.ItemUoM;
                        Items.U_WhsCode = item.WarehouseCode;
                        Items.U_PlannedQty = item.PlannedQuantity;
                        Items.U_ActualQty = item.ActualQuantity;
                        Items.U_Remarks = item.Remarks;
                        Items.Add();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }

            #endregion

            #region Attachments

            try
            {
                // Only path, file name and date are copied for each attachment.
                RemoveAttachments();
                var attachmentsList = GetAttachments();

                if (attachmentsList.Count > 0)
                {
                    foreach (Attachment attachment in attachmentsList)
                    {
                        /* FIELD MAPPING */
                        this.Attachments.SetCurrentLine(this.Attachments.Count - 1);
                        this.Attachments.U_Path = attachment.Path;
                        this.Attachments.U_FileName = attachment.FileName;
                        this.Attachments.U_AttDate = attachment.Date;
                        this.Attachments.Add();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }

            #endregion

            #region Header Table

            try
            {
                // Reads the protocol data by U_TestProtocolNo directly. It does not use the form
                // text box fallback from the first two sections.
                var testProtocol = QualityControlTools.GetTestProtocolData(Token, U_TestProtocolNo);
                // The item master is queried only when the protocol has an item code. Otherwise
                // the name and UoM become empty strings.
                var itemData = !string.IsNullOrEmpty(testProtocol.ItemCode)
                    ? GetItemNameAndUoM(testProtocol.ItemCode)
                    : new ItemData("", "", "", 0, "");
                DS_TestProtocolTableCode = testProtocol.TableCode;
                U_Description = testProtocol.Description;
                U_ItemCode = testProtocol.ItemCode;
                U_ItemName = itemData.ItemName;
                U_ItemUoM = itemData.ItemUoM;
                U_RevCode = testProtocol.RevisionCode;
                U_WhsCode = testProtocol.WarehouseCode;
                U_BinCode = testProtocol.BinCode;
                U_SampleSize = testProtocol.FrequencyQuantity;
                U_RefersTo = testProtocol.RefersTo;
                // Boolean protocol settings are converted to YesNoType: true becomes Yes and false
                // becomes No.
                U_AutoCreate = testProtocol.AutoCreate ? YesNoType.Yes : YesNoType.No;
                U_LinkSNsBatchesAuto = testProtocol.LinkSNsBatchesAuto ? YesNoType.Yes : YesNoType.No;
                U_ParamsFromQPlan = testProtocol.ParamsFromQPlan ? YesNoType.Yes : YesNoType.No;
                U_CreateQCTestPool = testProtocol.CreateQCTestPool ? YesNoType.Yes : YesNoType.No;
                U_AcReObligatory = testProtocol.AcReObligatory ? YesNoType.Yes : YesNoType.No;
                U_NumberOfSamples = testProtocol.NumberOfSamples;
                U_AcceptanceNumber = testProtocol.AcceptanceNumber;
                U_RejectionNumber = testProtocol.RejectionNumber;
                U_UoM = testProtocol.FrequencyUoM;
                U_BpCode = testProtocol.BpCode;
                U_Instructions = testProtocol.Instructions;
                // The usage count for this DocEntry is stored as text in DS_UsedCount.
                DS_UsedCount = new QualityControlBaseQueries().GetQualityControlTestUsedCount(Token, this.DocEntry).ToString();
                if (this.U_Status == QCDocumentStatus.Created)
                {
                    // Only a test in Created status gets a default date. The company date replaces
                    // a created date that is MinValue, MaxValue or has a date part of 1899-12-30.
                    if (U_Created == DateTime.MinValue || U_Created == DateTime.MaxValue || U_Created.Date == new DateTime(1899, 12, 30))
                        U_Created = ConnectionHolder.GetCompanyDate(Token);
                }
                // The first true flag decides the type. If both the goods receipt and invoice
                // flags are true, "PG" wins. When no flag is set, U_TransType keeps its previous
                // value.
                if (testProtocol.PurchaseGoodsReceiptPo)
                    U_TransType = "PG";
                else if (testProtocol.PurchaseInvoiceAp)
                    U_TransType = "PI";
                else if (testProtocol.ProductionManufacturingOrder)
                {
                    // A manufacturing order without an operation gives "MN". With an operation it
                    // gives "MO", and the operation code is copied to U_MnfOprCode.
                    if (string.IsNullOrEmpty(testProtocol.ProductionManufacturingOrderOperation))
                    {
                        U_TransType = "MN";
                    }
                    else
                    {
                        U_TransType = "MO";
                        U_MnfOprCode = testProtocol.ProductionManufacturingOrderOperation;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }

            #endregion
        }

        #region private methods

        #region Validate

        /// <summary>
        /// Runs the checks in order and stops at the first failure. Each failure throws a
        /// UDOException with a translated message and the source "CT_PF_QCTest".
        /// </summary>
        private void ValidateWithException()
        {
            if (string.IsNullOrEmpty(U_TestProtocolNo))
                throw new UDOException(
                    Translation.GetTranslatedMessage("CT_PF_QualityControlTestUDO_InvalidTestProtocolNo"),
                        "CT_PF_QCTest");

            if (!ValidateStatusDates())
                throw new UDOException(
                    Translation.GetTranslatedMessage("CT_PF_QualityControlTestUDO_InvalidStatusDates"),
                        "CT_PF_QCTest");

            // Only DateTime.MinValue counts as an empty created date here. MaxValue and the 1899
            // date are not rejected by this check.
            if (U_Created == DateTime.MinValue)
                throw new UDOException(
                    Translation.GetTranslatedMessage("CT_PF_QCT_EmptyCreatedDate"),
                    "CT_PF_QCTest");

            // Batch validation runs last, so it is reached only when the header checks pass.
            ValidateBatches();
        }

        /// <summary>
        /// Requires every batch line with a non-empty U_Batch to have a non-empty sub-lot ID in the
        /// dictionary. Lines with an empty batch are skipped.
        /// </summary>
        private void ValidateBatches()
        {
            var subLotIDs = GetAdditionalBatchDetailsCodes();

            foreach (var batch in this.Batches.Where(p => !string.IsNullOrEmpty(p.U_Batch)))
            {
                // A batch that is missing from the dictionary is treated the same as one mapped to
                // an empty ID.
                string subLotID = subLotIDs.ContainsKey(batch.U_Batch)
                    ? subLotIDs[batch.U_Batch]
                    : string.Empty;

                if (string.IsNullOrEmpty(subLotID))
                {
                    // The message puts the batch code in parentheses. For example, a batch B1
                    // without an ID gives the translated text followed by " (B1)".
                    throw new UDOException(string.Format("{0} ({1})", Translation.GetTranslatedMessage("CT_PF_AddtBatchNotCreated"), batch.U_Batch), "CT_PF_QCTest");
                }
            }
        }
        #endregion Validate

        #region Helpers

        /// <summary>
        /// Reads ItemName and InvntryUom from OITM for one item code. If no row is found, it
        /// returns an ItemData with empty strings and zero.
        /// </summary>
        private ItemData GetItemNameAndUoM(string itemCode)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields(new[] { "ItemName", "InvntryUom" });
            qm.SetSimpleWhereFields(new[] { "ItemCode" });
            // The item code is passed as the parameter for the single ItemCode where-field. The
            // using block disposes the record set on every return path.
            using (var recordSet = qm.ExecuteSimpleParameters(Token, itemCode))
            {
                if (recordSet.RecordCount == 0)
                    return new ItemData("", "", "", 0d, "");

                // Only the name and unit-of-measure positions are filled from the row. The other
                // positions stay empty or zero, and the header section reads just ItemName and
                // ItemUoM.
                return new ItemData("", (string)recordSet.Fields.Item("ItemName").Value, (string)recordSet.Fields.Item("InvntryUom").Value, 0d, "");
            }
        }

        #endregion Helpers

        #endregion private methods
    }
}
