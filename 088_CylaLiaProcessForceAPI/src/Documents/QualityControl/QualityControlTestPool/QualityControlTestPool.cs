/*
 * Keeps a quality control test pool record and its derived fields consistent as its properties
 * change. The constructor sets the record's identifiers and declares extra display-only DS_
 * fields, then subscribes OnValueChanged to ValueChanged. OnValueChanged sends each property
 * change to a handler that either resets fields that depend on it or recalculates quality-plan
 * parameters. Setting a test protocol number fills most of the record from that protocol's data.
 * ValidateWithException applies the save rules in a fixed order, and GetItemNameAndUoM reads an
 * item's name and unit of measure for the display fields.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
    internal partial class QualityControlTestPool : UDOBean, IQualityControlTestPool
    {
        public bool ChangedFromUdo = false;
        private bool _statusChangedToClosed = false;
        private string releaseBatchesOnQCTestPassString;
        private string blockBatchesOnQCTestFailString;

        #region constructor

        public QualityControlTestPool()
        {
            NewMechanism = true;
            UDOCode = "CT_PF_QCPool";
            TableName = "CT_PF_OQCP";
            DocumentType = UDOTypes.Document;
            // Both dictionaries start empty, so the record has no child collections registered
            // when it is created.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            // Each declaration links a DS_ property to a short field id and a type. Fifteen of the
            // sixteen are strings; DS_ComplaintDocEntry is the only int.
            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ItemName", "ItmNamDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ItemUoM", "ItmUoMDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_UsedCount", "UsdCntDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_TestProtocolTableCode", "TPrlTCDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ComplaintNo", "CmplNoDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ComplaintDocEntry", "CmplDEDs", typeof(int)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_InspectorTableCode", "InspTCDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_AcceptanceNumberResultand", "AcNoResDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_RejectionNumberResultand", "ReNoResDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ManufacturingSeries", "TrMfSerDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ManufacturingDocNum", "TrMfDNmDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ManufacturingOperationTableCode", "TrMfOTCDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ManufacturingOperationName", "TrMfONmDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ManufacturingOperationStatus", "TrMfOStDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ComplaintDocNo", "CmplDnoDs", typeof(string)));

            UDSDeclaration.Add(new Core.Structures.UDSDeclaration("DS_ComplaintSeries", "CplSerDs", typeof(string)));

            // The subscription is made in the constructor, so handlers run for every later change
            // reported through ValueChanged, including changes that other handlers make.
            ValueChanged += OnValueChanged;
        }

        #endregion constructor

        private void OnValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Matching is on the exact property name, and any name not listed is ignored. Batch
            // and lot number changes share one handler.
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnItemCodeChanged(sender, eventArgs);
                    break;

                case "U_TestProtocolNo":
                    OnTestProtocolNoChanged(sender, eventArgs);
                    break;

                case "U_TransType":
                    OnTransTypeChanged(sender, eventArgs);
                    break;

                case "U_MnfOrder":
                    OnMnfOrderChanged(sender, eventArgs);
                    break;

                case "U_ComplaintNo":
                    OnComplaintNoChanged(sender, eventArgs);
                    break;

                case "U_BatchNumber":
                case "U_LotNumber":
                    OnBatchNoChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnComplaintNoChanged(object sender, EventArgs e)
        {
        }

        private void OnMnfOrderChanged(object sender, EventArgs e)
        {
            // The operation code is cleared before the recalculation, so an operation chosen under
            // the earlier order value is not kept.
            U_MnfOprCode = "";
            CalculateParametersFromQualityPlan();
        }

        private void OnBatchNoChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            CalculateParametersFromQualityPlan();
        }

        private void OnTransTypeChanged(object sender, EventArgs e)
        {
            // Resetting the order to 0 means ValidateWithException rejects the record until a new
            // order is set, unless the transaction type is "BT".
            U_MnfOrder = 0;
            U_MnfOprCode = "";
        }

        private void OnItemCodeChanged(object sender, EventArgs e)
        {
            U_RevCode = string.Empty;
        }

        private void OnTestProtocolNoChanged(object sender, EventArgs e)
        {
            try
            {
                QualityControlTools.TestProtocolData testProtocolData = QualityControlTools.GetTestProtocolData(this.Token, U_TestProtocolNo);
                // When the protocol has no item code, a blank ItemData is used and the item table
                // is not queried.
                ItemData itemDataFromTable = string.IsNullOrEmpty(testProtocolData.ItemCode) ? new ItemData("", "", "", 0, "") : GetItemNameAndUoM(testProtocolData.ItemCode);
                DS_TestProtocolTableCode = testProtocolData.TableCode;
                U_Description = testProtocolData.Description;
                U_ItemCode = testProtocolData.ItemCode;
                DS_ItemName = itemDataFromTable.ItemName;
                DS_ItemUoM = itemDataFromTable.ItemUoM;
                // U_RevCode is assigned after U_ItemCode. If the item-code change runs
                // OnItemCodeChanged and clears the revision, the protocol's revision is still the
                // value written last.
                U_RevCode = testProtocolData.RevisionCode;
                U_WhsCode = testProtocolData.WarehouseCode;
                U_BinCode = testProtocolData.BinCode;
                U_SampleSize = testProtocolData.FrequencyQuantity;
                U_ParamsFromQPlan = testProtocolData.ParamsFromQPlan ? YesNoType.Yes : YesNoType.No;
                U_NumberOfSamples = testProtocolData.NumberOfSamples;
                U_AcceptanceNumberReq = testProtocolData.AcceptanceNumber;
                U_RejectionNumberReq = testProtocolData.RejectionNumber;
                U_AcReObligatory = testProtocolData.AcReObligatory ? YesNoType.Yes : YesNoType.No;
                U_RefersTo = testProtocolData.RefersTo;
                U_BpCode = testProtocolData.BpCode;
                // The count comes from a query keyed on U_QcTestPoolNo and is stored as text in
                // the display field.
                DS_UsedCount = new API.Queries.QualityControl.QualityControlBaseQueries().GetQualityControlTestPoolUsedCount(Token, U_QcTestPoolNo).ToString();
                DS_AcceptanceNumberResultand = "";
                DS_RejectionNumberResultand = "";
                // The created date is filled only for status "CR". It is replaced with the company
                // date only when it holds one of three placeholder values, so a real date that is
                // already set is kept.
                if (this.U_Status == "CR")
                {
                    if (
                        this.U_Created == DateTime.MinValue ||
                        this.U_Created == DateTime.MaxValue ||
                        this.U_Created.Date == new DateTime(1899, 12, 30)
                    )
                    {
                        this.U_Created = ConnectionHolder.GetCompanyDate(this.Token);
                    }
                }
                // The flags are checked in priority order. If a protocol has both goods receipt
                // and invoice set, the result is "PG". If no flag is set, U_TransType keeps its
                // current value.
                if (testProtocolData.PurchaseGoodsReceiptPo)
                {
                    U_TransType = "PG";
                }
                else if (testProtocolData.PurchaseInvoiceAp)
                {
                    U_TransType = "PI";
                }
                else if (testProtocolData.ProductionManufacturingOrder)
                {
                    if (string.IsNullOrEmpty(testProtocolData.ProductionManufacturingOrderOperation))
                    {
                        U_TransType = "MN";
                    }
                    else
                    {
                        // U_MnfOprCode is set after U_TransType. A type change runs
                        // OnTransTypeChanged, which clears the operation code, so assigning it
                        // afterwards keeps the protocol's operation.
                        U_TransType = "MO";
                        U_MnfOprCode = testProtocolData.ProductionManufacturingOrderOperation;
                    }
                }
            }
            catch (Exception exc)
            {
                // The error is registered but not rethrown. Any fields assigned before the failure
                // keep their new values.
                ExceptionHandler.RegisterError(exc.Message, true, exc);
            }
        }

        /// <summary>
        /// The rules are checked in order, and the first one that fails throws a UDOException with
        /// a translated message. Later rules are not reached after a failure.
        /// </summary>
        private void ValidateWithException()
        {
            if (string.IsNullOrEmpty(U_TestProtocolNo))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestUDO_InvalidTestProtocolNo"), "CT_PF_QCPool");
            }
            if (!ValidateStatusDates())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTestUDO_InvalidStatusDates"), "CT_PF_QCPool");
            }
            if (string.IsNullOrEmpty(U_Status))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QCT_EmptyStatus"), "CT_PF_QCPool");
            }
            if (string.IsNullOrEmpty(U_TestStatus))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QCT_EmptyTestStatus"), "CT_PF_QCPool");
            }
            // Only DateTime.MinValue counts as an empty created date here. The other placeholder
            // values checked in OnTestProtocolNoChanged pass this rule.
            if (U_Created == DateTime.MinValue)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QCT_EmptyCreatedDate"), "CT_PF_QCPool");
            }

            // For example, U_MnfOrder 0 with U_TransType "PG" throws, while U_MnfOrder 0 with "BT"
            // passes.
            if (U_MnfOrder == 0 && U_TransType != "BT")
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QCT_DocumentNoIsZero"), "CT_PF_QCPool");
            }
            // When parameters come from the quality plan, both the plan code and the letter code
            // must be non-blank. Whitespace-only values fail as well.
            if (U_ParamsFromQPlan == YesNoType.Yes && (string.IsNullOrWhiteSpace(U_QualityPlanCode) || string.IsNullOrWhiteSpace(U_LetterCode)))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_QualityControlTest_QualityPlanNotFound"), "CT_PF_QCPool");
            }
        }

        /// <summary>
        /// Looks up the item in OITM by ItemCode and returns its name and inventory unit of
        /// measure. The remaining ItemData members are left empty or 0.
        /// </summary>
        private ItemData GetItemNameAndUoM(string itemCode)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields(new string[] { "ItemName", "InvntryUom" });

            qm.SetSimpleWhereFields(new string[] { "ItemCode" });
            // The record set is disposed by the using block on both return paths.
            using (var rs = qm.ExecuteSimpleParameters(this.Token, itemCode))
            {
                // An unknown item code gives a blank ItemData, so the display fields are cleared
                // rather than an error being raised.
                if (rs.RecordCount == 0) return new ItemData("", "", "", 0, "");

                return new ItemData("",
                    rs.Fields.Item("ItemName").Value,
                    rs.Fields.Item("InvntryUom").Value, 0, "");
            }
        }
    }
}
