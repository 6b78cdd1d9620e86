/*
 * Turns the rows of the manager's order query into the list of materials the pick-and-pack window
 * offers. GetAvailbleItems writes the order entry and routing operation into the query text, waits
 * for the server's rows, and builds one MaterialData per row with its management type, a single
 * warehouse and the quantity still left to move. Only issue managers load each line's warehouse
 * stock.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using CylaLia.PDC.Data.Model.PickAndPack.History;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public abstract partial class BasePickPackManager
    {
        /// <summary>
        /// Fills AvailbleItems with the order's lines that this manager moves: the manager's query (GetQuery: the
        /// issue manager's item lines, the receipt manager's product, co-product and scrap lines) run for the order
        /// (@DocEntry) and the routing operation (@RtgOprCode) the lines are bound to. Each line gets its warehouse
        /// stock (its batches, serials or bins) in the line's warehouse.
        /// </summary>
        public void GetAvailbleItems(string oprCode, int rtgOprCode, int docEntry)
        {
            // The order entry is kept on the manager even when the query returns no rows.
            MorDocEntry = docEntry;
            // Clearing first makes a second call replace the previous order's lines rather than
            // append to them.
            AvailbleItems.Clear();
            // The placeholders are replaced as plain text, with numbers written in the invariant
            // culture so no group separators reach the query.
            var query = GetQuery()
                .Replace("@DocEntry", docEntry.ToString(CultureInfo.InvariantCulture))
                .Replace("@RtgOprCode", rtgOprCode.ToString(CultureInfo.InvariantCulture));
            // Result blocks the caller until the query finishes.
            var rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            foreach (var row in rows)
            {
                var data = new MaterialData
                {
                    parent = this,
                    BSUdfItems = BSUdfItems,
                    ItemWhsInfo = new ObservableCollection<MaterialData.BatchSerialData>(),
                    ItemCode = Convert.ToString(row.ItemCode.Value),
                    BarCode = Convert.ToString(row.BarCode.Value),
                    RevisionCode = Convert.ToString(row.Revision.Value),
                    RevisionName = Convert.ToString(row.RevisionName.Value),
                    Type = Convert.ToString(row.Type.Value),
                    BaseLineNum = (int)MaterialHistory.Number(row.BaseLineNum.Value),
                    Sequence = (int)MaterialHistory.Number(row.Sequence.Value),
                    PlannedQuantity = MaterialHistory.Number(row.PlannedQuantity.Value),
                    ActualQuantity = MaterialHistory.Number(row.ActualQuantity.Value),
                    TotalPicked = MaterialHistory.Number(row.TotalPicked.Value),
                    PackSize = MaterialHistory.Number(row.PackSize.Value),
                    Locked = Convert.ToString(row.Locked.Value) == "Y",
                    BindedToOperaton = Convert.ToString(row.BindedToOperation.Value) == "Y"
                };
                // Any code other than "B" or "S", empty included, leaves the line unmanaged.
                switch (Convert.ToString(row.ManagedBy.Value))
                {
                    case "B":
                        data.ManagedBy = MaterialData.ItemManagedBy.Batch;
                        break;
                    case "S":
                        data.ManagedBy = MaterialData.ItemManagedBy.Serial;
                        break;
                    default:
                        data.ManagedBy = MaterialData.ItemManagedBy.None;
                        break;
                }
                string whsCode = Convert.ToString(row.WhsCode.Value);
                // A row without a warehouse code falls back to the manager's default warehouse.
                if (string.IsNullOrEmpty(whsCode))
                {
                    whsCode = DefaultWhsCode;
                }
                // Each line gets exactly one warehouse, which is also its selected one.
                data.Warehouses = new ObservableCollection<WarehouseData> { new WarehouseData { WhsCode = whsCode, WhsName = Convert.ToString(row.WhsName.Value) } };
                data.SelectedWarehouse = data.Warehouses[0];
                // Left to move: planned less what the order's documents already moved.
                data.LeftQuantity = Math.Max(0, data.PlannedQuantity - data.ActualQuantity - data.TotalPicked);
                // With planned 10, actual 8 and picked 4 the clamp gives 0 rather than -2;
                // BaseLeftQuantity keeps that starting value.
                data.BaseLeftQuantity = data.LeftQuantity;
                // Receipt lines skip the stock load, so their batch and serial list stays empty.
                if (Type == MovmentType.Issue)
                {
                    data.LoadWhsInfo(whsCode);
                }
                // Captures WhsQuantity as it stands after the stock load, or without one for
                // receipts.
                data.OriginalWhsQty = data.WhsQuantity;
                AvailbleItems.Add(data);
            }
        }
    }
}
