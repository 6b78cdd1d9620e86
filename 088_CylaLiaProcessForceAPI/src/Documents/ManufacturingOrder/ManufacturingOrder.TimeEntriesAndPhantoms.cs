/*
 * Manages parts of a manufacturing order's lifecycle. Before the order proceeds, it finds open
 * temporary time bookings and closes them, asking the user first when the order was loaded from
 * the UI. It also expands phantom bill-of-materials lines into their child components and records
 * each expanded line in the Phantoms child table. The remaining members clear keys after a failed
 * transaction close, set defaults on Init, refuse deletion when the linked production order cannot
 * be cancelled, and derive the total quantity.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using SAPbobsCOM;
using BoYesNoEnum = SAPbobsCOM.BoYesNoEnum;
using CylaLia.Core.DI.Attributes;

#endregion

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder
    {
        /// <summary>
        /// GetOpenTempBookings returns the keys of open bookings and fills the employee ids through
        /// its out argument. From the UI, choosing button 1 ("Yes") closes the bookings and any
        /// other choice throws, which stops the caller's operation. Without the UI, the bookings
        /// are closed without asking.
        /// </summary>
        private void CheckTempEntriesCreated()
        {
            // The empty list is replaced by the out argument on the next line.
            var empls= new List<int>();
            var lst = GetOpenTempBookings(out empls);
            if (lst.Count == 0) return;
            if (LoadedFromUI)
            {
                
                if (((SAPbouiCOM.IApplication)ConnectionHolder.Application).MessageBox(
                    Translation.GetTranslatedMessage("CT_PF_CloseMORTimeegistryOpenMessage", GetEnploeesNames(empls)), 1,
                    Translation.GetTranslatedMessage("Yes"), Translation.GetTranslatedMessage("No"), "") == 1)
                    CloseTempTimeRegisters(lst);
                else
                    throw new UDOException(
                        Translation.GetTranslatedMessage("CT_PF_CloseMORTimeegistryOpenException", DocNum,
                            GetEnploeesNames(empls)), UdoName);
            }
            else
            {
                CloseTempTimeRegisters(lst);
            }
        }
        
        /// <summary>
        /// Joins the employee names with ", " and removes the trailing separator, so employees A
        /// and B give "A, B, " and then "A, B". An empty list returns string.Empty.
        /// </summary>
        private string GetEnploeesNames(List<int> empls)
        {
            string sNames = string.Empty;
            int i = 0;
            foreach (var empl in empls)
            {
              sNames+=CylaLia.Core.DI.Tools.ItemUtils.GetEmplName(this.Token, empl) +", ";
              ++i;
            }

            if (i > 0 || sNames.Length > 2)
                return sNames.Substring(0, sNames.Length - 2);
            else
                return string.Empty;

        }

        /// <summary>
        /// Sets each temporary registry entry's status to "C". If a transaction is already open,
        /// the work joins it and only the caller commits; otherwise this method starts its own
        /// transaction and commits it.
        /// </summary>
        private void CloseTempTimeRegisters(List<string> lst)
        {
            var fTransaction = ConnectionHolder.InTransaction(Token);
            try
            {
                if (!fTransaction) ConnectionHolder.StartTransaction(Token);

                foreach (string item in lst)
                {
                    ITimeTempRegEntry timeReg =
                        UdoFactoryClass.CreateDocument(Token, ObjectTypes.TimeTempRegEntry);
                    timeReg.GetByKey(item);
                    timeReg.U_Status = "C";
                    timeReg.Update();
                }

                if (!fTransaction) ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
            }
            catch (Exception oEx)
            {
                // This rolls back whatever transaction is open, including one the caller started,
                // and then rethrows the error wrapped in a UDOException.
                if (ConnectionHolder.InTransaction(Token)) ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                throw new UDOException(oEx.Message, oEx);
            }
        }
        
        /// <summary>
        /// A null list throws here rather than returning false.
        /// </summary>
        private bool ListNotEmpty(List<Tuple<string, string>> ls)
        {
            if (ls.Count != 0) return true;
            return false;
        }

        /// <summary>
        /// Each line with origin PhantomBom is validated, copied into Phantoms and replaced by its
        /// BOM children, which are scaled by the line's result and yield. Rows are only marked
        /// during the loop so the enumeration is not changed. They are then deleted from the
        /// highest index down, so marks at rows 1 and 3 delete row 3 first and row 1 keeps its
        /// position.
        /// </summary>
        private void ExpandPhantomItems()
        {
            var toRemove = new List<int>();
            var row = 0;
            foreach (IManufacturingOrderItems item in Items)
            {
                var itemCode = item.U_ItemCode;
                if (ItemPhantomBom(item))
                { 
                    var revision = item.U_Revision;
                    // An empty revision, or one with no matching technology row, stops the whole
                    // expansion.
                    if (string.IsNullOrEmpty(revision) || !RevisionIsValidForPhantomBom(revision, itemCode))
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RevisionNotExists", revision, itemCode), UDOCode);
                    
                    MovePhantomItemToWipItems(item);
                    
                    var bomCode = GetBillOfMaterialsCode(itemCode, revision);
                    IBillOfMaterial BOM = GetBillOfMaterialsByCode(Token, bomCode);
                    // The sequence is passed by ref so the copy routine can advance it as it adds
                    // child rows.
                    var sequnce = 1;
                    item.U_Sequence = 0;
                    CopyBillOfMaterialsChildsData(BOM, ref sequnce, item.U_Result, item.U_Yield, false);
                    toRemove.Add(row);
                }

                ++row;
            }

            foreach (int r in toRemove.OrderByDescending(x => x)) Items.DelRowAtPos(r);
        }

        private void MovePhantomItemToWipItems(IManufacturingOrderItems item)
        {
            // The field holds the highest existing phantom sequence before the new number is
            // fetched. After the row is filled, it is set to the new number.
            previousPhantomsSequenceNumber = Phantoms.Max(x => x.U_Sequence);
            var currentSequenceNumber = GetPhantomsSequenceNumber();

            Phantoms.U_Sequence = currentSequenceNumber;
            (Phantoms as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_ItemCode", item.U_ItemCode);
            Phantoms.U_Description = item.U_Description;
            // phantomFormula takes the new sequence number as its first format argument.
            Phantoms.U_Formula = string.Format(phantomFormula, currentSequenceNumber);
            Phantoms.U_Factor = item.U_Factor;
            Phantoms.U_FactorDescription = item.U_FactorDescription;
            Phantoms.U_Quantity = item.U_Quantity;
            Phantoms.U_Remarks = item.U_Remarks;
            // BaseLine keeps the line number of the MO line that the phantom came from.
            Phantoms.U_BaseLine = item.U_LineNum;
            Phantoms.U_InventoryUoM = item.U_InventoryUoM;
            Phantoms.U_Origin = ItemOriginType.Phantom;

            previousPhantomsSequenceNumber = currentSequenceNumber;
            Phantoms.Add();
        }

        private string GetBillOfMaterialsCode(string itemCode, string revision)
        {
            return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetBomCode(this.Token, itemCode, revision);
        }

        private bool ItemPhantomBom(IManufacturingOrderItems item)
        {
            if (item.U_Origin != ItemOriginType.PhantomBom) return false;
            return true;
        }

        private bool RevisionIsValidForPhantomBom(string revision, string itemCode)
        {
            
            var queryManagerProductionOrder = new QueryManager();
            queryManagerProductionOrder.SimpleTableName = "@CT_PF_IDT1";
            queryManagerProductionOrder.SetSimpleResultFields("Code");
            queryManagerProductionOrder.SetSimpleWhereFields("U_ParentItemCode", "U_Code");
            using (CTRecordset uRecordSet = queryManagerProductionOrder.ExecuteSimpleParameters(Token, itemCode, revision))
            {
                if (uRecordSet.RecordCount == 0) 
                    return false;
                else
                return true;
            }
        }

        public override void OnCloseTransactionFailed(CylaLia.BaseLayer.Connection.Transactions.TransactionNotifyEventArgs eventargs)
        {
            // DocEntry and DocNum are reset to 0 before the base handler runs.
            this.DocEntry = 0;
            this.DocNum = 0;
            base.OnCloseTransactionFailed(eventargs);
        }

        public override void Init()
        {
            // Base initialization runs first. The scheduling method is then written straight into
            // the field dictionary rather than set through a property.
            base.Init();
            this.AddDimensionsParams();
              this.FieldDictionary.SetValueWithoutHandling("U_SchedulingMtd", this.DataProvider.SchedulingMethod);
        }
        public override bool CanDelete()
        {
            // The cancel is attempted before any base check. Any nonzero result refuses deletion
            // without consulting the base class.
            if (new ProductionOrderSynchronizer(Token, DocEntry).Cancel() != 0) return false;
            return base.CanDelete();
        }
        
        internal void CalculateTotalQuantity()
        {
            // For example, an actual quantity of 100 with 5 reworked gives 95.
            TotalQty = U_ActualQty - U_ReworkQty;
        }
    }
}
