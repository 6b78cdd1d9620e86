/*
 * Orders planning work by bill-of-materials level. GetGraphs builds one vertex per item and
 * revision from the manager's paths. It links each component to the vertices whose bills contain
 * it, then splits the resulting graph into connected components. BuildQueue over vertices then
 * walks those links level by level, starting from vertices with no parents, and yields a levelled
 * list of paths. BuildQueue over the manager instead numbers every bill recursively through Check
 * and turns those numbers into item manager priorities. Both read the bill dictionary held by the
 * manager's MOR generator, cast to ProductionGenerator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using QuikGraph;
using QuikGraph.Algorithms.ConnectedComponents;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public class MORRunByLevel 
    {
        /// <summary>
        /// Returns one graph per connected component and hands back the full graph and all created
        /// vertices through the out parameters. A vertex's Parents are the vertices whose bills
        /// list its item as a material, co-product or scrap.
        /// </summary>
        public List<UndirectedGraph<MRPVertex,MRPEdge<MRPVertex>>> GetGraphs(MRPManager manager, out UndirectedGraph<MRPVertex, MRPEdge<MRPVertex>> baseGraph, out List<MRPVertex> vertexList) {
            var dictionary = (manager.SupplyManager.MorGenerator as ProductionGenerator).dictionary;

            var returnValues = new List<UndirectedGraph<MRPVertex, MRPEdge<MRPVertex>>>();
            vertexList = new List<MRPVertex>();
            // Keyed by item and revision. A value may hold a null Item when the key was first seen
            // as a component of an earlier bill; it then only carries the parents collected so
            // far.
            var cacheTmp = new Dictionary<BomKey, BomValue>();

            foreach (var path in manager.AllPaths) {
                BomKey key = new BomKey(path.ItemCode, path.Revision);
                BomValue value;
                if (!cacheTmp.TryGetValue(key, out value)) {
                    var parents = new List<MRPVertex>();
                    MRPVertex vertex = CreateVertex(manager, path, ref parents);
                    vertexList.Add(vertex);
                    value = new BomValue(vertex, parents);
                    cacheTmp.Add(key, value);
                }
                else {
                    // The placeholder's existing Parents list is handed to the new vertex, so
                    // parents recorded before the item's own path appeared are kept.
                    if (value.Item == null) {
                        value.Item = CreateVertex(manager, path, ref value.Parents);
                        vertexList.Add(value.Item);

                    }
                    // Further paths with the same item and revision share one vertex; only their
                    // IDs are collected.
                    value.Item.pathsIDs.Add(path.ID);
                }
                // Only items with a bill register themselves as a parent of their components.
                // Materials, co-products and scraps with an item code are merged by Union, which
                // drops keys that BomKey treats as equal.
                if (!string.IsNullOrEmpty(path.Item.BomCode)) {
                    // The indexer requires the dictionary to contain this item and revision
                    // whenever the path's item carries a bill code.
                    IBillOfMaterial bill = dictionary[new ItemRev(key.ItemCode, key.Revision)];
                    foreach (var consumer in bill.Items.Where(t => !String.IsNullOrEmpty(t.U_ItemCode)).Select(p => new BomKey(p.U_ItemCode, p.U_Revision))
                        .Union(bill.CoProducts.Where(t => !String.IsNullOrEmpty(t.U_ItemCode)).Select(p => new BomKey(p.U_ItemCode, p.U_Revision)))
                        .Union(bill.Scraps.Where(t => !String.IsNullOrEmpty(t.U_ItemCode)).Select(p => new BomKey(p.U_ItemCode, p.U_Revision)))
                        ) {
                        BomValue consumerValue;
                        if (!cacheTmp.TryGetValue(consumer, out consumerValue)) {
                            // A component not yet seen gets a placeholder without a vertex. If it
                            // never appears among the paths, it never enters vertexList.
                            consumerValue = new BomValue(null, new List<MRPVertex>() { value.Item });
                            cacheTmp.Add(consumer, consumerValue);
                        }
                        else {
                            consumerValue.Parents.Add(value.Item);
                        }
                    }
                }
            }
            MRPVertex.SetBaseNodes(vertexList);
            // The base graph is built from all vertices and every bill in the dictionary,
            // honouring the include-revision setting.
            baseGraph = MRPVertex.CreateGraph(vertexList, dictionary.Values.ToList(), manager.Configuration.U_IncludeRevision);

            // Components maps each vertex to an index from 0 to ComponentCount - 1. Each index
            // becomes its own graph, so vertices with no connection between them end up in
            // separate graphs.
            var algorithm = new ConnectedComponentsAlgorithm<MRPVertex, MRPEdge<MRPVertex>>(baseGraph);
            algorithm.Compute();

            for (int i = 0; i < algorithm.ComponentCount; i++) {
                var currentVertexes = algorithm.Components.Where(p => p.Value == i).Select(p => p.Key).ToList();
                returnValues.Add(MRPVertex.CreateGraph(currentVertexes, dictionary.Values.ToList(), manager.Configuration.U_IncludeRevision));
            }


            return returnValues;
        }

        /// <summary>
        /// The parents list is stored in the vertex as the same list object, so later additions
        /// made through cacheTmp also show in vertex.Parents. Description formats only item code
        /// and revision: item A, revision 02 gives "A(02)". The warehouse code argument has no
        /// placeholder, so string.Format ignores it.
        /// </summary>
        private MRPVertex CreateVertex(MRPManager manager, IPathItem path, ref List<MRPVertex> parents) {
            var v = new MRPVertex() {
                ID = path.ID,
                pathsIDs = { path.ID },
                ItemCode = path.ItemCode,
                Revision = path.Revision,
                BOMCode = path.Item.BomCode,
                Description = string.Format("{0}({1})", path.ItemCode, path.Revision, path.WhsCode),
                IsBase = IsBase(manager, path.ItemCode, path.Revision),
                ManagedBy = path.Item.ManagedBy,
                Parents = parents
            };
            return v;
        }

        /// <summary>
        /// Every item counts as base unless the configuration excludes all items. In that case the
        /// item must be a key of BasedOnScenarioItems. With revisions included, the key is item
        /// code plus revision (item A, revision 02 gives "A02"); otherwise it is the item code
        /// alone.
        /// </summary>
        private bool IsBase(MRPManager manager, string ItemCode, string Revision) {
            bool ret = true;
            if (manager.Configuration.U_AllItems == YesNoType.No) {
                if (manager.Configuration.U_IncludeRevision == YesNoType.Yes) {
                    String tmp;
                    if (!manager.BasedOnScenarioItems.TryGetValue(ItemCode + Revision, out tmp)) {
                        ret = false;
                    }
                }
                else {
                    String tmp;
                    if (!manager.BasedOnScenarioItems.TryGetValue(ItemCode, out tmp)) {
                        ret = false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds the vertices whose bills contain this vertex's item as a material, co-product or
        /// scrap. Revisions are matched on both sides only when revisions are included and
        /// ManagedBy is not None; otherwise any revision matches. A vertex found through several
        /// bills is added once per bill.
        /// </summary>
        private List<MRPVertex> GetParentVertex(List<IBillOfMaterial> boms, List<MRPVertex> vertexList, MRPVertex vertex, MRPManager manager) {

            IEnumerable<IBillOfMaterial> founds = null;
            bool skipRevision = vertex.ManagedBy == ManagedByType.None;
            List<MRPVertex> parents = new List<MRPVertex>();

            if (skipRevision || manager.Configuration.U_IncludeRevision != YesNoType.Yes) {
                // founds is a deferred query, evaluated when the loop below enumerates it.
                founds = boms.Where(p => p.Items.Any(d => d.U_ItemCode == vertex.ItemCode)
                                      || p.CoProducts.Any(d => d.U_ItemCode == vertex.ItemCode)
                                      || p.Scraps.Any(d => d.U_ItemCode == vertex.ItemCode));
            }
            else {
                founds = boms.Where(p => p.Items.Any(d => d.U_ItemCode == vertex.ItemCode && d.U_Revision == vertex.Revision)
                                      || p.CoProducts.Any(d => d.U_ItemCode == vertex.ItemCode && d.U_Revision == vertex.Revision)
                                      || p.Scraps.Any(d => d.U_ItemCode == vertex.ItemCode && d.U_Revision == vertex.Revision));

            }

            foreach (IBillOfMaterial foundBom in founds) {
                List<MRPVertex> foundVertexes = new List<MRPVertex>();
                if (!skipRevision && manager.Configuration.U_IncludeRevision == YesNoType.Yes) {
                    foundVertexes = vertexList.Where(p => p.ItemCode == foundBom.U_ItemCode && p.Revision == foundBom.U_Revision).ToList();
                }
                else {
                    foundVertexes = vertexList.Where(p => p.ItemCode == foundBom.U_ItemCode).ToList();
                }
                if (foundVertexes != null && foundVertexes.Any()) {
                    parents.AddRange(foundVertexes);
                }
            }
            return parents;
        }

        /// <summary>
        /// Level 0 holds the paths of vertices with no parents. Each following level holds the
        /// vertices whose Parents include a vertex of the previous level. Example: F's bill
        /// contains S, and S's bill contains R, so F is level 0, S is 1 and R is 2. Paths are
        /// appended to finalQueue level by level.
        /// </summary>
        public IEnumerable<IPathItem> BuildQueue(List<MRPVertex> vertices, MRPManager manager) {
            var finalQueue = new List<IPathItem>();
            var initVertices = vertices.Where(p => !p.Parents.Any());
            var queue = GetSortedPathsFromVertices(initVertices, manager, ref finalQueue);

            int level = 0;
            foreach (var path in queue) {
                // Level is written onto the shared path objects. A path emitted again at a deeper
                // level ends with the deeper level.
                path.Level = level;
            }
            finalQueue.AddRange(queue);
            List<MRPVertex> parentVertex = null;
            // The loop ends when a level yields no vertices. A vertex reachable at several depths
            // is processed at each of them.
            for (var tmpVertices = vertices.Where(p => p.Parents != null && p.Parents.Any(k => initVertices.Contains(k))); tmpVertices.Any(); tmpVertices = parentVertex) {
                level++;
                queue = GetSortedPathsFromVertices(tmpVertices, manager, ref finalQueue);
                foreach (var path in queue) {
                    path.Level = level;
                }
                finalQueue.AddRange(queue);
                
                parentVertex = new List<MRPVertex>();
                foreach (var vertex in tmpVertices) {
                    // Next level: every vertex listing a vertex of this level among its Parents,
                    // matched by ID and added once.
                    foreach (var p in vertices.Where(p => p.Parents.Any(k => k.ID == vertex.ID))) {
                        if (!parentVertex.Contains(p))
                            parentVertex.Add(p);
                    }
                }
            }

            return finalQueue;
        }

        /// <summary>
        /// Within one level, paths from co-product and scrap relations come first, Make before Buy,
        /// and material paths come last. Sorting by cumulative lead time, descending, puts the
        /// longest chains first; internal lead time is added when configured.
        /// </summary>
        private IEnumerable<IPathItem> GetSortedPathsFromVertices(IEnumerable<MRPVertex> vertices, MRPManager manager, ref List<IPathItem> finalQueue) {
            var pathsResult = new List<IPathItem>();
            //vertices that without consumers
            if (vertices.All(p => !p.Parents.Any())) {
                // All is also true for an empty set, which yields an empty result. Here finalQueue
                // is not consulted.
                pathsResult.AddRange(GetPathsFromVertices(vertices, manager));
                if (manager.Configuration.U_UseInternalLeadTime == YesNoType.Yes) {
                    pathsResult = pathsResult.OrderByDescending(p => p.Item.MaxCumulativeLeadTime + p.Item.MaxCumulativeInternalLeadTime).ToList();
                }
                else {
                    pathsResult = pathsResult.OrderByDescending(p => p.Item.MaxCumulativeLeadTime).ToList();
                }
            }
            //not last nodes
            else {

                //first proceed Make COPRODUCT + SCRAP
                var makeVerticesCopro = vertices.Where(p => p.Parents != null && p.Parents.Any(k => k.Type == MRPRelationType.CoproScrap));
                // Vertices with at least one parent of Type CoproScrap. Vertices whose parents
                // match neither CoproScrap nor Material contribute no paths in this branch.
                List<IPathItem> makePathsCopro = GetPathsFromVertices(makeVerticesCopro, manager).ToList();
                IEnumerable<IPathItem> makePathMakeCopro = makePathsCopro.Where(p => p.Item.Type == MRPType.Make);
                if (manager.Configuration.U_UseInternalLeadTime == YesNoType.Yes) {
                    makePathMakeCopro = makePathMakeCopro.OrderByDescending(p => p.Item.MaxCumulativeLeadTime + p.Item.MaxCumulativeInternalLeadTime).ToList();
                }
                else {
                    makePathMakeCopro = makePathMakeCopro.OrderByDescending(p => p.Item.MaxCumulativeLeadTime).ToList();
                }

                foreach (var item in makePathMakeCopro){
                    // Paths already queued at an earlier level are not repeated.
                    if (!finalQueue.Contains(item))
                        pathsResult.Add(item);
                }

                // Buy paths follow the Make ones, in vertex order and without lead-time sorting.
                foreach (var item in makePathsCopro.Where(p => p.Item.Type == MRPType.Buy)){
                    if (!finalQueue.Contains(item))
                        pathsResult.Add(item);
                }

                //last proceed Material
                var makeVerticesMaterial = vertices.Where(p => p.Parents != null && p.Parents.Any(k => k.Type == MRPRelationType.Material));
                // Material relations are handled after co-products, so a vertex matching both ends
                // up in the material group.
                List<IPathItem> makePathsMaterial = GetPathsFromVertices(makeVerticesMaterial, manager).ToList();
                if (manager.Configuration.U_UseInternalLeadTime == YesNoType.Yes) {
                    makePathsMaterial = makePathsMaterial.OrderByDescending(p => p.Item.MaxCumulativeLeadTime + p.Item.MaxCumulativeInternalLeadTime).ToList();
                }
                else {
                    makePathsMaterial = makePathsMaterial.OrderByDescending(p => p.Item.MaxCumulativeLeadTime).ToList();
                }
                // A material path is taken out of finalQueue and out of this level's co-product
                // group, then appended at the end. It therefore sits at the latest level where it
                // is reached. List.Remove drops only the first equal entry.
                foreach (var path in makePathsMaterial) {
                    if (finalQueue.Contains(path))
                        finalQueue.Remove(path);
                    pathsResult.Remove(path);
                }
                pathsResult.AddRange(makePathsMaterial);



            }
            return pathsResult;
        }

        /// <summary>
        /// Collects, vertex by vertex, the paths of manager.AllPaths whose ID the vertex recorded.
        /// Output order follows the vertices first, then AllPaths.
        /// </summary>
        private IEnumerable<IPathItem> GetPathsFromVertices(IEnumerable<MRPVertex> vertices, MRPManager manager) {
            var paths = new List<IPathItem>();
            foreach (MRPVertex node in vertices) {
                IEnumerable<IPathItem> pathItems = manager.AllPaths.Where(t => node.pathsIDs.Contains(t.ID));
                paths.AddRange(pathItems);
            }
            return paths;
        }

        /// <summary>
        /// Gives each item manager a priority and returns the managers highest first. An item found
        /// in the bill levels takes the highest level among its revisions, matched by item code
        /// only.
        /// </summary>
        public virtual List<ItemManager> BuildQueue(MRPManager manager) {
            var vertexes = new Dictionary<ItemRev, int>();
            var data = (manager.SupplyManager.MorGenerator as ProductionGenerator).dictionary;

            foreach (KeyValuePair<ItemRev, IBillOfMaterial> bom in data) {
                // Check fills vertexes recursively, so bills already reached as sub-assemblies are
                // skipped here.
                if (!vertexes.ContainsKey(bom.Key)) {
                    var childBom = bom.Value;
                    Check(vertexes, childBom, data, manager);
                }
            }

            // priorityDiff is minus the longest cumulative lead time over all paths. Items without
            // a level get priorityDiff plus their own longest lead time, which is at most 0, while
            // Check assigns levels of 0 or more. Example: longest overall 30 and item longest 12
            // give -30 + 12 = -18.
            int priorityDiff = -1 * manager.ItemManagers.Values.SelectMany(t => t.Paths).Max(p => manager.Configuration.U_UseInternalLeadTime == YesNoType.Yes ? p.Item.MaxCumulativeLeadTime + p.Item.MaxCumulativeInternalLeadTime : p.Item.MaxCumulativeLeadTime);
            foreach (var item in manager.ItemManagers.Values) {
                var levels = vertexes.Where(p => p.Key.ItemCode.Equals(item.ItemCode, StringComparison.InvariantCulture));
                if (levels.Any()) {
                    item.Priority = levels.Max(p => p.Value);
                } else if (manager.Configuration.U_UseInternalLeadTime == YesNoType.Yes) {
                    item.Priority = priorityDiff + item.Paths.Max(p => p.Item.MaxCumulativeLeadTime + p.Item.MaxCumulativeInternalLeadTime);
                } else {
                    item.Priority = priorityDiff + item.Paths.Max(p => p.Item.MaxCumulativeLeadTime);
                }
            }

            var itemsList = manager.ItemManagers.Select(k => k.Value).OrderByDescending(p => p.Priority).ToList();

            return itemsList;
        }

        /// <summary>
        /// Returns this bill's level and records levels in rsults for the bill, its co-products,
        /// scraps and raw materials. Sub-assembly rows are filled rows whose item and revision are
        /// keys of data. They are levelled first, recursively, and the bill sits one above the
        /// highest of them, or at 1 with none. Example: bill A holds sub-assembly B, whose bill
        /// holds only raw materials, so B is 1 and A is 2.
        /// </summary>
        public virtual int Check(Dictionary<ItemRev, int> rsults, IBillOfMaterial bom, Dictionary<ItemRev, IBillOfMaterial> data, MRPManager manager) {
            List<int> res = new List<int>();

            foreach (var child in bom.Items.Where(p =>
                            (p as ChildBeans).IsRowFilled() &&
                            data.Keys.Any(k => k.ItemCode.Equals(p.U_ItemCode, StringComparison.InvariantCulture) && k.Revision.Equals(p.U_Revision, StringComparison.InvariantCulture))
            )) {
                ItemManager item;
                // Stamps each sub-assembly row with the longest cumulative lead time of its
                // matching paths. The row's revision is used when revisions are included,
                // otherwise the item's default revision. The second loop orders rows by this
                // value.
                if (manager.ItemManagers.TryGetValue(child.U_ItemCode, out item)) {
                    string rev = manager.Configuration.U_IncludeRevision == YesNoType.Yes ? child.U_Revision : item.DefaultRevision;
                    if (manager.Configuration.U_UseInternalLeadTime == YesNoType.Yes) {
                        (child as BillOfMaterialItems).MaxCumulativeLeadTime =
                            item.Paths
                                .Where(r => r.Revision == rev)
                                .Max(p => p.Item.MaxCumulativeLeadTime + p.Item.MaxCumulativeInternalLeadTime);
                    }
                    else {
                        (child as BillOfMaterialItems).MaxCumulativeLeadTime =
                            item.Paths
                                .Where(r => r.Revision == rev)
                                .Max(p => p.Item.MaxCumulativeLeadTime);
                    }
                }
            }

            foreach (var child in bom.Items.Where(p => (p as ChildBeans).IsRowFilled() &&
                            data.Keys.Any(k => k.ItemCode.Equals(p.U_ItemCode, StringComparison.InvariantCulture) && k.Revision.Equals(p.U_Revision, StringComparison.InvariantCulture))
                            ).OrderByDescending(t => (t as BillOfMaterialItems).MaxCumulativeLeadTime)) {
                var itemRev = new ItemRev(child.U_ItemCode, child.U_Revision);
                // Levels already recorded are reused instead of recursing again.
                if (rsults.ContainsKey(itemRev)) {
                    res.Add(rsults[itemRev]);
                }
                else {
                    var subbom = data[itemRev];
                    res.Add(Check(rsults, subbom, data, manager));
                }
            }

            int priority = 1;
            if (res.Any()) {
                priority = res.Max() + 1;
            }
            var items = new List<ItemRev>();
            var scraps = new List<ItemRev>();

            // Co-products and scraps are gathered into one list. Those without an item manager or
            // a matching path are left out; Buy ones go to the front and the rest to the back.
            foreach (var copro in bom.CoProducts.Where(p => !String.IsNullOrEmpty(p.U_ItemCode))) {
                items.Add(new ItemRev(copro.U_ItemCode, copro.U_Revision));
            }
            foreach (var scrap in bom.Scraps.Where(p => !String.IsNullOrEmpty(p.U_ItemCode))) {
                items.Add(new ItemRev(scrap.U_ItemCode, scrap.U_Revision));
            }

            foreach (var cprScrap in items) {
                ItemManager manager1;
                if (!manager.ItemManagers.TryGetValue(cprScrap.ItemCode, out manager1))
                    continue;
                if (manager.Configuration.U_IncludeRevision == YesNoType.Yes) {
                    var path1 = manager1.Paths.FirstOrDefault(p => p.ItemCode == cprScrap.ItemCode && p.Revision == cprScrap.Revision);
                    if (path1 == null)
                        continue;
                    if (path1.Item.Type == MRPType.Buy)
                        scraps.Insert(0, cprScrap);
                    else
                        scraps.Add(cprScrap);
                } else {
                    var path1 = manager1.Paths.FirstOrDefault(p => p.ItemCode == cprScrap.ItemCode);
                    if (path1 == null)
                        continue;
                    if (path1.Item.Type == MRPType.Buy)
                        scraps.Insert(0, cprScrap);
                    else
                        scraps.Add(cprScrap);
                }
            }

            int priorityForChildren = 1;
            // Each co-product or scrap takes the current level, only raising an existing one, then
            // increments the level by one. The bill's own level thus ends above all of them.
            // Example: level 2 with Buy X then Make Y gives X 2, Y 3 and the bill 4.
            foreach (var child in scraps) {
                if (!rsults.ContainsKey(child)) {
                    rsults.Add(child, priority);
                  
                }
                else if (rsults[child] < priority)
                    rsults[child] = priority;
                priority = priority + 1;
                priorityForChildren += 1;
            }

            // Raw materials are filled rows with no bill in data. They get priority minus
            // priorityForChildren, which equals the level before co-products were counted, minus
            // 1; in the example above, 4 - 3 = 1. An existing entry is only lowered.
            foreach (var child in bom.Items.Where(p => (p as ChildBeans).IsRowFilled() &&
                            !data.Keys.Any(k => k.ItemCode.Equals(p.U_ItemCode, StringComparison.InvariantCulture) && k.Revision.Equals(p.U_Revision, StringComparison.InvariantCulture))
            ).OrderByDescending(t => (t as BillOfMaterialItems).MaxCumulativeLeadTime)) {

                var itemRev = new ItemRev(child.U_ItemCode, child.U_Revision);
                if (!rsults.ContainsKey(itemRev))
                    rsults.Add(itemRev, priority - priorityForChildren);
                else if (rsults[itemRev] > (priority - priorityForChildren))
                    rsults[itemRev] = priority - priorityForChildren;

            }
            // Add requires that no level is yet recorded for the bill's own item and revision; an
            // existing key makes it throw.
            rsults.Add(new ItemRev(bom.U_ItemCode, bom.U_Revision), priority);

            return priority;
        }

        /// <summary>
        /// Overridable entry point returning the priority-ordered item managers built by
        /// BuildQueue.
        /// </summary>
        public virtual IEnumerable<ItemManager> GetQueue(MRPManager manager) {
            return BuildQueue(manager);
        }
    }
}
