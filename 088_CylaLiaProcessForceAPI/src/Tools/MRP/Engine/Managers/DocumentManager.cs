/*
 * Groups MRP documents by DocType, and within each type by DocEntry text or, for drafts, by Key.
 * InitializeDocuments walks the owner's source documents and drops lines outside the revision,
 * history and horizon rules. For each remaining line it computes creation arguments from an
 * internal lead-time rule and creates an MRP entity on the matching path. It then shrinks the
 * owner's ItemManagers and AllPaths to the items reached from documents, from inventory-level
 * settings and from their BOM, scrap and coproduct children. PlaceRecomendation, under a lock,
 * turns a recommendation's lines into entities, wires their links and registers the document.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using NLog;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers
{
    public class DocumentManager
    {
        /// <summary>
        /// Owner that supplies configuration, item managers, paths, the DI container, the lead-time
        /// rules and the supply generators used throughout.
        /// </summary>
        private MRPManager _mpManager;
        /// <summary>
        /// Outer map keyed by DocType; SetDocument creates each group the first time its type is
        /// seen.
        /// </summary>
        private Dictionary<String, InlineDocumentManager> dictionary =
            new Dictionary<string, InlineDocumentManager>();

        /// <summary>
        /// Taken only by PlaceRecomendation; the other public methods read and write the
        /// dictionaries without it.
        /// </summary>
        private object lockObj = new object();
        public DocumentManager(MRPManager owner)
        {
            _mpManager = owner;
        }

        static private NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Flattens every type group into one lazy sequence, so it reflects documents added or
        /// removed after it was obtained.
        /// </summary>
        public IEnumerable<IDoc> Documents
        {
            get
            {
                return dictionary.Values.SelectMany(p => p.Documents);                

            }


        }

        [Log()]
        public bool SetDocument(IDoc doc)
        {
            // AddDocument either returns true or throws on a duplicate key, so SetDocument never
            // returns false.
            if (!dictionary.ContainsKey(doc.DocType))
            {
                dictionary.Add(doc.DocType, new InlineDocumentManager());
            }
            return dictionary[doc.DocType].AddDocument(doc);

        }
        [Log()]
        public bool RemoveDocument(IDoc doc)
        {
            // Indexing the outer dictionary throws KeyNotFoundException when no document of this
            // DocType was ever set.
            return dictionary[doc.DocType].RemoveDocument(doc);

        }
        [Log()]
        public bool ContainsDocument(string type,string docentry)
        {
            // Unknown types give false instead of throwing; docentry must be the same key
            // AddDocument used, so drafts match by their Key.
            if (!dictionary.ContainsKey(type))
                return false;

            return dictionary[type].Contains(docentry);
        }

        /// <summary>
        /// Builds the RecomendationArg that InitializeDocuments later reads as
        /// CreationArguments.InternalLeadDate. Input and due dates both start at the line's DueDate
        /// with zero lead time. The rule then adds the initial internal lead time for the path, and
        /// CalculateDates derives the remaining dates before the result is stored on the line.
        /// </summary>
        void GetCreationArguments( IDocLine docLine, IBaseInternalLeadTimeRule rule, IPathItem  pathItem)
        {
           
            RecomendationArg recomendationArg =
                _mpManager.Container.GetInstance<RecomendationArg>();

            recomendationArg.InputDate = docLine.DueDate;
            recomendationArg.DueDate = docLine.DueDate;
            recomendationArg.LeadTime =  TimeSpan.Zero;
            recomendationArg.RecomendationType = docLine.Header.DocType;
            recomendationArg.SupplyLine = docLine;
            rule.CalculateInitialInternalLeadTime(pathItem, recomendationArg);
            recomendationArg.CalculateDates(pathItem, true);

            docLine.CreationArguments = recomendationArg;   
        }

        [Log()]
        public void InitializeDocuments()
        {
            // Item codes touched by kept lines; it seeds the BOM closure that decides which items
            // survive the run.
            List<string> usedItems = new List<string>();
           
            // Only documents whose Source is Document are loaded here; recommendations enter
            // through PlaceRecomendation.
            foreach (IDoc doc in _mpManager.Documents.Where(p=>p.Source==Data.Source.Document))
            {
                // With revisions included, a manufacturing order is skipped when its item's paths
                // hold no case-insensitive match for its revision; an order whose item has no
                // manager passes this check.
                if (doc is ManufacturingOrder && _mpManager.Configuration.U_IncludeRevision == Enumerators.YesNoType.Yes)
                {
                    var itemManager = _mpManager.GetItemManager((doc as ManufacturingOrder).U_ItemCode);
                    if (itemManager != null)
                    {
                        if (!itemManager.Paths.Any(
                                p =>
                                    p.Revision.Equals((doc as ManufacturingOrder).U_Revision,
                                        StringComparison.InvariantCultureIgnoreCase)))
                        {
                            continue;
                        }
                    }

                }

                foreach (var docLine in doc.Lines)
                {

                    try
                    {
                      
                        // Lines whose item is outside the loaded item data are logged and skipped
                        // without stopping the document.
                        var itemManager = _mpManager.GetItemManager(docLine.ItemCode);
                        if (itemManager == null)
                        {
                            _logger.Log(NLog.LogLevel.Info,
                                $"Item {docLine.ItemCode} Excluded Not included in  initial data ");
                            continue;
                        }

                        int? maxCumulativeLeadTime = itemManager?.DefaultItem?.MaxCumulativeLeadTime;
                        int? maxCumulativeInternalLeadTime = itemManager?.DefaultItem?.MaxCumulativeInternalLeadTime;
                        // The horizon extension exists only when both cumulative lead times are
                        // set, e.g. 10 + 5 = 15 days; if either is missing it is null and the
                        // check below adds 0 days.
                        int? maxCumulative = maxCumulativeLeadTime.HasValue && maxCumulativeInternalLeadTime.HasValue ? maxCumulativeLeadTime.GetValueOrDefault() + maxCumulativeInternalLeadTime.GetValueOrDefault() : null;

                        // When historic data is excluded, BaseDocumentLine lines due before the
                        // start date are dropped.
                        if (_mpManager.Configuration.U_IncHisData == Enumerators.YesNoType.No && docLine is BaseDocumentLine &&
                            docLine.DueDate < _mpManager.Configuration.U_StartDate)
                            continue;

                        // Outgoing demand is kept up to EndDate plus the cumulative lead-time
                        // days, so demand just past the horizon can still create supply inside it;
                        // with 15 days, a line due 16 days after EndDate is dropped.
                        if (docLine.Direction == Direction.Out && docLine.DocumentQuantity > 0 &&
                            docLine.DocumentQuantity > 0
                            &&
                            docLine.DueDate.Date >
                            _mpManager.Configuration.U_EndDate.AddDays(maxCumulative ?? 0).Date
                            )
                            continue;

                        // Incoming supply gets no extension: any positive line due after EndDate
                        // is ignored.
                        if (docLine.Direction == Direction.In &&
                            docLine.DocumentQuantity > 0
                            &&
                            docLine.DueDate.Date >
                            _mpManager.Configuration.U_EndDate.Date
                            )
                            continue;


                        IPathItem path = null;
                        // A path that is null or whose lookup throws makes the line be skipped
                        // silently.
                        try
                        {
                            path = itemManager.GetPath(docLine.Revision, docLine.WhsCode, true);
                            if (path == null)
                                continue;

                        }
                        catch
                        {
                            continue;
                        }


                        // For a manufacturing order's header line with a planned end date set, the
                        // due date becomes that date plus the hour of the planned end time;
                        // minutes are not added.
                        if (docLine is MorLineProxy && ((docLine as MorLineProxy).Header as ManufacturingOrder).U_PlannedEndDate > DateTime.MinValue)
                        {
                            docLine.DueDate = ((docLine as MorLineProxy).Header as ManufacturingOrder).U_PlannedEndDate.AddHours(((docLine as MorLineProxy).Header as ManufacturingOrder).U_PlannedEndTime.Hour);
                        }

                        // The rule follows the header DocType, but ManufacturingOrderItems lines
                        // use rule "17" and are moved forward to the start date when due earlier.
                        var rule = _mpManager.InternalLeadManager.GetRule(docLine.Header.DocType);

                        if (docLine is ManufacturingOrderItems)
                        {
                            rule = _mpManager.InternalLeadManager.GetRule("17");
                            if (docLine.DueDate < _mpManager.Configuration.U_StartDate)
                                docLine.DueDate = _mpManager.Configuration.U_StartDate;
                        }



                       
                        // Must run after the due-date changes above, since every argument date
                        // starts from DueDate.
                        GetCreationArguments(docLine, rule, path);  

                        if (!usedItems.Any(p => p == path.ItemCode))
                        {
                            usedItems.Add(path.ItemCode);
                        }


                        // The entity is placed at the internal lead date, and the path's
                        // cumulative quantity is recalculated after each entity.
                        MRPFactory.CreateEntity(path, docLine, docLine.CreationArguments.InternalLeadDate,
                            _mpManager.isRunFromPackage);
                        path.RecalculateCumulaiveQuantity();
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is logged with this fixed message and rethrown, so
                        // initialization stops at the first such line.
                        _logger.Log(NLog.LogLevel.Error, $"Item {docLine.ItemCode} not found in ItemManager scope");
                        throw;
                    }

                }
            }

            // Inventory-level items are added before the BOM closure so their components are kept
            // as well.
            AddItemsForInventoryLevel(usedItems);

            SetItemManagersBasedOnDocuments(usedItems);

            



        }

        /// <summary>
        /// Adds every path's item whose stock setting matching the configured level is positive;
        /// MinMax accepts either the minimum or the maximum, and other levels add nothing. The list
        /// stays free of duplicates.
        /// </summary>
        private void AddItemsForInventoryLevel(List<string> usedItems)
        {

            switch (_mpManager.Configuration.U_ReInvLvl)
            {
                case Enumerators.MRPRecomendationInventoryLevel.Required:

                    foreach (var item in _mpManager.AllPaths.Where(p=>p.Item.ReqOnStock>0))
                    {
                        if (!usedItems.Any(p => p == item.ItemCode))
                        {
                            usedItems.Add(item.ItemCode);
                        }
                    }

                    break;
                case Enumerators.MRPRecomendationInventoryLevel.Minimum:

                    foreach (var item in _mpManager.AllPaths.Where(p=>p.Item.MinimumOnStock>0))
                    {
                        if (!usedItems.Any(p => p == item.ItemCode))
                        {
                            usedItems.Add(item.ItemCode);
                        }
                    }
                    break;
                case Enumerators.MRPRecomendationInventoryLevel.Maximum:

                    foreach (var item in _mpManager.AllPaths.Where(p=>p.Item.MaximumOnStock>0))
                    {
                        if (!usedItems.Any(p => p == item.ItemCode))
                        {
                            usedItems.Add(item.ItemCode);
                        }
                    }
                    break;
                case Enumerators.MRPRecomendationInventoryLevel.MinMax:
                    foreach (var item in _mpManager.AllPaths.Where(p=>p.Item.MaximumOnStock>0 || p.Item.MinimumOnStock>0))
                    {
                        if (!usedItems.Any(p => p == item.ItemCode))
                        {
                            usedItems.Add(item.ItemCode);
                        }
                    }
                    break;
                default:
                    break;
            }
           


        }

        /// <summary>
        /// Builds the closure of usedItems over BOM, scrap and coproduct children, then replaces
        /// the owner's ItemManagers and AllPaths with only those items, so anything unreached is
        /// absent from the rest of the run.
        /// </summary>
        private void SetItemManagersBasedOnDocuments(List<string> usedItems)
        {
            List<string> finalItems = new List<string>();
            foreach (var item in usedItems)
            {
                FillBomItems(item, ref finalItems);
            }

            _mpManager.ItemManagers = _mpManager.ItemManagers.Where(p => finalItems.Any(f => f == p.Key))
                .ToDictionary(k => k.Key, k => k.Value);

            _mpManager.AllPaths = _mpManager.AllPaths.Where(p => finalItems.Any(f => f == p.ItemCode)).ToList();
            
        }

        /// <summary>
        /// Depth-first walk over the production generator's entries whose key has this item code.
        /// The early return stops both repeat visits and endless recursion on cyclic structures.
        /// The MorGenerator must be a ProductionGenerator for the lookups to run.
        /// </summary>
        private void FillBomItems(string itemCode, ref List<string> finalItems)
        {
            if (finalItems.Contains(itemCode))
            {
                return;
            }

            finalItems.Add(itemCode);

            foreach (var item in (_mpManager.SupplyManager.MorGenerator as ProductionGenerator).dictionary.Where(p => p.Key.ItemCode == itemCode))
            {
                foreach (var child in item.Value.Items)
                {
                    FillBomItems(child.U_ItemCode, ref finalItems);
                }
            }

            foreach (var item in (_mpManager.SupplyManager.MorGenerator as ProductionGenerator).Scraps.Where(p => p.Key.ItemCode == itemCode))
            {
                foreach (var child in item.Value.SelectMany(p => p.Items))
                {
                    FillBomItems(child.U_ItemCode, ref finalItems);
                }
            }

            foreach (var item in (_mpManager.SupplyManager.MorGenerator as ProductionGenerator).Coproducts.Where(p => p.Key.ItemCode == itemCode))
            {
                foreach (var child in item.Value.SelectMany(p => p.Items))
                {
                    FillBomItems(child.U_ItemCode, ref finalItems);
                }
            }

        }

        [Log()]
        public IEnumerable<IMRPEntity> PlaceRecomendation(IDoc recomendation)
        {
            // The whole placement, including SetDocument, runs under the lock so concurrent
            // recommendations do not interleave their path and link updates.
            lock (lockObj)
            {
                List<IMRPEntity> returnList = new List<IMRPEntity>();

                IPathItem parentPathItem = null;
                IDocLine parentDocLine = null;
                // For manufacturing orders the first MorLineProxy line is taken as the parent;
                // lookup failures are swallowed and leave the parent path null.
                if (recomendation is ManufacturingOrder)
                {
                    try
                    {
                        parentDocLine = recomendation.Lines.First(p => p is MorLineProxy);
                        var itemManager = _mpManager.GetItemManager(parentDocLine.ItemCode);
                        if (itemManager != null)
                        {
                            parentPathItem = itemManager.GetPath(parentDocLine.Revision, parentDocLine.WhsCode, true);
                        }
                    }
                    catch
                    {

                    }
                }

                foreach (var docLine in recomendation.Lines)
                {

                    var itemManager = _mpManager.GetItemManager(docLine.ItemCode);

                    if (itemManager != null)
                    {
                        // Component lines take the parent's warehouse when the parent item's
                        // ComponentWhs is Parent; this rewrites the line's WhsCode before the path
                        // lookup.
                        if (!(docLine is MorLineProxy))
                        {
                            if (parentPathItem != null && parentPathItem.Item.ComponentWhs == ComponentWHS.Parent)
                            {
                                docLine.WhsCode = parentPathItem.WhsCode;
                            }
                        }
           
                        IPathItem path = null;
                        try
                        {
                            path = itemManager.GetPath(docLine.Revision, docLine.WhsCode, true);
                            if (path == null)
                                continue;

                        }
                        catch
                        {
                            continue;
                        }

                        // A MorLineProxy met in the loop replaces the parent, though component
                        // lines already processed keep the warehouse set earlier.
                        if (docLine is MorLineProxy)
                        {
                            parentDocLine = docLine;
                            parentPathItem = path;
                        }

                        // Uses the creation arguments' internal lead date when present, else the
                        // due date, since recommendations may arrive without arguments.
                        var entity = MRPFactory.CreateEntity(path, docLine, docLine.CreationArguments?.InternalLeadDate ?? docLine.DueDate, _mpManager.isRunFromPackage);

                        // Entities of this DocType and their mirrors are flagged as visited.
                        if (recomendation.DocType == "1250000001")
                        {
                            entity.Visited = true;
                            if (entity.MirrorEntity != null)
                                entity.MirrorEntity.Visited = true;
                        }

                        docLine.Entities.Add(entity);


                        // Outgoing lines due after EndDate are flagged IncludeInFuture on the
                        // entity and its mirror.
                        if (docLine.Direction == Data.Direction.Out && docLine.DueDate > _mpManager.Configuration.U_EndDate)
                        {
                            entity.IncludeInFuture = true;
                            if (entity.MirrorEntity != null)
                                entity.MirrorEntity.IncludeInFuture = true;
                        }

                        // Each link gains the new entity as supply, and the link is also appended
                        // to the demand entity's reference, with that list created on first use.
                        foreach (var link in docLine.Links)
                        {
                            link.SupplyEntities.Add(entity);


                            if (link.DemandEntity != null && link.DemandEntity.Reference != null)
                            {
                                if (link.DemandEntity.Reference.Links == null)
                                {
                                    link.DemandEntity.Reference.Links = new List<ILink>();
                                }
                                link.DemandEntity.Reference.Links.Add(link);
                            }
                        }

                        // The result holds each created entity followed by its mirror, when there
                        // is one.
                        returnList.Add(entity);
                        if (entity.MirrorEntity != null)
                            returnList.Add(entity.MirrorEntity);
                        path.RecalculateCumulaiveQuantity();
                    }

                }

                // Registers the recommendation after its entities exist; a duplicate key makes
                // AddDocument throw here, after the paths were already changed.
                SetDocument(recomendation);

         

                return returnList;
            }
        }

        /// <summary>
        /// Merges a recommendation into an existing draft of type "1470000113" or "22". The draft
        /// must have the same type, release date, first-line item and revision, and also the same
        /// warehouse unless the mode is ByCompany. First throws when none matches.
        /// </summary>
        private void ConcatenatePurchaseDoc(IDoc recomendation)
        {
            IDocLine recomendLine = recomendation.Lines.First();
            ItemManager itemManager = _mpManager.GetItemManager(recomendLine.ItemCode);

            if (itemManager != null)
            {
                IPathItem path = itemManager.GetPath(recomendLine.Revision, recomendLine.WhsCode, true);
            }
            
            IDoc foundDoc = this.Documents.First(p => 
            (p.DocType == "1470000113" || 
            p.DocType == "22")
                                                      && p.Draft
                                                      && p.DocType ==
                                                      recomendation.DocType
                                                      && p.ReleaseDate == recomendation.ReleaseDate
                                                      && p.Lines.First().ItemCode == recomendation.Lines.First().ItemCode
                && p.Lines.First().Revision == recomendation.Lines.First().Revision
                && (_mpManager.Configuration.U_MRPMode == Enumerators.MRPMode.ByCompany || p.Lines.First().WhsCode == recomendation.Lines.First().WhsCode));

            for (int i = 0; i < recomendation.Lines.Count; i++)
            {
                // Lines are paired by index, so the found draft needs at least as many lines as
                // the recommendation; each gains the recommendation's open quantity.
                foundDoc.Lines[i].DocumentQuantity += recomendation.Lines[i].OpenQuantity;
                for (int j = 0; j < recomendation.Lines[i].Links.Count; j++)
                {
                    foundDoc.Lines[i].Links.Add(recomendation.Lines[i].Links[j]);
                }

                IPathItem path = null;
                try
                {
                    itemManager = _mpManager.GetItemManager(foundDoc.Lines[i].ItemCode);
                    if (itemManager == null)
                        continue;
                    path = itemManager.GetPath(foundDoc.Lines[i].Revision, foundDoc.Lines[i].WhsCode, true);
                    if (path == null)
                        continue;
                }
                catch
                {

                }

                // The queued entity that references the draft line gets the same quantity added,
                // keeping path totals in step with the document.
                var entitiy =
                    path.Queue.List.Where(p => p.Reference == foundDoc.Lines[i]).FirstOrDefault();
                if (entitiy != null)
                {
                    entitiy.Quantity += recomendation.Lines[i].OpenQuantity;
                    path.RecalculateCumulaiveQuantity();
                }

            }
        }

        /// <summary>
        /// True only when the item's path exists, its Minimum and Maximum are both zero, and a
        /// draft matching the same criteria as ConcatenatePurchaseDoc already exists.
        /// </summary>
        private bool ExistPurchaseDoc(IDoc recomendation)
        {
            var recomendLine = recomendation.Lines.First();
            ItemManager itemManager = _mpManager.GetItemManager(recomendLine.ItemCode);
            IPathItem path = null;
            if (itemManager != null)
            {
                path = itemManager.GetPath(recomendLine.Revision, recomendLine.WhsCode, true);
            }

            if (path != null && path.Item.Minimum == 0 && path.Item.Maximum == 0)
            {
                if (this.Documents.Any(p => 
                (p.DocType == "1470000113" || 
                p.DocType == "22")
                                                    && p.Draft && p.DocType ==
                                                    recomendation.DocType
                                                    && p.ReleaseDate == recomendation.ReleaseDate
                                                    && p.Lines.First().ItemCode == recomendation.Lines.First().ItemCode
               && p.Lines.First().Revision == recomendation.Lines.First().Revision
                   && (_mpManager.Configuration.U_MRPMode == Enumerators.MRPMode.ByCompany ||
                     p.Lines.First().WhsCode == recomendation.Lines.First().WhsCode)))
                {
                    return true;
                }

            }

            return false;
        }

        [Log()]
        public IDoc GetDocument(string type, string docentry)
        {
            // Throws KeyNotFoundException for an unknown type or key.
            return dictionary[type][docentry];
        }
        [Log()]
        public IDoc GetDocument(string type,int docentry)
        {           
            // The number is turned into text, so it finds documents stored under their DocEntry
            // text, which means non-drafts.
            return dictionary[type][docentry.ToString()];
        }

        /// <summary>
        /// Per-DocType store that keys non-draft documents by DocEntry text and drafts by Key,
        /// rejecting duplicate keys.
        /// </summary>
        internal class InlineDocumentManager
        {
            internal IDoc this[string docentry]
            {
                get { return _Documents[docentry]; }
            }

            [Log()]
            internal bool AddDocument(IDoc doc)
            {
                string key;
                // Drafts use Key as their identity and non-drafts use DocEntry; RemoveDocument and
                // Contains must use the same choice.
                if (!doc.Draft)
                {
                    key = doc.DocEntry.ToString();
                }
                else
                {
                    key = doc.Key;
                }



                // A second document with the same key throws instead of replacing the first, so
                // each key stays unique within a type.
                if (_Documents.ContainsKey(key))
                {
                    throw new Exception(
                        string.Format(
                            "Document with key {0} already exists in the collection. Document type: {1}, DocEntry: {2}, Draft: {3}.",
                            key, doc.DocType, doc.DocEntry, doc.Draft));
                }

                _Documents.Add(key, doc);
                return true;
            }

            public IEnumerable<IDoc> Documents
            {
                get { return _Documents.Values; }
            }

            [Log()]
            public bool Contains(string key)
            {
                return _Documents.ContainsKey(key);
            }

            /// <summary>
            /// Removal looks up by the same key as AddDocument: DocEntry text for non-draft
            /// documents and Key for drafts.
            /// </summary>
            [Log()]
            internal bool RemoveDocument(IDoc doc)
            {
                return _Documents.Remove(doc.Draft ? doc.Key : doc.DocEntry.ToString());
            }

            private Dictionary<string, IDoc> _Documents = new Dictionary<string, IDoc>();
        }

    }

}
