/*
 * Runs one MRP planning pass. GetGraphs splits the data into separate graphs and BuildQueue builds
 * a sorted path queue. Each graph then gets its matching paths through the supply generator
 * callback, with the graphs handled in parallel. Next, a walk that starts from parentless base
 * vertices collects a final vertex set, and every path that set references is marked processed.
 * Last, the graph returned through the out parameter is written as a Graphviz file under the
 * user's application data folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using NLog;
using QuikGraph;
using QuickGraph.Graphviz;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    /// <summary>
    /// Composite key of item code and revision. Hashing calls GetHashCode on both, so neither may
    /// be null when the key is hashed.
    /// </summary>
    internal struct BomKey
    {
        public string ItemCode { get; }
        public string Revision { get; }

        public BomKey(string itemCode, string revision)
        {
            ItemCode = itemCode;
            Revision = revision;
        }
        public override int GetHashCode()
        {
            // Unchecked arithmetic lets the 17/23 multiply-add wrap on overflow instead of
            // throwing.
            unchecked
            {
                int hash = 17;
                hash = (hash * 23) + ItemCode.GetHashCode();
                hash = (hash * 23) + Revision.GetHashCode();
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            // Two keys count as equal when both item code and revision match.
            if (!(obj is BomKey))
                return false;
            BomKey key = (BomKey) obj;
            return key.ItemCode == ItemCode && key.Revision == Revision;
        }
    }
    
    /// <summary>
    /// Pairs a vertex with a list of parent vertices. The list reference is stored as passed in.
    /// </summary>
    internal class BomValue
    {
        public MRPVertex Item { get; set; }
        public List<MRPVertex> Parents;
        public BomValue(MRPVertex item, List<MRPVertex> parents)
        {
            Item = item;
            Parents = parents;
        }
    }

    public class MorFirstByLevelStrategyByGraph : MORRunByLevel, IRunStrategy
    {
        private readonly Logger _logger;
        private MRPManager _mrpManager;
        private Action<IEnumerable<IPathItem>> _supplyGenerator;
        
        public MorFirstByLevelStrategyByGraph(Logger logger)
        {
            _logger = logger;
        }
        
        /// <summary>
        /// On return, vertices is replaced by the flattened vertex set of all separated graphs.
        /// </summary>
        public void Proceed(MRPManager manager, Action<IEnumerable<IPathItem>> supplyGenerator, ref List<MRPVertex> vertices)
        {
            _mrpManager = manager;
            _supplyGenerator = supplyGenerator;            
            // The null and empty-list starting values are overwritten by GetGraphs through its out
            // arguments.
            UndirectedGraph<MRPVertex, MRPEdge<MRPVertex>> graph = null;                
            var emptyParentVertices = new List<MRPVertex>();
            var graphs = GetGraphs(manager, out graph, out emptyParentVertices);
            vertices = graphs.SelectMany(p=>p.Vertices).ToList();


            var sortedPaths = BuildQueue(vertices, manager);

            // Graphs are processed on concurrent tasks, so the supply generator callback may run
            // on several threads at once.
            Parallel.ForEach(graphs,
                             (p) => { ProcessGraph(p, sortedPaths); });

            // Each ID is looked up linearly in AllPaths, and IDs with no match are skipped. For
            // example, a final vertex with pathsIDs {3, 7} marks paths 3 and 7 when both exist.
            foreach (var ID in GetFinalVerticesList(vertices).SelectMany(p => p.pathsIDs))
            {
                var item = manager.AllPaths.Where(p => p.ID == ID).FirstOrDefault();
                if(item!=null)
                    item.IsProcessed = true;

            }

            // The folder name combines the configuration code with a timestamp to the second.
            var dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                             "NordeRio","PF","MRP",$"({manager.Configuration.Code})_{DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")}") ;
            GraphvizAlgorithm<MRPVertex, MRPEdge<MRPVertex>> graphviz =
                new GraphvizAlgorithm<MRPVertex, MRPEdge<MRPVertex>>(graph);
            graphviz.FormatVertex +=
                delegate(object sender, FormatVertexEventArgs<MRPVertex> arg)
                {
                    arg.VertexFormatter.Label = arg.Vertex.Label;
                };
            graphviz.Generate(new FileDotEngine(),
                               dir);
        }

        
        /// <summary>
        /// The list is seeded with base vertices that have no parents. Every vertex naming one of
        /// them as a parent is then checked.
        /// </summary>
        private IEnumerable<MRPVertex> GetFinalVerticesList(List<MRPVertex> vertices)
        {
            var baseVertices = vertices.Where(p => p.IsBase && !p.Parents.Any()).ToList();
            var finalList = baseVertices.ToList();
            
            foreach (var item in baseVertices)
            {
                foreach (var part in vertices.Where(p => p.Parents.Any(t=> t.ID==item.ID)))
                {
                    CheckVertex(part, ref finalList, vertices, true);
                }
            }
            
            return finalList;
        }
        /// <summary>
        /// Base or recommended vertices are added, then their non-base parents are checked with
        /// fromIsBase false. Only vertices already in the list stop a visit. A vertex that is
        /// neither base nor recommended is never added, but its children are still walked when the
        /// walk began at a base.
        /// </summary>
        private void CheckVertex(MRPVertex vertex, ref List<MRPVertex> finalList, List<MRPVertex> vertices, bool fromIsBase)
        {
            if (finalList.Any(p => p.ID == vertex.ID))
                return;

            if (vertex.IsBase || vertex.HasRecommendation)
            {
                finalList.Add(vertex);
                foreach (var part in vertex.Parents.Where(p => !p.IsBase))
                {
                    CheckVertex(part, ref finalList, vertices, false);
                }
            }
            if (vertex.HasRecommendation | fromIsBase)
            {
                foreach (var part in vertices.Where(p => p.Parents.Any(t =>t.ID==vertex.ID)))
                {
                    CheckVertex(part, ref finalList, vertices, fromIsBase);
                }
            }

        }
        /// <summary>
        /// Keeps the paths whose item code matches a vertex in this graph, and whose revision must
        /// match too when U_IncludeRevision is Yes. Queue order is kept, duplicates are dropped,
        /// and the result is sent in one call.
        /// </summary>
        private void ProcessGraph(UndirectedGraph<MRPVertex, MRPEdge<MRPVertex>> graph,
                                  IEnumerable<IPathItem> queue)
        {
            var vertices = graph.Vertices;
            var toProcess = new List<IPathItem>();
            foreach (var path in queue)
            {
                if (_mrpManager.Configuration.U_IncludeRevision == Enumerators.YesNoType.Yes)
                {
                    if (vertices.Any(p => p.ItemCode == path.ItemCode && p.Revision == path.Revision) &&
                        !toProcess.Contains(path))
                        toProcess.Add(path);
                }
                else if (vertices.Any(p => p.ItemCode == path.ItemCode) &&
                         !toProcess.Contains(path))
                    toProcess.Add(path);
            }

            if (toProcess.Any())
            {
                try
                {
                    _supplyGenerator.Invoke(toProcess);
                }
                catch (Exception e)
                {
                    // Exceptions are logged, not rethrown, so one failing graph does not abort the
                    // parallel loop.
                    _logger.Error(e);
                }
            }
        }
    }
}
