/*
 * Provides quality-control helpers for test protocols and QC tests on top of the SAP Business One
 * UI API. GetTestProtocolData turns a protocol number into a row code with a single-value query,
 * loads the protocol by that code, and copies its fields into a TestProtocolData snapshot, mapping
 * yes/no fields to booleans. SetTransactionsTabControlsEnabled reads a protocol from a form's
 * current data and sets which of five caller-named controls are editable. GetItemManageType
 * reports batch or serial management only when the QC test has filled batch or serial lines.
 * QcBatchSerialLotData and Operation are plain value holders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    internal partial class QualityControlTools
    {
        /// <summary>
        /// Container for batch, lot and serial selections; the constructor creates every list
        /// empty, so callers can add entries without null checks.
        /// </summary>
        public class QcBatchSerialLotData
        {
            public List<string> Batches { get; set; }
            public List<Tuple<string, string>> Lots { get; set; }
            public List<int> SerialsIDs { get; set; }
            public List<SerialNumberData> Serials { get; set; }
            public QcBatchSerialLotData()
            {
                Batches = new List<string>();
                Lots = new List<Tuple<string, string>>();
                SerialsIDs = new List<int>();
                Serials = new List<SerialNumberData>();
            }
        }

       
        /// <summary>
        /// Snapshot of a test protocol. The six transaction properties from PurchaseGoodsReceiptPo
        /// to ProductionManufacturingOrderOperation are not constructor parameters, so they keep
        /// false or null until GetTestProtocolData assigns them after construction.
        /// </summary>
        internal class TestProtocolData
        {
            public string TableCode { get; set; }
            public string Description { get; set; }
            public string ItemCode { get; set; }
            public string RevisionCode { get; set; }
            public string WarehouseCode { get; set; }
            public double FrequencyQuantity { get; set; }
            public string FrequencyUoM { get; set; }
            public string BpCode { get; set; }
            public string Instructions { get; set; }
            public bool PurchaseGoodsReceiptPo { get; set; }
            public bool PurchaseInvoiceAp { get; set; }
            public bool ProductionPickReceipt { get; set; }
            public bool ProductionGoodsReceipt { get; set; }
            public bool ProductionManufacturingOrder { get; set; }
            public string ProductionManufacturingOrderOperation { get; set; }
            public string BinCode { get; set; }
            public int NumberOfSamples { get; set; }
            public double InputQuantityFrom { get; set; }
            public double InputQuantityTo { get; set; }
            public int AcceptanceNumber { get; set; }
            public bool AutoCreate { get; set; }
            public int RejectionNumber { get; set; }
            public bool CreateQCTestPool { get; set; }
            public string RefersTo { get; set; }
            public bool AcReObligatory { get; set; }
            public bool LinkSNsBatchesAuto { get; set; }
            public bool ParamsFromQPlan { get; set; }

            /// <summary>
            /// Arguments are positional and their order differs from the property order (binCode
            /// follows whsCode, and autoCreate comes after rejectionNumber as a parameter), so
            /// callers must match this signature exactly.
            /// </summary>
            public TestProtocolData(string tableCode, string desc, string itemCode, string revCode, string whsCode, string binCode, double qty, string uom, string bpCode, string instr,
                int numberOfSamples, double iQFrom, double iQTo, int acceptanceNumber, int rejectionNumber, bool autoCreate, bool createPool, string refersTo, bool acReObligatory, bool linkSNsBatchesAuto, bool paramsFromQPlan)
            {
                this.TableCode = tableCode;
                this.Description = desc;
                this.ItemCode = itemCode;
                this.RevisionCode = revCode;
                this.WarehouseCode = whsCode;
                this.BinCode = binCode;
                this.FrequencyQuantity = qty;
                this.FrequencyUoM = uom;
                this.BpCode = bpCode;
                this.Instructions = instr;
                this.NumberOfSamples = numberOfSamples;
                this.InputQuantityFrom = iQFrom;
                this.InputQuantityTo = iQTo;
                this.AcceptanceNumber = acceptanceNumber;
                this.AutoCreate = autoCreate;
                this.RejectionNumber = rejectionNumber;
                this.CreateQCTestPool = createPool;
                this.RefersTo = refersTo;
                this.AcReObligatory = acReObligatory;
                this.LinkSNsBatchesAuto = linkSNsBatchesAuto;
                this.ParamsFromQPlan = paramsFromQPlan;
            }
        }

        /// <summary>
        /// Reads the test protocol with the given protocol number (U_TestPrclCode). An unknown number
        /// gives data with empty codes and no transactions.
        /// </summary>
        internal static TestProtocolData GetTestProtocolData(string token, string testProtocolNo)
        {
            // Default result with empty strings, zeros and false flags, returned for an empty
            // number or a failed lookup; its ProductionManufacturingOrderOperation stays null.
            var data = new TestProtocolData("", "", "", "", "", "", 0, "", "", "", 0, 0, 0, 0, 0, false, false, "", false, false, false);
            if (string.IsNullOrEmpty(testProtocolNo))
                return data;
            ITestProtocol tp = UdoFactoryClass.CreateDocument(token, ObjectTypes.TestProtocol);
            // The protocol number lives in U_TestPrclCode and differs from the record key, so the
            // key (Code) is looked up first with a single-value query.
            string code = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, TestProtocolTable, "Code", "U_TestPrclCode", testProtocolNo);
            // Short-circuit evaluation means GetByKey runs only when a code was found; any
            // non-zero return from GetByKey counts as failure and yields the default data.
            if (string.IsNullOrEmpty(code) || tp.GetByKey(code) != 0)
                return data;
            // BpCode is filled from U_TrsPurGdsRcptPoBp; each flag is true only when its field
            // equals YesNoType.Yes, so any other value gives false.
            data = new TestProtocolData(tp.Code, tp.U_TestPrclName, tp.U_ItemCode, tp.U_RevCode, tp.U_WhsCode, tp.U_BinCode, tp.U_FrqQuantity, tp.U_FrqUoM,
                tp.U_TrsPurGdsRcptPoBp, tp.U_Instructions, tp.U_FrqNumberOfSamples, tp.U_FrqInputQuantityFrom, tp.U_FrqInputQuantityTo, tp.U_FrqAcceptanceNumber,
                tp.U_FrqRejectionNumber, tp.U_FrqAutoCreate == YesNoType.Yes, tp.U_FrqCreatePool == YesNoType.Yes, tp.U_FrqRefersTo, tp.U_FrqARObligatory == YesNoType.Yes,
                tp.U_TrsLinkSNsBatchesAuto == YesNoType.Yes, tp.U_FrqParamsFromQPlan == YesNoType.Yes);
            data.PurchaseGoodsReceiptPo = tp.U_TrsPurGdsRcptPo == YesNoType.Yes;
            data.PurchaseInvoiceAp = tp.U_TrsPurApInv == YesNoType.Yes;
            data.ProductionPickReceipt = tp.U_TrsMnfPickRcpt == YesNoType.Yes;
            data.ProductionGoodsReceipt = tp.U_TrsMnfGdsRcpt == YesNoType.Yes;
            data.ProductionManufacturingOrder = tp.U_TrsMnfOrder == YesNoType.Yes;
            data.ProductionManufacturingOrderOperation = tp.U_TrsOprCode;
            return data;
        }

        /// <summary>
        /// Simple code-and-name pair.
        /// </summary>
        internal class Operation
        {
            public string Code { get; set; }
            public string Name { get; set; }

            public Operation(string code, string name)
            {
                this.Code = code;
                this.Name = name;
            }
        }

        /// <summary>
        /// transactionsControls must hold at least five item ids in this order: purchase,
        /// production, manufacturing order, operation, find button; with fewer, the indexing
        /// throws, the empty catch absorbs it and the form is still unfrozen.
        /// </summary>
        internal static void SetTransactionsTabControlsEnabled(Form form, List<String> transactionsControls)
        {
            // LoadFromForm fills the protocol from the form's current values rather than the
            // database, so unsaved edits drive the result; an empty token is passed here.
            ITestProtocol testProtocol = UdoFactoryClass.CreateDocument("", ObjectTypes.TestProtocol);
            ((object)testProtocol as UIUDOBean).LoadFromForm(form);
            try
            {
                // Freezing batches the attribute changes into one redraw; the outer finally
                // unfreezes the form even when an exception occurs.
                form.Freeze(true);
                Items items = form.Items;
                Item purchaseItem = items.Item(transactionsControls[0]);
                Item productionItem = items.Item(transactionsControls[1]);
                Item manufacturingOrderItem = items.Item(transactionsControls[2]);
                Item operationItem = items.Item(transactionsControls[3]);
                Item findButtonItem = items.Item(transactionsControls[4]);
                try
                {
                    // The -1 mode argument applies the setting to all form modes. Purchase is
                    // editable when either the AP invoice flag or the goods receipt PO flag is
                    // Yes.
                    purchaseItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, (testProtocol.U_TrsPurApInv == YesNoType.Yes || testProtocol.U_TrsPurGdsRcptPo == YesNoType.Yes) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False);
                    productionItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, (testProtocol.U_TrsMnfPickRcpt == YesNoType.Yes || testProtocol.U_TrsMnfGdsRcpt == YesNoType.Yes) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False);
                    manufacturingOrderItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, (testProtocol.U_TrsMnfOrder == YesNoType.Yes) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False);
                    // The find button stays editable in find mode, or when the manufacturing order
                    // flag or the pick receipt flag is Yes.
                    findButtonItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, (form.Mode == BoFormMode.fm_FIND_MODE || testProtocol.U_TrsMnfOrder == YesNoType.Yes || testProtocol.U_TrsMnfPickRcpt == YesNoType.Yes) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False);
                    // Outside find mode the operation field is editable only when the
                    // manufacturing order flag is Yes and an operation code is set; for example,
                    // order Yes with an empty code in OK mode gives mvb_False, while find mode
                    // always gives mvb_True.
                    operationItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, (form.Mode != BoFormMode.fm_FIND_MODE && (testProtocol.U_TrsMnfOrder != YesNoType.Yes || string.IsNullOrEmpty(testProtocol.U_TrsOprCode))) ? BoModeVisualBehavior.mvb_False : BoModeVisualBehavior.mvb_True);
                }
                finally
                {
                    // COM wrappers are released in a finally block, so they are freed whether or
                    // not setting the attributes fails.
                    Memory.ReleaseComObject(operationItem, findButtonItem, manufacturingOrderItem, productionItem, purchaseItem, items);
                }
            }
            catch (Exception) { }
            finally { form.Freeze(false); }
        }

        /// <summary>
        /// Combines the item's management code with the test's own lines: a batch-managed item
        /// ("B") whose batch lines all have empty U_Batch returns None. The catch rethrows the
        /// exception unchanged.
        /// </summary>
        internal static ManageType GetItemManageType(IQualityControlTest2 qualityControlTest)
        {
            try
            {
                switch (ItemUtils.GetItemManageType(qualityControlTest.Token, qualityControlTest.U_ItemCode))
                {
                    case "B":
                        // Counts only batch lines with a non-empty U_Batch.
                        return qualityControlTest.Batches.Where(p => !string.IsNullOrEmpty(p.U_Batch)).Count() > 0 ? ManageType.Batch :  ManageType.None;
                    case "S":
                        // Counts only serial lines whose U_SysNumber is positive; lines with zero
                        // or a negative value are ignored.
                        return qualityControlTest.SerialNumbers.Where(p => p.U_SysNumber > 0).Count() > 0 ? ManageType.Serial :  ManageType.None;
                    default:
                        return ManageType.None;
                }
            }
            catch (Exception) { throw; }
        }

     }
}
