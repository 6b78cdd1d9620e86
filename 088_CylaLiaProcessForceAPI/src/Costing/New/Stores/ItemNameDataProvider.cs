/*
 * Builds a code-to-name dictionary of items by reading each row of a query run with the token and
 * items table name of the container's RollUpDataProvider.
 */
using CylaLia.ProcessForce.API.Queries;
using static CylaLia.ProcessForce.API.Queries.Query;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    public class ItemNameDataProvider : ICostingDataProvider<string, string>
    {
        [Log("extreeme")]
        public Dictionary<string, string> CollectData(IContainer container)
        {
            var rollUpDataProvider = container.GetInstance<RollUpDataProvider>();
            var itemNames = new Dictionary<string, string>();
            using (var rs = CostingQueries.GetAllItemNames(rollUpDataProvider.Token, rollUpDataProvider.AllItemsTableName, null))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    string code = rs.Fields.Item(0).Value;
                    string name = rs.Fields.Item(1).Value;
                    // Dictionary.Add throws ArgumentException if a code appears twice; the using
                    // block still disposes the record set.
                    itemNames.Add(code, name);
                    // Moving to the next row only after reading keeps each of the RecordCount
                    // passes on its own record.
                    rs.MoveNext();
                }
            }
            return itemNames;
        }
    }
}
