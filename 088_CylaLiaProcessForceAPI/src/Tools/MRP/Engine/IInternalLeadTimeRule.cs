/*
 * Contract that returns a lead time for a document line, based on either an ItemManager or an
 * IPathItem.
 */
using System;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public interface IInternalLeadTimeRule
    {
        TimeSpan CalculateLeadTime(ItemManager itemManager, IDocLine docLine);
        TimeSpan CalculateLeadTime(IPathItem path, IDocLine docLine);

    }

}
