/*
 * Holds one planning node per item and builds an undirected QuikGraph from a list of them. Each
 * vertex lists its parents, and CreateGraph turns every parent-child pair into an edge. The edge
 * is classified against the parent's bill of materials, looked up by BOMCode, and children that
 * are not material are recorded in the parent's CoproAndScraps bag. Parentless vertices are added
 * on their own so that every listed vertex appears. SetBaseNodes separately copies the IsBase flag
 * up through all ancestors.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using System.Threading.Tasks;
using System.Linq;
using QuikGraph;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public class MRPVertex : ISingleExecution
    {
        public object _Executionlock { get; set; } = new object();

        public bool IsInLock { get; set; }
        public string ID { get; set; }
        public string ItemCode { get; set; }
        public string Revision { get; set; }

        public string Description { get; set; }
        public string BOMCode { get; set; }

        public ManagedByType ManagedBy { get; set; } = ManagedByType.None;

        public string Label
        {
            get
            {
                // Appends an asterisk once processed, so "Bolt" becomes "Bolt *" and an
                // unprocessed vertex shows "Bolt " with a trailing space.
                return $"{Description} {(WasProcessed ? "*" : "")}";
            }
        }

        public bool IsBase { get; set; }
        public bool HasRecommendation { get; set; }

        private MRPVertexStatus _status;

        public MRPVertexStatus Status
        {
            get { return _status; }
            set
            {
                // Finished is terminal: any later assignment, even back to Unprocessed, is
                // dropped.
                if (_status != MRPVertexStatus.Finished)
                {
                    _status = value;
                }
            }
        }

        public MRPRelationType Type { get; set; }
        public bool WasProcessed { get; internal set; }
        /// <summary>
        /// Parents become edge sources in CreateGraph and are walked upward by SetBaseRecurrence.
        /// </summary>
        public List<MRPVertex> Parents = new List<MRPVertex>();

        public ConcurrentBag<MRPVertex> CoproAndScraps = new ConcurrentBag<MRPVertex>();
        public List<string> pathsIDs = new List<string>();

        public static void SetBaseNodes(List<MRPVertex> list)
        {
            // Starts only from vertices already flagged base, so ancestors flagged inside the loop
            // don't become extra starting points.
            foreach (var vertex in list.Where(p => p.IsBase))
            {
                SetBaseRecurrence(vertex);
            }
        }

        public static void SetBaseRecurrence(MRPVertex vertex)
        {
            // A vertex reached through several paths is visited once per path and simply flagged
            // again.
            foreach (var parentVertex in vertex.Parents)
            {
                parentVertex.IsBase = true;
                SetBaseRecurrence(parentVertex);
            }
        }

        public static UndirectedGraph<MRPVertex, MRPEdge<MRPVertex>> CreateGraph(List<MRPVertex> list, List<IBillOfMaterial> boms, YesNoType includeRevision)
        {
            YesNoType config = includeRevision;
            // Keys bills by Code after Distinct; bills that are equal under their own equality
            // collapse, but two unequal bills sharing a Code make ToDictionary throw.
            Dictionary<string, IBillOfMaterial> bomsDictionary = boms.Distinct().ToDictionary(x => x.Code);
            var edges = new ConcurrentBag<MRPEdge<MRPVertex>>();
            Parallel.ForEach(list, vertex =>
            {
                var tempIncludeRevision = config;
                // An item with ManagedBy None is matched on item code alone, whatever the caller
                // asked.
                if (vertex.ManagedBy == ManagedByType.None)
                {
                    tempIncludeRevision = YesNoType.No;
                }

                Parallel.ForEach(vertex.Parents, parentVertex =>
                {
                    var relationType = GetRelationType(parentVertex.BOMCode, vertex, bomsDictionary, tempIncludeRevision);

                    // Gives the parent direct access to its children that its bill doesn't list.
                    if (relationType == MRPRelationType.CoproScrap && !parentVertex.CoproAndScraps.Contains(vertex))
                    {
                        parentVertex.CoproAndScraps.Add(vertex);
                    }

                    edges.Add(new MRPEdge<MRPVertex>(parentVertex, vertex, relationType));
                });
            });
            // Built from edges alone, so at this point only vertices at an edge end are present.
            var graph = edges.ToUndirectedGraph<MRPVertex, MRPEdge<MRPVertex>>();

            // Roots have no edge to themselves as targets, so they appear only if another vertex
            // names them as a parent; adding them here covers roots nothing points to.
            foreach (MRPVertex vertex in list.Where(p => !p.Parents.Any()))
            {
                graph.AddVertex(vertex);
            }

            return graph;
        }

        private static MRPRelationType GetRelationType(string bOMCode, MRPVertex vertex, Dictionary<string, IBillOfMaterial> boms, YesNoType includeRevision)
        {
            // Material is the default when the parent's BOMCode has no bill, and a null BOMCode
            // makes TryGetValue throw.
            MRPRelationType type = MRPRelationType.Material;

            if (boms.TryGetValue(bOMCode, out IBillOfMaterial bom))
            {
                // If the bill lists ItemA revision 02 and the child is ItemA revision 01, Yes
                // gives CoproScrap while No gives Material.
                if (includeRevision == YesNoType.Yes)
                {
                    if (bom.Items.Any(p => p.U_ItemCode == vertex.ItemCode && p.U_Revision == vertex.Revision))
                    {
                        type = MRPRelationType.Material;
                    }
                    else
                    {
                        type = MRPRelationType.CoproScrap;
                    }
                }
                else
                {
                    if (bom.Items.Any(p => p.U_ItemCode == vertex.ItemCode))
                    {
                        type = MRPRelationType.Material;
                    }
                    else
                    {
                        type = MRPRelationType.CoproScrap;
                    }
                }
            }

            return type;
        }
    }
}
