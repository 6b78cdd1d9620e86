/*
 * Loads four costing lookup tables into dictionaries, each keyed by the first column of a query
 * result. Each provider gets the shared RollUpDataProvider from the container for its Token and
 * AllItemsTableName, runs one CostingQueries query and reads RecordCount rows in order. It then
 * disposes the result set. Item rows become Itemproperties holding a name and a UOM, while
 * routing, operation and resource rows each map a code to a single name.
 */
using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    public class ItemDataProvider : ICostingDataProvider<string, Itemproperties>
    {
        /// <summary>
        /// Returns an empty dictionary when the query yields no rows. A repeated item code makes
        /// Dictionary.Add throw, so the first column must be unique in the result.
        /// </summary>
        public Dictionary<string, Itemproperties> CollectData(IContainer container)
        {
            var rollUpDataProvider = container.GetInstance<RollUpDataProvider>();
            var current = new Dictionary<string, Itemproperties>();
            var _rs = Query.CostingQueries.GetAllItemData(rollUpDataProvider.Token, rollUpDataProvider.AllItemsTableName, null);
            // The using block disposes the result set even if a field read or Add throws partway
            // through the loop.
            using (_rs)
                for (var i = 0; i < _rs.RecordCount; i++)
                {
                    string itemCode = _rs.Fields.Item(0).Value;
                    string itemName = _rs.Fields.Item(1).Value;
                    string UOM = _rs.Fields.Item(2).Value;
                    current.Add(itemCode, new Itemproperties(itemName, UOM));
                    // MoveNext comes after the reads, so each pass reads the current row. The
                    // number of passes comes from RecordCount, not from an end-of-data check.
                    _rs.MoveNext();
                }

            return current;
        }
    }

    public class RtgNameDataProvider : ICostingDataProvider<string, string>
    {
        /// <summary>
        /// Works like the item loader, but each row maps column 0 straight to the string in column
        /// 1.
        /// </summary>
        public Dictionary<string, string> CollectData(IContainer container)
        {
            var rollUpDataProvider = container.GetInstance<RollUpDataProvider>();
            var current = new Dictionary<string, string>();
            var _rs = Query.CostingQueries.GetAllRtgNames(rollUpDataProvider.Token, rollUpDataProvider.AllItemsTableName, null);
            using (_rs)
                for (var i = 0; i < _rs.RecordCount; i++)
                {
                    string itemCode = _rs.Fields.Item(0).Value;
                    string rtgName = _rs.Fields.Item(1).Value;
                    current.Add(itemCode, rtgName);
                    _rs.MoveNext();
                }

            return current;
        }
    }

    public class OprNameDataProvider : ICostingDataProvider<string, string>
    {
        public Dictionary<string, string> CollectData(IContainer container)
        {
            var rollUpDataProvider = container.GetInstance<RollUpDataProvider>();
            var current = new Dictionary<string, string>();
            // Keys are sequence numbers read as strings from column 0, and a sequence number that
            // appears twice in the result makes Add throw.
            var _rs = Query.CostingQueries.GetAllOprNames(rollUpDataProvider.Token, rollUpDataProvider.AllItemsTableName, null);
            using (_rs)
                for (var i = 0; i < _rs.RecordCount; i++)
                {
                    string seqNo = _rs.Fields.Item(0).Value;
                    string oprName = _rs.Fields.Item(1).Value;
                    current.Add(seqNo, oprName);
                    _rs.MoveNext();
                }

            return current;
        }
    }

    public class RscNameDataProvider : ICostingDataProvider<string, string>
    {
        public Dictionary<string, string> CollectData(IContainer container)
        {
            var rollUpDataProvider = container.GetInstance<RollUpDataProvider>();
            var current = new Dictionary<string, string>();
            // Column 0 becomes the key and column 1 the value, under the same local names as the
            // routing loader.
            var _rs = Query.CostingQueries.GetAllRscNames(rollUpDataProvider.Token, rollUpDataProvider.AllItemsTableName, null);
            using (_rs)
                for (var i = 0; i < _rs.RecordCount; i++)
                {
                    string itemCode = _rs.Fields.Item(0).Value;
                    string rtgName = _rs.Fields.Item(1).Value;
                    current.Add(itemCode, rtgName);
                    _rs.MoveNext();
                }

            return current;
        }
    }

    /// <summary>
    /// Immutable pair: both properties are getter-only and are set once by the constructor.
    /// </summary>
    public struct Itemproperties
    {
        public string ItemName { get; }
        public string UOM { get; }

        public Itemproperties(string itemName, string uom)
        {
            ItemName = itemName;
            UOM = uom;
        }
    }
}
