/*
 * Builds ordered lists of string key/value pairs drawn from ExtraFieldSQL.Parameters, picking the
 * entries from a CheckPointTypeEnum value. Each public method covers one document or process and
 * follows the same path. It creates a fresh list, lets AddBaseParameters put the six shared
 * entries first, switches on the checkpoint type to append that checkpoint's entries, and returns
 * the list. A checkpoint type with no case in a method gets only the six base entries. The only
 * state is the lazily created shared instance reached through Manager, so methods may be called in
 * any order, and repeated calls with the same type append the same members in the same order.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.Tools.CheckPointValidation.Configuration
{
    /// <summary>
    /// Apart from the shared instance it has no fields, so each list depends only on which method
    /// is called and the checkpoint type passed in. No constructor is declared, so the compiler
    /// supplies a public parameterless one, and code may create instances directly as well as
    /// through Manager. The methods read nothing from the instance, so any instance builds the same
    /// lists.
    /// </summary>
    public class CheckPointTypeCreator
    {
        /// <summary>
        /// Backing store for Manager, declared as a private static auto-property rather than a
        /// plain field. It stays null until Manager is first read, then holds that one instance for
        /// the life of the process.
        /// </summary>
        private static CheckPointTypeCreator _manager { get; set; }

        /// <summary>
        /// Returns the shared instance and creates it on first read. For example, the first read
        /// sees null, constructs an instance, stores it in _manager and returns it; a second read
        /// finds _manager set and returns the same reference without constructing anything.
        /// </summary>
        public static CheckPointTypeCreator Manager
        {
            get
            {
                // The null test makes creation lazy: nothing is built until a caller first asks,
                // and every later read skips construction.
                if (_manager == null)
                    _manager = new CheckPointTypeCreator();

                return _manager;
            }
        }

        /// <summary>
        /// Goods receipt PO checkpoints. Document-level cases carry series, business partner code
        /// and base document entry. Picking cases add the base line number, item, warehouse, bin
        /// and quantity. For example, PickingQuantityForItemBatch gives 6 base entries plus 9 case
        /// entries, 15 in all, while BeforeSUSave gives 6 plus SUCode, 7 in all.
        /// </summary>
        public List<KeyValuePair<string, string>> GetGoodsReceiptPOCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            // A new list is made on every call, so a caller may change the returned list without
            // affecting what later calls return.
            var lp = new List<KeyValuePair<string, string>>();

            // Base entries are added before the switch, so they always occupy indexes 0 to 5 and
            // the checkpoint-specific entries start at index 6.
            AddBaseParameters(lp);

            // There is no default branch. A type with no case here, such as WarehouseSelection,
            // passes through the switch untouched, and the method returns just the six base
            // entries.
            switch (checkPointType)
            {
                // Adding a line gets document context (series, business partner, base document)
                // plus item and warehouse: 5 case entries, 11 with the base ones.
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Batch and serial picking share this branch and so get identical lists.
                // DistNumber is the only entry that separates them from the
                // PickingQuantityForItemNone branch below.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // Same as the batch/serial branch without DistNumber: 8 case entries, 14 in total.
                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // Saving the document gets only document-level values, with no item, line or
                // quantity data.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    break;

                // Of the goods receipt and return methods, only this one and
                // GetGoodsReceiptPOSUCheckPointParameters have a BeforeSUSave case; here it adds
                // only SUCode.
                case CheckPointTypeEnum.BeforeSUSave:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    break;

                // Item selection adds only ItemCode, giving 7 entries. Most methods in this class
                // have an ItemSelect case of this same form.
                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Goods receipt without a PO. It has the same cases as
        /// GetGoodsReceiptPOCheckPointParameters apart from BeforeSUSave, but no case adds
        /// BaseDocEntry or BaseDocLineNum. For example, PickingQuantityForItemBatch gives 6 base
        /// plus 7 case entries, 13 in all.
        /// </summary>
        public List<KeyValuePair<string, string>> GetGoodsReceiptCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Batch/serial picking puts DistNumber, BinAbsEntry and Quantity after the
                // document and item values, with no reference to a base document line.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // PickingQuantityForItemNone repeats the branch above without DistNumber: 6 case
                // entries, 12 in total.
                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // BeforeSaveDocument carries only series and business partner, so it totals 8
                // entries.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Return checkpoints. Each case and its entries match
        /// GetGoodsReceiptPOCheckPointParameters, except that there is no BeforeSUSave case, so
        /// that type yields only the six base entries here.
        /// </summary>
        public List<KeyValuePair<string, string>> GetReturnCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Nine case entries, 15 in total, including BaseDocLineNum, which ties the picked
                // quantity to one line of the base document.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;
                // The none-managed case has the same 8 entries as the batch/serial case above
                // minus DistNumber.
                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // BeforeSaveDocument: series, business partner and base document, 9 entries in
                // all.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    break;
                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Builds the same list as GetReturnCheckPointParameters for every checkpoint type. The two
        /// methods share no code, so a change meant for both must be written in both.
        /// </summary>
        public List<KeyValuePair<string, string>> GetReturnPOCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Batch and serial picking: 9 case entries, 15 in total, with DistNumber placed
                // after WhsCode.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    break;
                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Inventory transfer. No case adds CardCode. There are SU cases: BeforeAddExistingSU and
        /// SUSelected both add SUCode and SSCC, and BeforeSUSave adds SSCC alone. For example,
        /// SUSelected yields 6 + 2 = 8 entries.
        /// </summary>
        public List<KeyValuePair<string, string>> GetInventoryTransferCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Batch and serial picking get 8 case entries, 14 in total, starting with
                // DocumentSeries and BaseDocEntry.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;
                // Same as the batch/serial branch without DistNumber: 7 case entries, 13 in total.
                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    break;

                // Two checkpoint types share this branch, so any change here changes both lists.
                case CheckPointTypeEnum.BeforeAddExistingSU:
                case CheckPointTypeEnum.SUSelected:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.SSCC);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;

                // Here BeforeSUSave carries only SSCC, whereas in
                // GetGoodsReceiptPOCheckPointParameters the same type carries SUCode.
                case CheckPointTypeEnum.BeforeSUSave:
                    lp.Add(ExtraFieldSQL.Parameters.SSCC);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Goods issue. No case adds CardCode, and the picking cases carry no base document
        /// reference. The method also has cases for taking an SU or its content and for selecting
        /// items and quantities inside an SU.
        /// </summary>
        public List<KeyValuePair<string, string>> GetGoodsIssueCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Batch and serial picking: 6 case entries, 12 in total.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // The only case in this method that adds BaseDocEntry.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    break;

                // Adding an existing SU and adding content from an SU share this branch: SU,
                // warehouse and bin absolute entry, but not the bin code.
                case CheckPointTypeEnum.BeforeAddExistingSU:
                case CheckPointTypeEnum.BeforeAddContentFromSU:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    break;

                // SUItemSelect gets item and warehouse but no SUCode. SUItemQtySelected below adds
                // SUCode, Quantity and DistNumber.
                case CheckPointTypeEnum.SUItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Five case entries, 11 in total. DistNumber comes last, after Quantity, whereas
                // the picking branches put it before BinAbsEntry and Quantity.
                case CheckPointTypeEnum.SUItemQtySelected:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Delivery. Picking cases put ItemCode and WhsCode right after DocumentSeries, before
        /// CardCode, and add pick-list references PickAbsEntry and PickLineNum. For example, batch
        /// picking adds 11 entries, 17 in all.
        /// </summary>
        public List<KeyValuePair<string, string>> GetDeliveryCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Entries are appended in the order written, so ItemCode sits at index 7 here
                // rather than after CardCode as in the goods receipt methods.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.PickAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PickLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // Same ten entries as batch/serial minus DistNumber, 16 in total.
                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.PickAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PickLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // BeforeSaveDocument here also carries PickAbsEntry: 4 case entries, 10 in total.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PickAbsEntry);
                    break;

                // BeforeAddExistingSU adds only SUCode, without the warehouse and bin that
                // GetGoodsIssueCheckPointParameters adds for the same type.
                case CheckPointTypeEnum.BeforeAddExistingSU:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    break;
                
                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;

                // The case is present but empty, so BeforeSUSave returns only the six base
                // entries, the same result as having no case at all.
                case CheckPointTypeEnum.BeforeSUSave:
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Pick-and-pack. Its picking, BeforeSaveDocument and ItemSelect cases match
        /// GetDeliveryCheckPointParameters entry for entry. AddNewItemOnTheList,
        /// BeforeAddExistingSU and BeforeSUSave have no case here and return only the base six.
        /// </summary>
        public List<KeyValuePair<string, string>> GetPickAndPackCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.PickAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PickLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.PickAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PickLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PickAbsEntry);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Stock counting. Each case adds only the value its checkpoint concerns.
        /// StockCountingDocEntry is used where other methods use BaseDocEntry, and no case adds
        /// DocumentSeries.
        /// </summary>
        public List<KeyValuePair<string, string>> GetGEtStockCountingCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();
            AddBaseParameters(lp);

            switch (checkPointType)
            {
                // BeforeBaseDocumentSelection and BeforeSaveDocument (below) each add only
                // StockCountingDocEntry, so both give 7 entries.
                case CheckPointTypeEnum.BeforeBaseDocumentSelection:
                    lp.Add(ExtraFieldSQL.Parameters.StockCountingDocEntry);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;

                // Batch, serial and none picking are handled separately here. Batch gets
                // DistNumber and Quantity (8 entries), serial only DistNumber (7), none only
                // Quantity (7).
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.WarehouseSelection:
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // BinSelection adds both BinAbsEntry and BinCode, 8 in total. SUNewSUParameters
                // adds only BinAbsEntry for the same type.
                case CheckPointTypeEnum.BinSelection:
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BinCode);
                    break;

                // AddNewItemOnTheList adds only ItemCode, the same list as ItemSelect.
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;

                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.StockCountingDocEntry);
                    break;

                // BeforeAddExistingSU and SUSelected give identical lists through separate cases.
                case CheckPointTypeEnum.BeforeAddExistingSU:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    break;

                case CheckPointTypeEnum.SUSelected:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Pick-order flow. Entries point at the order and its line through PFPickOrderDocEntry and
        /// PFPickOrderLineNum, plus MorDocEntry, with MorLineNum also on picking. There is no
        /// AddNewItemOnTheList case, so that type gives only the base six.
        /// </summary>
        public List<KeyValuePair<string, string>> GetPFPickOrderCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                // Ten case entries, 16 in total. MorLineNum appears only in the picking cases of
                // this method.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // BeforeSaveDocument includes PFPickOrderLineNum but not MorLineNum: 4 case
                // entries, 10 in total.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    break;

                // Both SU-adding checkpoints get order, order line, SU, warehouse and bin absolute
                // entry.
                case CheckPointTypeEnum.BeforeAddExistingSU:
                case CheckPointTypeEnum.BeforeAddContentFromSU:
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    break;

                // Unlike most methods, ItemSelect here also adds order references: 4 case entries,
                // 10 in total.
                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    break;
                
                // SUSelected, SUItemSelect and SUItemQtySelected each start with the order and
                // order line, then add SU and item values.
                case CheckPointTypeEnum.SUSelected:
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    break;

                case CheckPointTypeEnum.SUItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;

                // This branch appends ItemCode before SUCode, the reverse of SUItemSelect above,
                // so the two lists differ in position as well as in content.
                case CheckPointTypeEnum.SUItemQtySelected:
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Pick-receipt checkpoints. The picking cases have the same shape as in
        /// GetPFPickOrderCheckPointParameters, with PFPickReceiptDocEntry and PFPickReceiptLineNum
        /// in place of the order values. There are no SU cases, and ItemSelect adds only ItemCode.
        /// </summary>
        public List<KeyValuePair<string, string>> GetPFPickReceiptCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                // Ten case entries, 16 in total, with MorDocEntry and MorLineNum after the receipt
                // line.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickReceiptLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickReceiptLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // BeforeSaveDocument has no line number of either kind: 3 case entries, 9 in
                // total.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Dispatch control covers only picking and ItemSelect. Picking cases add CheckQuantity
        /// after Quantity and have no BinAbsEntry. For example, batch picking adds 8 entries (14 in
        /// total) and none picking adds 7 (13 in total).
        /// </summary>
        public List<KeyValuePair<string, string>> GetDispachControlCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    lp.Add(ExtraFieldSQL.Parameters.CheckQuantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    lp.Add(ExtraFieldSQL.Parameters.CheckQuantity);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Inventory transfer request. All three picking types share one branch with no DistNumber,
        /// so a batch or serial pick gets the same list as a none pick: 4 case entries, 10 in
        /// total.
        /// </summary>
        public List<KeyValuePair<string, string>> GetInventoryTransferRequestCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // BeforeSaveDocument carries both the source WhsCode and ToWhsCode.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.ToWhsCode);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Same as GetInventoryTransferRequestCheckPointParameters, with MorDocEntry and MorLineNum
        /// added to picking and MorDocEntry added to BeforeSaveDocument. AddNewItemOnTheList and
        /// ItemSelect are identical in the two methods.
        /// </summary>
        public List<KeyValuePair<string, string>> GetInventoryTransferRequestFromMorCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // Six case entries, 12 in total. The three picking types again share one list with
                // no DistNumber.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.MorLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // BeforeSaveDocument: series, MorDocEntry, WhsCode and ToWhsCode, 10 entries in
                // all.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.MorDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.ToWhsCode);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Builds the same list as GetSAPIssueForProductionCheckPointParameters for every
        /// checkpoint type, using SAPIssueForProductionDocEntry and SAPIssueForProductionLineNum as
        /// its document references.
        /// </summary>
        public List<KeyValuePair<string, string>> GetSAPReceiptFromProductionCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                // Batch and serial picking: 8 case entries, 14 in total.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // BeforeSaveDocument puts CardCode after the document entry, giving 3 case
                // entries.
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Production issue. Picking cases refer to the document and its line through the
        /// SAPIssueForProduction values. There is no AddNewItemOnTheList case.
        /// </summary>
        public List<KeyValuePair<string, string>> GetSAPIssueForProductionCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                // The none-managed case repeats batch/serial without DistNumber: 7 case entries,
                // 13 in total.
                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Only BeforeSaveDocument adds anything (SerialiationInputDocEntry, ItemCode and Revision,
        /// 9 in total); every other type gives the base six.
        /// </summary>
        public List<KeyValuePair<string, string>> GetGetSerializationInputDocCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.SerialiationInputDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.Revision);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// New SU. No case adds document series or business partner. Picking cases carry item,
        /// warehouse, bin and quantity, and there are separate cases for warehouse, bin and batch
        /// selection.
        /// </summary>
        public List<KeyValuePair<string, string>> SUNewSUParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // BeforeSUSave reports SU, warehouse and bin code, while the picking cases below
                // use BinAbsEntry.
                case CheckPointTypeEnum.BeforeSUSave:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinCode);
                    break;

                case CheckPointTypeEnum.BeforeAddExistingSU:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    break;

                // Batch and serial picking share 5 case entries, 11 in total.
                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.WarehouseSelection:
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // BinSelection adds BinAbsEntry only.
                case CheckPointTypeEnum.BinSelection:
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    break;

                // BatchSelection matches the batch picking branch without Quantity: 4 case
                // entries, 10 in total.
                case CheckPointTypeEnum.BatchSelection:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Closing an SU: only BeforeSUSave adds entries, the same three as in SUNewSUParameters;
        /// every other type returns the base six.
        /// </summary>
        public List<KeyValuePair<string, string>> SUCloseSUParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.BeforeSUSave:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinCode);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// SU wizard. It has the same cases as SUNewSUParameters except WarehouseSelection,
        /// BinSelection and BatchSelection, which here return only the base six.
        /// </summary>
        public List<KeyValuePair<string, string>> SUWizardParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                case CheckPointTypeEnum.BeforeSUSave:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinCode);
                    break;

                case CheckPointTypeEnum.BeforeAddExistingSU:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// SU info. It matches SUWizardParameters and adds BeforeAddContentFromSU, whose list
        /// equals that of BeforeSUSave.
        /// </summary>
        public List<KeyValuePair<string, string>> SUInfoParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // BeforeAddContentFromSU uses BinCode, unlike GetGoodsIssueCheckPointParameters,
                // which uses BinAbsEntry for the same type.
                case CheckPointTypeEnum.BeforeAddContentFromSU:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinCode);
                    break;

                case CheckPointTypeEnum.BeforeSUSave:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinCode);
                    break;

                case CheckPointTypeEnum.BeforeAddExistingSU:
                    lp.Add(ExtraFieldSQL.Parameters.SUCode);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Goods receipt PO with SUs. The first five cases match
        /// GetGoodsReceiptPOCheckPointParameters. BeforeSUSave differs there, and BinSelection,
        /// WarehouseSelection and SUWizardSUCount are added.
        /// </summary>
        public List<KeyValuePair<string, string>> GetGoodsReceiptPOSUCheckPointParameters(CheckPointTypeEnum checkPointType)
        {
            var lp = new List<KeyValuePair<string, string>>();

            AddBaseParameters(lp);

            switch (checkPointType)
            {
                case CheckPointTypeEnum.AddNewItemOnTheList:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemBatch:
                case CheckPointTypeEnum.PickingQuantityForItemSerial:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.DistNumber);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.PickingQuantityForItemNone:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    lp.Add(ExtraFieldSQL.Parameters.Quantity);
                    break;

                case CheckPointTypeEnum.BeforeSaveDocument:
                    lp.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    lp.Add(ExtraFieldSQL.Parameters.CardCode);
                    lp.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    break;

                case CheckPointTypeEnum.ItemSelect:
                    lp.Add(ExtraFieldSQL.Parameters.ItemCode);
                    break;

                case CheckPointTypeEnum.BinSelection:
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    break;

                case CheckPointTypeEnum.WarehouseSelection:
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    break;

                // BeforeSUSave carries WhsCode and BinAbsEntry but no SUCode, 8 entries in total.
                case CheckPointTypeEnum.BeforeSUSave:
                    lp.Add(ExtraFieldSQL.Parameters.WhsCode);
                    lp.Add(ExtraFieldSQL.Parameters.BinAbsEntry);
                    break;

                // SUWizardSUCount adds only SUCount, 7 in total.
                case CheckPointTypeEnum.SUWizardSUCount:
                    lp.Add(ExtraFieldSQL.Parameters.SUCount);
                    break;
            }

            return lp;
        }

        /// <summary>
        /// Packaging. Two checkpoint types each add one entry after the base six. The local is
        /// named list rather than lp, with the same behaviour.
        /// </summary>
        public List<KeyValuePair<string, string>> PackagingParameters(CheckPointTypeEnum checkPointType)
        {
            var list = new List<KeyValuePair<string, string>>();

            AddBaseParameters(list);

            switch (checkPointType)
            {
                // PackagingMerge adds only PackagingPackIntruction, 7 entries in total.
                case CheckPointTypeEnum.PackagingMerge:
                    list.Add(ExtraFieldSQL.Parameters.PackagingPackIntruction);
                    break;

                case CheckPointTypeEnum.PackagingScanBoxes:
                    list.Add(ExtraFieldSQL.Parameters.PackagingScannedBoxId);
                    break;
            }

            return list;
        }

        /// <summary>
        /// Appends the six entries that begin every list, always in this order: Guid,
        /// TransactionWMS, UserId, UserNameSAP, UserNameWMS, DeviceId. It appends to the list
        /// passed in without clearing it, so the list must be non-null and its earlier contents
        /// stay ahead of these six. Each public method calls it once, on a freshly created list.
        /// </summary>
        private void AddBaseParameters(List<KeyValuePair<string, string>> list)
        {
            list.Add(ExtraFieldSQL.Parameters.Guid);
            list.Add(ExtraFieldSQL.Parameters.TransactionWMS);
            list.Add(ExtraFieldSQL.Parameters.UserId);
            list.Add(ExtraFieldSQL.Parameters.UserNameSAP);
            list.Add(ExtraFieldSQL.Parameters.UserNameWMS);
            list.Add(ExtraFieldSQL.Parameters.DeviceId);
        }
    }
}
