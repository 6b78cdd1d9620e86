/*
 * Strategy receiving the manager, a callback over path items, and the vertex list by ref, which it
 * may replace.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public interface IRunStrategy
    {
        void Proceed(MRPManager manager, Action<IEnumerable<IPathItem>> supplyGenerator, ref List<MRPVertex> Vertices);
    }
}
