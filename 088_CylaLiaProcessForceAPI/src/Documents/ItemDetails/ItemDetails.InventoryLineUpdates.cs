/*
 * Loads an item's planning data and keeps its per-revision, per-warehouse inventory lines in step
 * with warehouse stock settings. GetItemMasterDataParams reads the item master table OITM and the
 * warehouse table OITW into an MRPParameters object. UpdateInventoryLines copies OITW stock levels
 * onto InventoryLines, one line per filled revision and warehouse pair that is not already
 * present. Other helpers hand whole-table updates to ItemDetailsQueries, generate a code for the
 * document's table and flag an intentional item code change. Every query filters on U_ItemCode, so
 * that must be set before any of them run.
 */
using CylaLia.ProcessForce.API.Documents._Item_Details_.ItemDetails;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using System.Linq;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using System.Data;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        #region Methods

        #region GetInventoryParameters

        
        /// <summary>
        /// Runs two queries keyed on U_ItemCode. If no OITM row matches, the parameters keep their
        /// defaults. Each OITM row overwrites the same fields, so if several rows came back, the
        /// last one's values would stand.
        /// </summary>
        private MRPParameters GetItemMasterDataParams() {
            MRPParameters par = new MRPParameters();
            QueryManager qmgrItem = new QueryManager();
            qmgrItem.SimpleTableName = "OITM";
            qmgrItem.SetSimpleResultFields(new string[] { "PlaningSys", //0 
                                                           "PrcrmntMtd", //1
                                                           "CompoWH",//2
                                                           "OrdrIntrvl", //3
                                                           "OrdrMulti",//4
                                                           "LeadTime", //5
                                                           "ToleranDay", //6
                                                           "U_ILeadTime",//7
                                                           "MinOrdrQty",//8
                                                           "U_MaxOrdrQty", //9
                                                           "U_ILeadTimeScope", //10
                                                           "MinLevel",
                                                           "MaxLevel",
                                                           "ReorderQty",
                                                           "ByWh"});
            qmgrItem.SetSimpleWhereFields(new string[] { "ItemCode" });
            using (CTRecordset rB = (CTRecordset)qmgrItem.ExecuteSimpleParameters(Token, this.U_ItemCode))
            {
                for (int i = 0; i < rB.RecordCount; i++)
                {
                    par.U_PlanningMethod = rB.Fields.Item("PlaningSys").Value;
                    par.U_ProcurementMethod = rB.Fields.Item("PrcrmntMtd").Value;
                    par.U_ComponentWH = rB.Fields.Item("CompoWH").Value;
                    par.U_OrderInterval = rB.Fields.Item("OrdrIntrvl").Value;
                    par.U_OrderMultiple = rB.Fields.Item("OrdrMulti").Value;
                    par.U_LeadTime = rB.Fields.Item("LeadTime").Value;
                    par.U_ToleranceDays = rB.Fields.Item("ToleranDay").Value;
                    par.U_ILeadTime = rB.Fields.Item("U_ILeadTime").Value;
                    par.U_MinOrderQty = rB.Fields.Item("MinOrdrQty").Value;
                    par.U_MaxOrderQty = rB.Fields.Item("U_MaxOrdrQty").Value;
                    par.U_ILeadTimeScope = rB.Fields.Item("U_ILeadTimeScope").Value;
                    // Only the exact value "Y" gives Yes. Any other value, including an empty one,
                    // gives No.
                    par.U_ManagInvByWhs = "Y" == rB.Fields.Item("ByWh").Value ? YesNoType.Yes : YesNoType.No;
                    par.U_MinStock = rB.Fields.Item("MinLevel").Value;
                    par.U_MaxStock = rB.Fields.Item("MaxLevel").Value;
                    par.U_ReqStock = rB.Fields.Item("ReorderQty").Value;
                    // Advancing the recordset is what moves the loop forward. Without it, every
                    // pass would re-read the first row.
                    rB.MoveNext();
                }
            }

            // A fresh QueryManager is used for the second query so no table, field or filter
            // settings carry over from the OITM query. Each OITW row adds one MRPInvItem to
            // InventorySettings. The OITW MinOrder column lands in U_ReqStock, while the
            // item-level U_ReqStock above comes from ReorderQty.
            qmgrItem = new QueryManager();
            qmgrItem.SimpleTableName = "OITW";
            qmgrItem.SetSimpleResultFields(new string[] { "WhsCode",
                                                          "MinStock",
                                                          "MaxStock",
                                                          "MinOrder" });
            qmgrItem.SetSimpleWhereFields(new string[] { "ItemCode" });
            using (CTRecordset rB = (CTRecordset)qmgrItem.ExecuteSimpleParameters(Token, this.U_ItemCode))
            {
                for (int i = 0; i < rB.RecordCount; i++)
                {
                    par.InventorySettings.Add(new MRPInvItem()
                    {
                        WhsCode = rB.Fields.Item("WhsCode").Value,
                        U_MinStock = rB.Fields.Item("MinStock").Value,
                        U_MaxStock = rB.Fields.Item("MaxStock").Value,
                        U_ReqStock = rB.Fields.Item("MinOrder").Value
                    });
                    rB.MoveNext();
                }
            }

            return par;

        }


        #endregion

        #region Update InventoryLines

        private void UpdateInventoryLines()
        {
            // If the current line already names a warehouse, a new line is added before the loop
            // so later writes do not land on an occupied row.
            if (!string.IsNullOrEmpty(this.InventoryLines.U_WhsCode))
            {
                this.InventoryLines.Add();
            }

            string whsCode = string.Empty;
            // These locals hold the current OITW row. Each pass reassigns them before they are
            // used.
            double minStock = 0, maxStock = 0, reqStock = 0;

            QueryManager qmgrItem = new QueryManager();
            qmgrItem.SimpleTableName = "OITW";
            qmgrItem.SetSimpleResultFields(new string[] { "WhsCode",
                                                          "MinStock",
                                                          "MaxStock",
                                                          "MinOrder" });
            qmgrItem.SetSimpleWhereFields(new string[] { "ItemCode" });
            using (CTRecordset rB = (CTRecordset)qmgrItem.ExecuteSimpleParameters(Token, this.U_ItemCode))
            {
                for (int i = 0; i < rB.RecordCount; i++)
                {
                    whsCode = rB.Fields.Item("WhsCode").Value;
                    minStock = rB.Fields.Item("MinStock").Value;
                    maxStock = rB.Fields.Item("MaxStock").Value;
                    reqStock = rB.Fields.Item("MinOrder").Value;

                    // Check that there are no lines with the combination of Revision & Whs code
                    foreach (IItemDetailsRevisions revision in this.Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()))
                    {
                        string revisionNo = revision.U_Code;
                        // A pair is written only if no line already has it. For example, with
                        // filled revisions A and B, warehouses 01 and 02, and an existing line
                        // A/01, the loop adds B/01, A/02 and B/02.
                        if (!InventoryLines.Any(l => l.U_RevisionCode == revision.U_Code && l.U_WhsCode == whsCode))
                        {
                            // Jumping to the last line lets an empty trailing row, such as one
                            // added above, be filled in place. A new row is appended only when the
                            // last one is already filled.
                            this.InventoryLines.SetCurrentLine(InventoryLines.Count - 1);
                            if ((this.InventoryLines as ItemDetailsInventoryLines).IsRowFilled())
                            {
                                this.InventoryLines.Add();
                            }
                            // The fields are set on whichever line is current after the step
                            // above. The line gets the warehouse's stock values as they stood when
                            // the row was read.
                            this.InventoryLines.U_ParentItemCode = this.U_ItemCode;
                            this.InventoryLines.U_RevisionCode = revisionNo;
                            this.InventoryLines.U_WhsCode = whsCode;
                            this.InventoryLines.U_MinStock = minStock;
                            this.InventoryLines.U_MaxStock = maxStock;
                            this.InventoryLines.U_ReqStock = reqStock;

                        }
                    }

                    rB.MoveNext();
                }
            }

        }



        #endregion


        /// <summary>
        /// This does the inventory line update in a single database call for the item, rather than
        /// line by line through the document as UpdateInventoryLines does.
        /// </summary>
        private void UpdateInventoryLinesByQuery()
        {
            ItemDetailsQueries.UpdateInventoryLines(this.Token, this.U_ItemCode);
        }


        private void UpdateItemRevisionObjectTable()
        {
            // Without the revision object, the update cannot run, so the method raises a
            // UDOException with this message key and the document's UDO code.
            if (!UdoTools.ItemRevisionsObjectExists(this.Token))
            {
                throw new UDOException("CT_PF_ItemDetailsRevisionObjectNotExists", this.UDOCode);
            }

            ItemDetailsQueries.UpdateItemRevisionObjectTable(this.Token,this.U_ItemCode);
        }




        #region Methods


        private bool ValidateItemCode()
        {
            // Returns true when the item code is null or empty, so true means the code is missing.
            return string.IsNullOrEmpty(this.U_ItemCode);
        }


        private string GenerateCode()
        {
            // A new CodeGenerator is built for each call, keyed on this document's table name.
            return new CodeGenerator(this.TableName).GenerateCode(this.Token);
        }

        #endregion

        #endregion

        public void MarkIntentionalItemCodeChange()
        {
            // Nothing here resets the flag, so it stays set for the rest of this instance's life.
            IsItemCodeChangeIntentional = true;
        }
    }
}
