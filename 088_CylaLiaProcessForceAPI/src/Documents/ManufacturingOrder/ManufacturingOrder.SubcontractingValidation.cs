/*
 * Validates a manufacturing order before it is saved, throwing a UDOException with a translated
 * message on the first rule broken. For external production, it requires a subcontractor code and
 * at least one subcontracting receipt line. It also checks that every open purchase order or
 * request line linked to this order still matches an item line. A separate check rejects a header
 * item that is marked as a phantom in OITM.
 */
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    ///  Class responsible for Managing Manufacturing Order
    /// </summary>
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        /// <summary>
        /// Validaton of subscontracting posibilities  
        /// </summary>
        private void ValidateSubcontracting()
        {
            // Only external production is checked; other production types return without any
            // checks.
            if (U_ProdType == ProductionType.External)
            {
                if (string.IsNullOrEmpty(U_SubcontractorCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MOR_SubCntrSuppCodeMissing"), this.UdoTableName);
                }

                // At least one line must have an item code, the receipt flag set to Yes, and pass
                // ItemUtils.IsNotStockAndPPurchaseItem; zero such lines throws.
                if (Items.Count(p => !string.IsNullOrEmpty(p.U_ItemCode) && p.U_SubRecepitItem == YesNoType.Yes && ItemUtils.IsNotStockAndPPurchaseItem(Token, p.U_ItemCode)) < 1)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_SubCntrItemVal"), this.UdoTableName);
                }
                // Purchase document lines that are still open and tied to this order's DocEntry.
                var pdList = GetSubcontactingItemsInOpenPurchaseOrderOrRequestLines(Token, DocEntry);
                if (pdList.Count > 0)
                {
                    // Uses the same filter as the count above but leaves out the ItemUtils check.
                    var recp = Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && p.U_SubRecepitItem == YesNoType.Yes);
                    foreach (MORSubcontactingItem itemInPurchaseDocument in pdList)
                    {
                        // Matches the purchase line to receipt lines by line number only.
                        var itemsOnMOr = recp.Where(x => x.U_LineNum == itemInPurchaseDocument.MORLineNum);
                        if (itemsOnMOr.Count() == 0)
                        {
                            // A DocumentType of "PO" selects the purchase order message; any other
                            // value selects the request message.
                            throw new Core.UDOException(Translation.GetTranslatedMessage(itemInPurchaseDocument.DocumentType == "PO" ? "CT_PF_ManufacturingOrderHasNoItemLineWhichHasRelatedPurchaseOrder" : "CT_PF_ManufacturingOrderHasNoItemLineWhichHasRelatedPurchaseRequest",
                                itemInPurchaseDocument.PurchaseDocNum, itemInPurchaseDocument.MORLineNum, itemInPurchaseDocument.ItemCode), "MOR");
                        }

                        if (!itemsOnMOr.Any(x => x.U_ItemCode == itemInPurchaseDocument.ItemCode))
                        {
                            // Not null here, because an empty match already threw above.
                            var item = itemsOnMOr.FirstOrDefault();
                            throw new Core.UDOException(Translation.GetTranslatedMessage(itemInPurchaseDocument.DocumentType == "PO" ? "CT_PF_ManufacturingOrderItemLineHasRelatedPurchaseOrderWithDifferentItem" : "CT_PF_ManufacturingOrderItemLineHasRelatedPurchaseRequestWithDifferentItem",
                                itemInPurchaseDocument.MORLineNum, item.U_ItemCode, itemInPurchaseDocument.PurchaseDocNum, itemInPurchaseDocument.ItemCode), "MOR");
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Validating that the header item is not a phantom
        /// </summary>
        private void ValidateHeaderPhantom()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields(new[] { "Phantom" });
            qm.SetSimpleWhereFields(new[] { "ItemCode" });
            using (var r = qm.ExecuteSimpleParameters(Token, U_ItemCode))
            {
                // The Phantom value is trimmed and compared to "Y" ignoring case, so " y " also
                // counts as phantom.
                if (r.Fields.Item(0).Value.Trim().Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new Core.UDOException(Translation.GetTranslatedMessage("CT_PF_MorHeaderCannotBePhantom"), this.UDOCode);
                }
            }

        }

    }
}
