/*
 * Generates purchase supply for items whose MRP type is Buy. GenerateLink compares an entity's
 * owner against the minimum inventory level from the scenario's min/max rule and returns a link
 * for any shortfall. GenerateRecomendations then takes the aggregated supplies and splits each
 * total into order quantities using the item's minimum, maximum and order multiple. It builds one
 * draft document per quantity. The parent SupplyGenerator supplies the vendor map and the MRP
 * configuration that these documents read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.GarveLio.API.Queries;
using NLog;
using Vendor = CylaLia.GarveLio.API.Tools.MRP.Data.Vendors.Vendor;

namespace CylaLia.GarveLio.API.Tools.MRP.Engine.SupplyGenerators
{
    public class PurchaseGenerator : ISupplyGenerator 
    {
        
        /// <summary>
        /// Shared parent whose Supplyers map gives vendor addresses and whose MrpManager
        /// configuration picks the document type.
        /// </summary>
        private SupplyGenerator ParentGenerator { get; set; }

        public PurchaseGenerator(SupplyGenerator generator)
        {

            ParentGenerator = generator;
        }
        #region Generate Recomendation
        /// <summary>
        /// Item-level check that looks only at the default item's type.
        /// </summary>
        public bool CanGenerateSupply(ItemManager pathItem, IScenario scenario)
        {
            return pathItem.DefaultItem.Type == MRPType.Buy;
        }

        /// <summary>
        /// Entity-level check that accepts only outgoing entities flagged as source entities.
        /// </summary>
        public bool CanGenerateSupply(LinkedListNode<IMRPEntity> entity, IScenario configuration)
        {
            return entity.Value.Direction == Direction.Out && entity.Value.SourceEntity;
        }


        /// <summary>
        /// Handles only items with no preferred vendor; otherwise it throws, which stops
        /// GenerateRecomendations for the whole batch.
        /// </summary>
        private List<IDoc> CreatePurchaseRecomendationsWithQtyDidide(SupplyAggregation item)
        {
            var definedItem = item.Path.Item;
            var manager = item.Path.ItemManager;
            if (manager.PrefferedVendor == null)
            {
                var qtyToOrder = CalculateQuantityToOrder(item.AggrSupply, (decimal)definedItem.Minimum, (decimal)definedItem.Maximum, (decimal)definedItem.OrderMultiple);
                return CreatePurchaseRecomendations(item, qtyToOrder, definedItem.CardCode);
            }
            throw new NotSupportedException("Purchase recommendations for a preferred vendor are not supported.");
        }

     
        /// <summary>
        /// Example with min 10, max 100, multiple 8: 250 gives 100, 100, then a remainder of 50
        /// rounded up to 56; 205 gives 100, 100, 10 because the remainder 5 is below the minimum; 3
        /// gives just 10.
        /// </summary>
        internal IEnumerable<decimal> CalculateQuantityToOrder(decimal missingQty, decimal minOrderQty, decimal maxOrderQty, decimal orderMultiple)
        {
            if (missingQty <=minOrderQty) return new decimal[]{  minOrderQty};
            // This check comes before any modulo, so a zero multiple without a maximum never
            // divides by zero.
            if (maxOrderQty==decimal.Zero && orderMultiple==0) return  new decimal[]{missingQty};
            if (maxOrderQty == decimal.Zero)
            {
                // With no maximum, the whole shortage is rounded up to the next multiple, e.g. 10
                // with multiple 4 becomes 12.
                var missingRemainder = missingQty % orderMultiple;
                if (missingRemainder != decimal.Zero) missingQty += orderMultiple - missingRemainder;
                return new decimal[] { missingQty };
            }

            var currentQtyToOrder=missingQty;
            var qtysToOrder = new List<decimal>();
            // Peels off as many full maximum-sized orders as fit; a remainder of exactly zero
            // needs no further order.
            while (currentQtyToOrder>=maxOrderQty)
            {
                qtysToOrder.Add(maxOrderQty);
                currentQtyToOrder -= maxOrderQty;
            }

            if (currentQtyToOrder == decimal.Zero) return qtysToOrder;
            
            // A leftover below the minimum is raised to the minimum rather than rounded to the
            // multiple.
            if (currentQtyToOrder<minOrderQty)
            {
                qtysToOrder.Add(minOrderQty);
                return qtysToOrder;
            }

            if (orderMultiple!=decimal.Zero)
            {
                var currentRemainder = currentQtyToOrder % orderMultiple;
                if (currentRemainder != decimal.Zero) currentQtyToOrder += orderMultiple - currentRemainder;
            }
            qtysToOrder.Add(currentQtyToOrder);
            return qtysToOrder;
        }

        /// <summary>
        /// Expects at least one link, because release, due and demand dates are all read from the
        /// first link. Each line carries every link of the aggregation.
        /// </summary>
        private List<IDoc> CreatePurchaseRecomendations(SupplyAggregation item1, IEnumerable<decimal> qtyss, string cardCode)
        {
            var result = new List<IDoc>();
            Vendor vendor = null;
            var lnk = item1.Links.FirstOrDefault();
            // When the card code is not in the supplier map, the document is still created, but
            // without an address.
            if(ParentGenerator.Supplyers.ContainsKey(cardCode)) vendor = ParentGenerator.Supplyers[cardCode];
            foreach (var qty in qtyss)
            {
                
                var doc =new BaseDocument();
                if(vendor !=null) doc.Address = vendor.Addres.Address;
                doc.CardCode = cardCode;
                // The configuration flag chooses which of two document type codes is written.
                doc.DocType = ParentGenerator.MrpManager.Configuration.U_RcmPO==YesNoType.Yes? "22": "1470000113";
                doc.Draft = true;
                doc.Source = Source.MRP;
                // Each document gets a new GUID key, so orders split from one aggregation stay
                // distinct.
                doc.Key=Guid.NewGuid().ToString();
                doc.ReleaseDate = lnk.ReleaseDate;
                var line = new BaseDocumentLine();
                line.Header = doc;
                line.ItemCode = item1.Path.ItemCode;
                line.InventoryQuantity = qty;
                line.Revision = item1.Path.Revision;
                line.WhsCode = item1.Path.WhsCode;
                line.Direction = Direction.In;
                line.BPLId = item1.Path.Warehouse?.BPLId;
                line.DueDate = lnk.DueDate;
                line.DemandDate = item1.Links.First().DemandEntity.Date;
                foreach (var dLnk in item1.Links)
                {
                    line.Links.Add(dLnk);
                }
                
                doc.Lines.Add(line);
                result.Add(doc);
            }
            return result;
            

        }
        #endregion

        #region Generate Links
        

        public void LoadDefinitions(MRPManager manager)
        {
            
        }

        /// <summary>
        /// Example: a minimum of 20 with 5 available for the entity's date yields a link for 15;
        /// with 25 available, no link (null) is returned.
        /// </summary>
        public ILink GenerateLink(LinkedListNode<IMRPEntity> entity, ItemManager itemManager,IScenario configuration)
        {
            var manager = itemManager.Manager;
            var entityValue = entity.Value;
            
            var minMaxRule = manager.RulesManager.GetMinMaxRule(configuration);
            var min = minMaxRule.GetMinumimInverntoryLevel(entityValue.Owner);
            var max = minMaxRule.GetMaximumInverntoryLevel(entityValue.Owner);
            var owner = entityValue.Owner;
            var availableQty = owner.GetAvailbleQuantityForDate(entityValue.Date, entityValue);
            _logger.Log(LogLevel.Info,string.Format("Check purchase link: {0} {1} {2}  availbe{3}:{4} ",owner.ItemCode, owner.Revision, owner.WhsCode, entityValue.Date, availableQty));
            if (min - availableQty> decimal.Zero)
            {
                var qty = min - availableQty;
                _logger.Log(LogLevel.Info,string.Format("Generating purchase link: {0} {1} {2}  qty: {3}:{4} ",owner.ItemCode, owner.Revision, owner.WhsCode, qty, entityValue.Print()));
                return   CreratePurchaseLink(itemManager, entityValue, configuration, qty,entityValue.Owner.Item.CardCode  );    
            }
            return null;
           
             
        }

     

        /// <summary>
        /// Only the entity and quantity are used; Source is the entity's first reference, or null
        /// if it has none.
        /// </summary>
        private ILink CreratePurchaseLink(ItemManager itemManager, IMRPEntity entity, IScenario scenario, decimal qty, string cardCode)
        {
            ILink link = new MRPLink();
            link.DemandEntity = entity;
            link.Quantity = qty;
            link.Source = entity.References.FirstOrDefault();
            link.DemandOwner = entity.Owner;
            return link;
        }
        #endregion

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Aggregations are processed in list order and their documents are concatenated.
        /// </summary>
        public IEnumerable<IDoc> GenerateRecomendations(List<SupplyAggregation> data)
        {
            var result = new List<IDoc>();
            foreach (var supplyAggregation in data)
            {
               var docs=CreatePurchaseRecomendationsWithQtyDidide(supplyAggregation);
               result.AddRange(docs);
            }
            return result;
        }

        /// <summary>
        /// Decides from the first aggregation's item type alone; an empty list returns false.
        /// </summary>
        public bool CanGenerateRecomendations(List<SupplyAggregation> data)
        {
            if (!data.Any()) return false;
            return data.First().Path.Item.Type==MRPType.Buy;
        }
    }
}
