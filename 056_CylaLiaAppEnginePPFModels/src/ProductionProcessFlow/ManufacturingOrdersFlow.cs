/*
 * Holds manufacturing orders as graph nodes keyed by DocEntry, and directed edges between them
 * keyed by the pair of their Id strings, skipping any duplicate order or edge.
 * AddManufacturingOrders registers two orders and then links the previous order to the current
 * one, so repeated calls build a chain or tree without duplicate entries. Both list properties
 * build a new list on each read.
 */
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.PPF.Models.ProductionProcessFlow
{
    public class ManufacturingOrdersFlow
    {
        private Dictionary<int, ManufacturingOrder> _manufacturingOrders;
        private readonly Dictionary<(string FromId, string ToId), Relation> _relations;

        public List<ManufacturingOrder> ManufacturingOrders => _manufacturingOrders.Values.ToList();
        public List<Relation> Relations => _relations.Values.ToList();

        public ManufacturingOrdersFlow()
        {
            _manufacturingOrders = new Dictionary<int, ManufacturingOrder>();
            _relations = new Dictionary<(string FromId, string ToId), Relation>();
        }

        public bool AddManufacturingOrder(ManufacturingOrder mor)
        {
            if (!_manufacturingOrders.ContainsKey(mor.DocEntry))
            {
                _manufacturingOrders.Add(mor.DocEntry, mor);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The returned flags say only whether each order was new; the relation is added either
        /// way, and its result is dropped.
        /// </summary>
        public (bool CurrentMorResult, bool PrevMorResult) AddManufacturingOrders(ManufacturingOrder currentMor, ManufacturingOrder prevMor)
        {
            var currentMorResult = AddManufacturingOrder(currentMor);
            var prevMorResult = AddManufacturingOrder(prevMor);
            AddRelation(new Relation
            {
                FromId = prevMor.Id,
                ToId = currentMor.Id
            });

            return (currentMorResult, prevMorResult);
        }

        public bool AddRelation(Relation Relation)
        {
            // Id is DocEntry as a string, so an edge from order 10 to 12 has the key ("10", "12").
            var relationKey = (Relation.FromId, Relation.ToId);

            if (!_relations.ContainsKey(relationKey))
            {
                _relations.Add((Relation.FromId, Relation.ToId), Relation);

                return true;
            }
            else
                return false;

        }
    }
}
