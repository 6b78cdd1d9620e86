/*
 * Tells which warehouse transactions take checkpoint validation, which checkpoint types each of
 * those transactions offers, and which parameters a transaction and checkpoint type accept. The
 * three methods form a chain: GetListSupportedTransactions yields TransactionWMS keys,
 * GetCheckPointListType takes one of them and yields CheckPointTypeEnum keys, and
 * GetAvailableParameters takes both, but none of them checks that its input came from the step
 * before. Each call builds a fresh list, and the only shared state is the instance behind Manager.
 * A transaction that a switch does not name gives an empty list rather than an error.
 */
using CylaLia.Tools;
using CylaLia.Tools.CheckPointValidation.Configuration;
using CylaLia.Tools.Documents;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.CheckPointValidation.Configuration
{
    /// <summary>
    /// Holds no data of its own beyond the static shared instance, so a directly constructed object
    /// answers exactly like Manager.
    /// </summary>
    public class CheckPointValidationSupported
    {
        /// <summary>
        /// Backing store for Manager; it stays null until Manager is first read and then holds that
        /// one instance.
        /// </summary>
        private static CheckPointValidationSupported _manager { get; set; }

        /// <summary>
        /// The first read constructs the instance and stores it in _manager, and every later read
        /// returns that same object.
        /// </summary>
        public static CheckPointValidationSupported Manager
        {
            get { if (_manager == null) { _manager = new CheckPointValidationSupported(); } return _manager; }
        }
        /// <summary>
        /// Get List Supported Transactions
        /// </summary>
        public List<System.Collections.Generic.KeyValuePair<TransactionWMS, string>> GetListSupportedTransactions()
        {
            // Builds a new list on every call, so a caller may reorder or trim it without
            // affecting others. Each of the 25 pairs holds a TransactionWMS value and the text
            // EnumUtils.GetDescription gives for it, in the fixed order written here, which is the
            // order a caller receives. SUInfo and IssueForProduction are not among the 25, even
            // though the other two methods have cases for them.
            return new List<KeyValuePair<TransactionWMS, string>>
            {
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.GoodsReceiptPO,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GoodsReceiptPO)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.GoodsReceiptPOSU,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GoodsReceiptPOSU)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.GoodsReceipt,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GoodsReceipt)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.Return,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.Return)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.ReturnPO,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ReturnPO)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.InventoryTransfer,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryTransfer)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.GoodsIssue,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GoodsIssue)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.Delivery,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.Delivery)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.SUNewSUMaster,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUNewSUMaster)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.PickAndPack,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.PickAndPack)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.PFPickOrder,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.PFPickOrder)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.PFPickReceipt,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.PFPickReceipt)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.ReceiptFromProduction,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ReceiptFromProduction)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.DispatchControl,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.DispatchControl)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.InventoryTransferRequest,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryTransferRequest)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.DispatchControlFT,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.DispatchControlFT)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.GetSerializationInputDoc,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GetSerializationInputDoc)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.SUNewSU,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUNewSU)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.SUCloseSUMaster,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUCloseSUMaster)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.SUWizardSU,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUWizardSU)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.SUCloseSU,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUCloseSU)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.SUWizardSUMaster,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUWizardSUMaster)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.SUInfoMaster,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUInfoMaster)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.StockCounting,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.StockCounting)),
            new KeyValuePair<TransactionWMS,string>(TransactionWMS.Packaging,EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.Packaging)),
            };
        }
        /// <summary>
        /// Get available CheckPoint Type for specified Transaction
        /// </summary>
        public List<KeyValuePair<CheckPointTypeEnum, string>> GetCheckPointListType(TransactionWMS transaction)
        {
            // Starts empty and only a matching case fills it, so a transaction with no case here,
            // IssueForProduction for one, returns an empty list and not null.
            List<KeyValuePair<CheckPointTypeEnum, string>> output = new List<KeyValuePair<CheckPointTypeEnum, string>>();


            // Each case adds pairs from CheckPointType whose key is the CheckPointTypeEnum a
            // caller later passes to GetAvailableParameters and whose value is display text.
            // Entries come back in the order added, which differs between cases. For GoodsIssue
            // the result holds 10 entries: AddNewItemOnTheList, the three PickingQuantity entries,
            // BeforeSaveDocument, BeforeAddExistingSU, BeforeAddContentFromSU, SUItemSelect,
            // SUItemQtySelected and ItemSelect.
            switch (transaction)
            {
                // Seven entries: the same six that GoodsReceipt gets, with BeforeSUSave added
                // before ItemSelect.
                case TransactionWMS.GoodsReceiptPO:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.BeforeSUSave);
                    output.Add(CheckPointType.ItemSelect);

                    break;
                // GoodsReceipt, Return, ReturnPO and InventoryTransferRequest each add the same
                // six entries in the same order, but in separate cases, so editing one case leaves
                // the others unchanged.
                case TransactionWMS.GoodsReceipt:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                case TransactionWMS.Return:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                case TransactionWMS.ReturnPO:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                // Nine entries: the six item checkpoints plus BeforeAddExistingSU, SUSelected and
                // BeforeSUSave, which let storage units take part in a transfer.
                case TransactionWMS.InventoryTransfer:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.BeforeAddExistingSU);
                    output.Add(CheckPointType.SUSelected);
                    output.Add(CheckPointType.BeforeSUSave);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                // Adds both BeforeAddExistingSU and BeforeAddContentFromSU together with the SU
                // item selection steps, giving the 10 entries traced above.
                case TransactionWMS.GoodsIssue:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.BeforeAddExistingSU);
                    output.Add(CheckPointType.BeforeAddContentFromSU);
                    output.Add(CheckPointType.SUItemSelect);
                    output.Add(CheckPointType.SUItemQtySelected);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                // Seven entries: the six item checkpoints plus BeforeAddExistingSU, and none of
                // the SU item selection steps.
                case TransactionWMS.Delivery:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.BeforeAddExistingSU);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                // PickAndPack, PFPickReceipt, DispatchControlFT and ReceiptFromProduction each
                // return the same five entries and leave out AddNewItemOnTheList.
                case TransactionWMS.PickAndPack:
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                // Ten entries, the same SU-related set as GoodsIssue plus SUSelected and minus
                // AddNewItemOnTheList, added in a different order.
                case TransactionWMS.PFPickOrder:
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.BeforeAddContentFromSU);
                    output.Add(CheckPointType.BeforeAddExistingSU);
                    output.Add(CheckPointType.SUItemQtySelected);
                    output.Add(CheckPointType.SUSelected);
                    output.Add(CheckPointType.ItemSelect);
                    output.Add(CheckPointType.SUItemSelect);
                    break;
                case TransactionWMS.PFPickReceipt:
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                // Four entries and no BeforeSaveDocument, unlike DispatchControlFT, although
                // GetAvailableParameters sends both transactions to the same parameter method.
                case TransactionWMS.DispatchControl:
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                case TransactionWMS.InventoryTransferRequest:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                case TransactionWMS.DispatchControlFT:
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                case TransactionWMS.ReceiptFromProduction:
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    break;
                // Only two entries, AddNewItemOnTheList and PickingQuantityForItemBatch; serial
                // and untracked quantities are not offered here.
                case TransactionWMS.GetSerializationInputDoc:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    break;
                // An empty case label falls through in C#, so SUNewSU and SUNewSUMaster share one
                // list of nine entries, ending with WarehouseSelection, BinSelection and
                // BatchSelection.
                case TransactionWMS.SUNewSU:
                case TransactionWMS.SUNewSUMaster:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSUSave);
                    output.Add(CheckPointType.BeforeAddExistingSU);
                    output.Add(CheckPointType.WarehouseSelection);
                    output.Add(CheckPointType.BinSelection);
                    output.Add(CheckPointType.BatchSelection);
                    break;
                // SUCloseSU and SUCloseSUMaster are separate cases that add the same single entry,
                // BeforeSUSave; GetAvailableParameters groups the two under one case.
                case TransactionWMS.SUCloseSU:
                    output.Add(CheckPointType.BeforeSUSave);
                    break;
                case TransactionWMS.SUCloseSUMaster:
                    output.Add(CheckPointType.BeforeSUSave);
                    break;
                // Both wizard transactions share five entries: the four item and quantity
                // checkpoints followed by BeforeSUSave.
                case TransactionWMS.SUWizardSU:
                case TransactionWMS.SUWizardSUMaster:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSUSave);
                    break;
                // Seven entries. SUInfoMaster has its own case below that adds these seven plus
                // SUSelected, SUItemSelect and SUItemQtySelected, while GetAvailableParameters
                // maps both to SUInfoParameters.
                case TransactionWMS.SUInfo:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSUSave);
                    output.Add(CheckPointType.BeforeAddContentFromSU);
                    output.Add(CheckPointType.BeforeAddExistingSU);
                    break;
                // Eight entries, opening with WarehouseSelection, BinSelection and ItemSelect;
                // SUWizardSUCount is added by no other case.
                case TransactionWMS.GoodsReceiptPOSU:
                    output.Add(CheckPointType.WarehouseSelection);
                    output.Add(CheckPointType.BinSelection);
                    output.Add(CheckPointType.ItemSelect);
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.SUWizardSUCount);
                    break;
                // Eleven entries; this is the only case that adds BeforeBaseDocumentSelection, and
                // it places the selection checkpoints after the picking ones.
                case TransactionWMS.StockCounting:
                    output.Add(CheckPointType.BeforeBaseDocumentSelection);
                    output.Add(CheckPointType.BeforeSaveDocument);
                    output.Add(CheckPointType.ItemSelect);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.WarehouseSelection);
                    output.Add(CheckPointType.BinSelection);
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.BeforeAddExistingSU);
                    output.Add(CheckPointType.SUSelected);
                    break;
                // Ten entries, the largest SU set: the seven SUInfo entries plus SUSelected,
                // SUItemSelect and SUItemQtySelected.
                case TransactionWMS.SUInfoMaster:
                    output.Add(CheckPointType.AddNewItemOnTheList);
                    output.Add(CheckPointType.PickingQuantityForItemBatch);
                    output.Add(CheckPointType.PickingQuantityForItemSerial);
                    output.Add(CheckPointType.PickingQuantityForItemNone);
                    output.Add(CheckPointType.BeforeSUSave);
                    output.Add(CheckPointType.BeforeAddContentFromSU);
                    output.Add(CheckPointType.BeforeAddExistingSU);
                    output.Add(CheckPointType.SUSelected);
                    output.Add(CheckPointType.SUItemSelect);
                    output.Add(CheckPointType.SUItemQtySelected);
                    break;
                // The only case that adds PackagingMerge. GetAvailableParameters has no Packaging
                // case, so that checkpoint gets an empty parameter list there.
                case TransactionWMS.Packaging:
                    output.Add(CheckPointType.PackagingMerge);
                    break;
            }



            // The returned list is a new object that the caller owns.
            return output;
        }
        /// <summary>
        /// Get available parameteres for CheckPoint type ans specified Transaction
        /// </summary>
        public List<System.Collections.Generic.KeyValuePair<String, String>> GetAvailableParameters(TransactionWMS transaction, CheckPointTypeEnum checkPointTypeEnum)
        {
            // Default result, kept when no case below matches, which is what Packaging and any
            // other unnamed transaction receive.
            List<KeyValuePair<string, string>> output = new List<KeyValuePair<string, string>>();
            // Only the transaction chooses which CheckPointTypeCreator.Manager method runs;
            // checkPointTypeEnum is passed through unchanged and is not compared with what
            // GetCheckPointListType offers, so each creator method decides the parameters per
            // type. A matching case replaces the empty list with that method's result.
            switch (transaction)
            {
                case TransactionWMS.GoodsReceiptPO:
                    output = CheckPointTypeCreator.Manager.GetGoodsReceiptPOCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.GoodsReceipt:
                    output = CheckPointTypeCreator.Manager.GetGoodsReceiptCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.Return:
                    output = CheckPointTypeCreator.Manager.GetReturnCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.ReturnPO:
                    output = CheckPointTypeCreator.Manager.GetReturnPOCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.InventoryTransfer:
                    output = CheckPointTypeCreator.Manager.GetInventoryTransferCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.GoodsIssue:
                    output = CheckPointTypeCreator.Manager.GetGoodsIssueCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.Delivery:
                    output = CheckPointTypeCreator.Manager.GetDeliveryCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.PickAndPack:
                    output = CheckPointTypeCreator.Manager.GetPickAndPackCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.PFPickOrder:
                    output = CheckPointTypeCreator.Manager.GetPFPickOrderCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.PFPickReceipt:
                    output = CheckPointTypeCreator.Manager.GetPFPickReceiptCheckPointParameters(checkPointTypeEnum);
                    break;
                // DispatchControl and DispatchControlFT both call
                // GetDispachControlCheckPointParameters, so a given checkpoint type gets the same
                // parameters in either transaction.
                case TransactionWMS.DispatchControl:
                    output = CheckPointTypeCreator.Manager.GetDispachControlCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.InventoryTransferRequest:
                    output = CheckPointTypeCreator.Manager.GetInventoryTransferRequestCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.DispatchControlFT:
                    output = CheckPointTypeCreator.Manager.GetDispachControlCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.ReceiptFromProduction:
                    output = CheckPointTypeCreator.Manager.GetSAPReceiptFromProductionCheckPointParameters(checkPointTypeEnum);
                    break;
                // IssueForProduction has a parameter mapping here, but GetCheckPointListType has
                // no case for it and returns an empty list for it.
                case TransactionWMS.IssueForProduction:
                    output = CheckPointTypeCreator.Manager.GetSAPIssueForProductionCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.GetSerializationInputDoc:
                    output = CheckPointTypeCreator.Manager.GetGetSerializationInputDocCheckPointParameters(checkPointTypeEnum);
                    break;
                // Each pair of plain and Master SU transactions shares one creator method by
                // falling through the empty first label.
                case TransactionWMS.SUNewSU:
                case TransactionWMS.SUNewSUMaster:
                    output = CheckPointTypeCreator.Manager.SUNewSUParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.SUCloseSU:
                case TransactionWMS.SUCloseSUMaster:
                    output = CheckPointTypeCreator.Manager.SUCloseSUParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.SUWizardSU:
                case TransactionWMS.SUWizardSUMaster:
                    output = CheckPointTypeCreator.Manager.SUWizardParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.SUInfo:
                case TransactionWMS.SUInfoMaster:
                    output = CheckPointTypeCreator.Manager.SUInfoParameters(checkPointTypeEnum);
                    break;
                // GoodsReceiptPOSU has its own creator method, separate from GoodsReceiptPO.
                case TransactionWMS.GoodsReceiptPOSU:
                    output = CheckPointTypeCreator.Manager.GetGoodsReceiptPOSUCheckPointParameters(checkPointTypeEnum);
                    break;
                case TransactionWMS.StockCounting:
                    output = CheckPointTypeCreator.Manager.GetGEtStockCountingCheckPointParameters(checkPointTypeEnum);
                    break;
            }
            // Either the creator method's list or the empty default; the caller gets it unchanged.
            return output;
        }
    }
}
