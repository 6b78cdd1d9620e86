/*
 * Flattens the vertices of every graph from the inherited GetGraphs into one list, returns it to
 * the caller through the ref parameter, orders it with BuildQueue, and passes the whole queue to
 * the supply generator in one call.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy;
using QuikGraph;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public class MorFirstByLevelStrategySequence : MORRunByLevel, IRunStrategy
    {
        private readonly NLog.Logger _logger;
        public MorFirstByLevelStrategySequence(NLog.Logger logger)
        {
            _logger = logger;
        }
        [Log()]
        public void Proceed(MRPManager manager, Action<IEnumerable<IPathItem>> supplyGenerator, ref List<MRPVertex> vertices)
        {
            var path = new List<IPathItem>();
            UndirectedGraph<MRPVertex, MRPEdge<MRPVertex>> originalGraph = null;
            var orphans = new List<MRPVertex>();
            // The caller's vertex list is replaced by this flattened list.
            var allGraphVertices = GetGraphs(manager, out originalGraph, out orphans).SelectMany(p => p.Vertices).ToList();
            vertices = allGraphVertices;
            path = BuildQueue(allGraphVertices, manager).ToList();
            // Nothing is sent for an empty queue, and items are flagged processed before the
            // callback sees them.
            if (path.Any())
            {
                foreach (var item in path)
                {
                    item.IsProcessed = true;
                }
                supplyGenerator(path);
            }
        }
    }
}
