/*
 * Creates manufacturing orders for the semi-products of an existing order and returns the new
 * orders' doc entries. The row-filtered and unfiltered overloads both query the parent order, turn
 * each record's item and field-1 value into one or more quantities through DataProvider, and add
 * one order per quantity, linked to the parent's doc entry and doc number. Each new order then
 * recurses through the unfiltered overload, so the whole semi-product tree is built depth-first.
 * The list overload instead adds orders that are already prepared.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        /// <summary>
        /// Only the query limits the work to the given rowNumbers; nested levels below it are
        /// always expanded in full.
        /// </summary>
        public List<int> CreateManufacturingOrdersForSemiProductsInternal(int docentry, int docNum, IEnumerable<int> rowNumbers)
        {

            var docLines = new List<int>();

            bool includeMrpSettings = DataProvider.IncludeMrpSettings;
            bool includeMaxQty = DataProvider.IncludeMaxQty;


            using (var queryResult = Queries.Query.TechnologyQueries.CreateManufacturingOrdersForSemiProductsRows(Token, docentry, rowNumbers))
            {

                for (int i = 0; i < queryResult.RecordCount; i++)
                {
                    var billOfMaterial = queryResult.Fields.Item("U_ItemCode").Value;
                    // Each element of qtyValues becomes its own order, so for example a result of
                    // [10, 5] adds two sibling orders for the same BOM code.
                    var qtyValues = DataProvider.GetItemQtyValues(billOfMaterial,
                        queryResult.Fields.Item(1).Value);

                    dynamic bomCode = queryResult.Fields.Item(0).Value;

                    // createOrders
                    foreach (var itemQty in qtyValues)
                    {
                        // The new order gets this order's DataProvider so that its own nested
                        // calls use the same provider.
                        IManufacturingOrder order = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                        ((ManufacturingOrder)order).DataProvider = DataProvider;
                        order.U_BOMCode = bomCode;
                        order.U_Quantity = itemQty;
                        order.U_ParentMorDocEntry = docentry;
                        order.U_ParentMorDocNum = docNum;
                        order.Add();
                        // The doc entry comes from GetLastObjectCode after Add and becomes the
                        // parent entry for the next level down.
                        int lastDocEntry = order.GetLastObjectCode();
                        int lastDocNum = GetLastDocNum(lastDocEntry);
                        docLines.Add(lastDocEntry);
                        // Results are in depth-first order: each new entry comes first, then the
                        // entries of everything created beneath it. Recursion stops when the query
                        // for an order returns no records.
                        docLines.AddRange(((ManufacturingOrder)order).CreateManufacturingOrdersForSemiProductsInternal(lastDocEntry, lastDocNum));
                    }
                    // The loop runs RecordCount times but reads only the current record, so this
                    // advance is what moves it from one record to the next.
                    queryResult.MoveNext();
                }

                return docLines;
            }


        }


        /// <summary>
        /// Same steps as the row-filtered overload, but the query covers the whole order.
        /// </summary>
        public List<int> CreateManufacturingOrdersForSemiProductsInternal(int docentry, int docNum)
        {

            var docLines = new List<int>();

            bool includeMrpSettings = DataProvider.IncludeMrpSettings;
            bool includeMaxQty = DataProvider.IncludeMaxQty;

            using (var queryResult = Queries.Query.TechnologyQueries.CreateManufacturingOrdersForSemiProducts(Token, docentry))
            {
                for (int i = 0; i < queryResult.RecordCount; i++)
                {
                    dynamic bomCode = queryResult.Fields.Item(0).Value;
                    var billOfMaterial = queryResult.Fields.Item("U_ItemCode").Value;
                    var qtyValues = DataProvider.GetItemQtyValues(billOfMaterial,
                        queryResult.Fields.Item(1).Value);

                    // createOrders
                    foreach (var itemQty in qtyValues)
                    {
                        IManufacturingOrder order = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                        ((ManufacturingOrder)order).DataProvider = DataProvider;
                        order.U_BOMCode = bomCode;
                        order.U_Quantity = itemQty;
                        order.U_ParentMorDocEntry = docentry;
                        order.U_ParentMorDocNum = docNum;
                        order.Add();
                        int lastDocEntry = order.GetLastObjectCode();
                        int lastDocNum = GetLastDocNum(lastDocEntry);
                        docLines.Add(lastDocEntry);
                        docLines.AddRange(((ManufacturingOrder)order).CreateManufacturingOrdersForSemiProductsInternal(lastDocEntry, lastDocNum));
                    }
                    queryResult.MoveNext();
                }

              return docLines;
            }
        }

        /// <summary>
        /// Adds each order, linking it to its first parent order
        /// </summary>
        public List<int> CreateManufacturingOrdersForSemiProductsInternal(List<IManufacturingOrder> morList)
        {
            var docLines = new List<int>();
            foreach (IManufacturingOrder mor in morList)
            {
                // Parents must not be empty, because LINQ First throws InvalidOperationException
                // when there is no element.
                mor.U_ParentMorDocEntry = ((ManufacturingOrder) mor).Parents.First().DocEntry;
                mor.U_ParentMorDocNum = ((ManufacturingOrder) mor).Parents.First().DocNum;
                mor.Add();
                // The doc entry is read after Add, and the list follows the order of morList.
                docLines.Add(mor.DocEntry);

            }
            return docLines;
        }

    }
}
