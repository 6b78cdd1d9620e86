/*
 * Two choices, Parent (0, the default) or BOMLine.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers
{
    public enum ComponentWHS { Parent, BOMLine }
}
