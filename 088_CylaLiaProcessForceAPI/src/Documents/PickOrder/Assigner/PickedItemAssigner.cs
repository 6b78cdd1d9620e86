/*
 * Builds the picked-item rows of a Pick Order UDO from picked goods, either loose items or whole
 * licence plates, and checks whether one picked entry fits a given required-item line. Both public
 * methods first read the required item's code from the stored required-item table. They then
 * compare it with the picked item code or, for a licence plate, with every item code on the plate.
 * Assignment pairs each required line number with each picked entry and writes rows through a
 * shared helper that reuses a single blank row. It tallies quantities per required line in a
 * holder, and pushes those totals onto the document before any save.
 */
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.LicencePlate;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PickOrder.Assigner
{
    /// <summary>
    /// Provides methods for assigning of Picked Items to Pick Order document and saving of Pick Order UDO.
    /// </summary>
    public class PickedItemAssigner
    {
        #region Licence Plate Verification
        /// <summary>
        /// Validates if given License Plate contains only Required Items compatible with thus given Item Code.
        /// </summary>
        /// <param name="lpCode">Transient Code of the License Plate provided by user.</param>
        /// <param name="itemCode">Item Code of Required Item.</param>
        private static bool ValidateLicensePlate(string Token, string lpCode, string itemCode)
        {
            // The plate is loaded by the key taken from the picked code, so lpCode is the
            // item-master style code of the plate, not the plate key itself.
            ILicencePlate licensePlate = UdoFactoryClass.CreateDocument(Token, ObjectTypes.LicensePlate) as ILicencePlate;

            licensePlate.GetByKey(LicencePlateManager.ExtractLicencePlateCodeFromOITMCode(lpCode));

            if (licensePlate == null)
            {
                return false;
            }

            // A plate with no item rows is rejected, so an empty plate never fits any required
            // item.
            if (licensePlate.Items.Count == 0)
            {
                return false;
            }

            // Rows with an empty U_ItemCode are skipped, and any other code must equal itemCode;
            // with itemCode "A", plate rows "A", "", "A" pass while "A", "B" fail on the second
            // row.
            for (int i = 0; i < licensePlate.Items.Count; i++)
            {
                licensePlate.Items.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(licensePlate.Items.U_ItemCode) && (licensePlate.Items.U_ItemCode != itemCode))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion Licence Plate Verification

        #region Handlers
        /// <summary>
        /// Retrieves an Item Code of particular Required Item specified by its U_LineNum value.
        /// </summary>
        private static string GetRequiredItemCode(IPickOrder pickOrder, int lineNo)
        {
            // Line numbers of zero or below return an empty string without touching the database,
            // and an empty code then matches no picked item code that is set.
            if (lineNo <= 0)
            {
                return string.Empty;
            }

            // Reads the stored row of the required-item table by U_LineNum and the document's
            // DocEntry, so it sees saved data rather than the in-memory RequiredItems collection.
            return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(pickOrder.Token, "@CT_PF_POR1", "U_ItemCode",
                      new string[] { "U_LineNum", "DocEntry" },
                      new object[] { lineNo, pickOrder.DocEntry });
        }

        /// <summary>
        /// Assigns an managed by Batch Numbers Item to Pick Order.
        /// </summary>
        private static bool AssignBatchNumberManagedItem(IPickOrder pickOrder, int reqItemLineNo, PickedItem pickedItem,
                                                         ILicencePlate licensePlate, int currentLicPlateItemCode,
                                                         ref RequiredItemQuantityHolder quantityHolder)
        {
            // Set to true once at least one batch row was written, which lets the caller mark the
            // whole assignment as changed.
            bool assigned = false;

            for (int i = 0; i < licensePlate.BatchNumbers.Count; i++)
            {
                licensePlate.BatchNumbers.SetCurrentLine(i);

                // Only batch rows belonging to the given plate item row are copied, and each match
                // becomes its own picked row; two batches of 4 and 6 give two rows and add 4 and 6
                // to the required line's tally.
                if (licensePlate.BatchNumbers.U_LplItmsCode == currentLicPlateItemCode)
                {
                    AddPickedItemRow(pickOrder);
                    pickOrder.PickedItems.U_ItemCode = pickedItem.ItemCode;
                    pickOrder.PickedItems.U_LicPlateItemCode = currentLicPlateItemCode;
                    // The serial fields are cleared explicitly because a reused blank row or a new
                    // row must not carry serial data next to a batch number.
                    pickOrder.PickedItems.U_SnSysNumber = 0;
                    pickOrder.PickedItems.U_SnDistNumber = string.Empty;
                    pickOrder.PickedItems.U_SnMnfNumber = string.Empty;
                    pickOrder.PickedItems.U_SnLotNumber = string.Empty;
                    pickOrder.PickedItems.U_BnDistNumber = licensePlate.BatchNumbers.U_BnDistNumber;
                    pickOrder.PickedItems.U_Quantity = licensePlate.BatchNumbers.U_Qty;
                    quantityHolder.SetPickedQuantity(reqItemLineNo, licensePlate.BatchNumbers.U_Qty);
                    pickOrder.PickedItems.U_ReqItmLn = reqItemLineNo;

                    assigned = true;
                }
            }

            return assigned;
        }

        /// <summary>
        /// Assigns an managed by Serial Numbers Item to Pick Order.
        /// </summary>
        private static bool AssignSerialNumberManagedItem(IPickOrder pickOrder, int reqItemLineNo, PickedItem pickedItem,
                                                          ILicencePlate licensePlate, int currentLicPlateItemCode,
                                                          ref RequiredItemQuantityHolder quantityHolder)
        {
            // Set to true once at least one serial row was written.
            bool assigned = false;

            for (int i = 0; i < licensePlate.SerialNumbers.Count; i++)
            {
                licensePlate.SerialNumbers.SetCurrentLine(i);

                // Each serial on the matching plate item row becomes one picked row of quantity 1,
                // so a plate row holding three serials adds three rows and 3 to the tally.
                if (licensePlate.SerialNumbers.U_LplItmsCode == currentLicPlateItemCode)
                {
                    AddPickedItemRow(pickOrder);
                    pickOrder.PickedItems.U_ItemCode = pickedItem.ItemCode;
                    pickOrder.PickedItems.U_LicPlateItemCode = currentLicPlateItemCode;
                    pickOrder.PickedItems.U_SnSysNumber = licensePlate.SerialNumbers.U_SnSysNumber;
                    pickOrder.PickedItems.U_SnDistNumber = licensePlate.SerialNumbers.U_SnDistNumber;
                    pickOrder.PickedItems.U_SnMnfNumber = licensePlate.SerialNumbers.U_SnMnfSerial;
                    pickOrder.PickedItems.U_SnLotNumber = licensePlate.SerialNumbers.U_SnLotNumber;
                    // The batch field is cleared so the row is marked as serial-managed only.
                    pickOrder.PickedItems.U_BnDistNumber = string.Empty;
                    pickOrder.PickedItems.U_Quantity = 1;
                    quantityHolder.SetPickedQuantity(reqItemLineNo, 1);
                    pickOrder.PickedItems.U_ReqItmLn = reqItemLineNo;

                    assigned = true;
                }
            }

            return assigned;
        }

        /// <summary>
        /// Checks if new Picked Item record can be added or particular older Picked Item record must be updated.
        /// </summary>
        private static void AddPickedItemRow(IPickOrder pickOrder)
        {
            // When the collection has exactly one line and its U_ItemCode is empty, that line is
            // reused instead of adding a row, so the blank first line of a fresh document is
            // filled rather than left behind; any other count, including zero, adds a line.
            if (pickOrder.PickedItems.Count == 1)
            {
                // The callers write fields straight after this call, so those values land on
                // whichever line is current when it returns.
                pickOrder.PickedItems.SetCurrentLine(0);
                if (!string.IsNullOrEmpty(pickOrder.PickedItems.U_ItemCode))
                {
                    pickOrder.PickedItems.Add();
                }
            }
            else
            {
                pickOrder.PickedItems.Add();
            }
        }
        #endregion Handlers

        #region Implementation
        /// <summary>
        /// Validates if given Picked Item can be assigned to particular Required Item specified by its U_LineNum value.
        /// </summary>
        /// <param name="pickOrder">UDO object related to Pick Order document.</param>
        /// <param name="requiredItemLineNo">U_LineNum value of Required Item.</param>
        /// <param name="pickedItemData">UDO object related to Picked Item.</param>
        [Log("extreeme")]
        public static bool ValidatePickedItem(string Token, IPickOrder pickOrder, int requiredItemLineNo, PickedItem pickedItemData)
        {
            // These argument checks sit outside the try block, so their exceptions reach the
            // caller unwrapped.
            if (pickOrder == null)
            {
                throw new Exception("The Pick Order UDO object cannot be null.");
            }
            if (requiredItemLineNo <= 0)
            {
                throw new Exception("The U_LineNum value of given Required Item is invalid.");
            }

            bool isRequiredItemInPickOrder = false;

            // The loop does not stop on a match; it only records whether any required row carries
            // the given U_LineNum.
            for (int i = 0; i < pickOrder.RequiredItems.Count; i++ )
            {
                pickOrder.RequiredItems.SetCurrentLine(i);
                if (pickOrder.RequiredItems.U_LineNum == requiredItemLineNo)
                {
                    isRequiredItemInPickOrder = true;
                }
            }

            if (!isRequiredItemInPickOrder)
            {
                throw new Exception("There is no Required Item with given U_LineNum value in Pick Order UDO object.");
            }

            if (pickedItemData == null)
            {
                throw new Exception("The Picked Item data cannot be null.");
            }
            // A batch number together with a serial system number above zero is refused, since a
            // picked row holds only one kind of tracking.
            if (!string.IsNullOrEmpty(pickedItemData.BnDistNumber) && pickedItemData.SnSysNumber > 0)
            {
                throw new Exception("The Picked Item data cannot be set as managed simultaneously by Serial Numbers and Batch Numbers.");
            }

            try
            {
                // The required code comes from the database, so a required line that exists only
                // in memory yields no stored row.
                string reqItemCode = GetRequiredItemCode(pickOrder, requiredItemLineNo);

                // A licence plate is judged only by whether all its item rows carry the required
                // item code; its batch or serial data is not checked here.
                if (pickedItemData.IsLicensePlate)
                {
                    return (ValidateLicensePlate(Token, pickedItemData.ItemCode, reqItemCode)) ? true : false;
                }

                // A loose item must have exactly the required item code; otherwise the method
                // returns false without loading the item master.
                if (pickedItemData.ItemCode == reqItemCode)
                {
                    // The item master is read through the company connection of Token to check how
                    // the item is managed.
                    Items itemData = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems);

                    itemData.GetByKey(pickedItemData.ItemCode);

                    // Supplying a batch number for an item whose master says it is not
                    // batch-managed is an error.
                    if (!string.IsNullOrEmpty(pickedItemData.BnDistNumber))
                    {
                        if (itemData.ManageBatchNumbers == BoYesNoEnum.tNO)
                        {
                            throw new Exception("Picked Item is not managed by Batch Numbers despite it was defined as managed by Batch Numbers for validation.");
                        }
                    }
                    // Supplying a serial system number for an item whose master says it is not
                    // serial-managed is an error.
                    if (pickedItemData.SnSysNumber > 0)
                    {
                        if (itemData.ManageSerialNumbers == BoYesNoEnum.tNO)
                        {
                            throw new Exception("Picked Item is not managed by Serial Numbers despite it was defined as managed by Serial Numbers for validation.");
                        }
                    }
                    // When any tracking value was supplied, the item must be managed by at least
                    // one of batch or serial numbers.
                    if (!(string.IsNullOrEmpty(pickedItemData.BnDistNumber)) || pickedItemData.SnSysNumber > 0)
                    {
                        if (itemData.ManageBatchNumbers == BoYesNoEnum.tNO && itemData.ManageSerialNumbers == BoYesNoEnum.tNO)
                        {
                            throw new Exception("This Picked Item is not managed by Batch Numbers and either Serial Numbers as it was defined for validation.");
                        }
                    }

                    // Reached when the codes match and the supplied tracking values agree with the
                    // item master; an item without tracking values passes with no further check.
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Every exception raised inside the try block, including the management mismatches
                // above, is wrapped into this generic exception with the original as inner
                // exception.
                throw new Exception("An unexpected error occurred while Picked Item data was validating.",ex);
            }
        }

        /// <summary>
        /// Assigns one or more of Picked Items to one or more of Required Items in particular Pick Order UDO.
        /// </summary>
        /// <param name="pickOrder">UDO object related to Pick Order document.</param>
        /// <param name="requiredItemsLineNumbers">U_LineNum values of each of involved Required Items.</param>
        /// <param name="pickedItems">List of Picked Item to be assigned.</param>
        [Log("extreeme")]
        public static bool AssignPickedItems(IPickOrder pickOrder, List<int> requiredItemsLineNumbers, List<PickedItem> pickedItems, bool forceUpdate = true)
        {
            // The token for plate and database access is taken from the Pick Order object, so
            // pickOrder must be a UDOBean.
            string Token = (pickOrder as UDOBean).Token;

            /* Quantity holder declaration and initialization. */
            RequiredItemQuantityHolder quantityHolder = new RequiredItemQuantityHolder(requiredItemsLineNumbers);
            // Becomes true when any row is written, and decides both the return value and whether
            // totals are pushed and the document saved.
            bool assigned = false;

            if (requiredItemsLineNumbers == null || requiredItemsLineNumbers.Count == 0)
            {
                return false;
            }
            if (pickedItems == null || pickedItems.Count == 0)
            {
                return false;
            }

            try
            {
                // Every required line is paired with every picked entry, so one picked item whose
                // code matches two required lines is written twice, once per line.
                foreach (int reqItemLineNo in requiredItemsLineNumbers)
                {
                    string reqItemCode = GetRequiredItemCode(pickOrder, reqItemLineNo);

                    foreach (PickedItem pickedItemData in pickedItems)
                    {
                        if (pickedItemData.IsLicensePlate)
                        {
                            // A plate that holds any item other than the required one is skipped
                            // whole for this required line.
                            if (ValidateLicensePlate(Token, pickedItemData.ItemCode, reqItemCode))
                            {
                                ILicencePlate licensePlate = UdoFactoryClass.CreateDocument(Token, ObjectTypes.LicensePlate) as ILicencePlate;

                                licensePlate.GetByKey(LicencePlateManager.ExtractLicencePlateCodeFromOITMCode(pickedItemData.ItemCode));

                                if (licensePlate == null)
                                {
                                    throw new UDOException(string.Format("The data for particular License Plate Code value ({0}) could not be retrieved.", pickedItemData.ItemCode), "PickOrder");
                                }

                                for (int i = 0; i < licensePlate.Items.Count; i++)
                                {
                                    licensePlate.Items.SetCurrentLine(i);
                                    // Only plate item rows carrying the required code are
                                    // assigned, each according to its management type.
                                    if (!string.IsNullOrEmpty(licensePlate.Items.U_ItemCode) && (licensePlate.Items.U_ItemCode == reqItemCode))
                                    {
                                        // Management types other than the three handled strings
                                        // write nothing.
                                        switch (licensePlate.Items.U_MngType)
                                        {
                                            //Handling of plain Items.
                                            case "None":
                                                AddPickedItemRow(pickOrder);
                                                pickOrder.PickedItems.U_ItemCode = pickedItemData.ItemCode;
                                                pickOrder.PickedItems.U_LicPlateItemCode = licensePlate.Items.U_LplItmsCode;
                                                pickOrder.PickedItems.U_SnSysNumber = 0;
                                                pickOrder.PickedItems.U_SnDistNumber = string.Empty;
                                                pickOrder.PickedItems.U_SnMnfNumber = string.Empty;
                                                pickOrder.PickedItems.U_SnLotNumber = string.Empty;
                                                pickOrder.PickedItems.U_BnDistNumber = string.Empty;
                                                // A plain item row is assigned in full, taking the
                                                // plate row's quantity.
                                                pickOrder.PickedItems.U_Quantity = licensePlate.Items.U_Qty;
                                                quantityHolder.SetPickedQuantity(reqItemLineNo, licensePlate.Items.U_Qty);
                                                pickOrder.PickedItems.U_ReqItmLn = reqItemLineNo;

                                                assigned = true;
                                                break;

                                            //Handling of Items managed by Serial Numbers.
                                            case "SerialNumbers":
                                                if (AssignSerialNumberManagedItem(pickOrder, reqItemLineNo, pickedItemData, licensePlate, licensePlate.Items.U_LplItmsCode, ref quantityHolder))
                                                {
                                                    assigned = true;
                                                }
                                                break;

                                            //Handling of Items managed by Batch Numbers.
                                            case "BatchNumbers":
                                                if (AssignBatchNumberManagedItem(pickOrder, reqItemLineNo, pickedItemData, licensePlate, licensePlate.Items.U_LplItmsCode, ref quantityHolder))
                                                {
                                                    assigned = true;
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                            // A licence plate entry never falls through to the loose-item handling
                            // below, whether or not it matched.
                            continue;
                        }

                        if (pickedItemData.ItemCode == reqItemCode)
                        {
                            AddPickedItemRow(pickOrder);
                            pickOrder.PickedItems.U_ItemCode = pickedItemData.ItemCode;
                            // The value -100 is written in place of a plate item code for items
                            // not taken from a plate.
                            pickOrder.PickedItems.U_LicPlateItemCode = -100;
                            // The quantity is set first from the picked entry and overwritten with
                            // 1 below for a serial, so a serial entry with quantity 5 is stored as
                            // 1.
                            pickOrder.PickedItems.U_Quantity = pickedItemData.Quantity;

                            // A batch entry clears the serial fields and stores its batch number;
                            // validation elsewhere keeps both kinds from being set together.
                            if (!string.IsNullOrEmpty(pickedItemData.BnDistNumber))
                            {
                                pickOrder.PickedItems.U_SnSysNumber = 0;
                                pickOrder.PickedItems.U_SnDistNumber = string.Empty;
                                pickOrder.PickedItems.U_SnMnfNumber = string.Empty;
                                pickOrder.PickedItems.U_SnLotNumber = string.Empty;
                                pickOrder.PickedItems.U_BnDistNumber = pickedItemData.BnDistNumber;
                            }
                            if (pickedItemData.SnSysNumber > 0)
                            {
                                pickOrder.PickedItems.U_SnSysNumber = pickedItemData.SnSysNumber;
                                pickOrder.PickedItems.U_SnDistNumber = pickedItemData.SnDistNumber;
                                pickOrder.PickedItems.U_SnMnfNumber = pickedItemData.SnMnfNumber;
                                pickOrder.PickedItems.U_SnLotNumber = pickedItemData.SnLotNumber;
                                pickOrder.PickedItems.U_BnDistNumber = string.Empty;
                                pickOrder.PickedItems.U_Quantity = 1;
                            }
                            
                            // The tally reads the quantity back from the row, so it matches what
                            // was stored after the serial override.
                            quantityHolder.SetPickedQuantity(reqItemLineNo, pickOrder.PickedItems.U_Quantity);
                            pickOrder.PickedItems.U_ReqItmLn = reqItemLineNo;

                            assigned = true;
                        }
                    }
                }

                /* If any Picked Items were assigned to Pick Order, update this UDO if requested. */
                if (assigned)
                {
                    // The per-line totals are pushed onto the required items only after all pairs
                    // are processed.
                    quantityHolder.UpdateRequiredItemsPickedQuantity(pickOrder);

                    // With forceUpdate false the rows and totals stay in memory and the caller
                    // must save the document.
                    if (forceUpdate)
                    {
                        pickOrder.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including from the save, is rethrown as a UDOException with the
                // original as inner exception.
                throw new UDOException("An error occurred while Picked Items were assigning to Pick Order UDO.", ex);
            }

            // False means no row matched, in which case the document was neither changed nor
            // saved.
            return assigned;
        }
        #endregion
    }
}
