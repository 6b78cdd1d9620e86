/*
 * Lets callers read and replace the object held in the binlocation field through the base class's
 * overridable get and set pair.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using NLog;
    using PostSharp.Patterns.Diagnostics;

    internal partial class BinLocationSap : BaseCOMBridge, BinLocation
    {
        public override object GetOriginalSapObject()
        {
            return binlocation;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers type checking of newObject to runtime.
            binlocation = (dynamic)newObject;
        }
    }
}
