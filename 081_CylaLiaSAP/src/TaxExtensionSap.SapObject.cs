/*
 * Lets the base bridge read and replace the wrapped tax extension COM object, and releases that
 * object when the bridge is disposed.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using System;

    internal partial class TaxExtensionSap : BaseCOMBridge, TaxExtension
    {
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() =>
            this.taxextension;

        public override void SetOriginalSapObject(object newObject)
        {
            // Casting through dynamic defers any type check on the new object to run time.
            this.taxextension = (dynamic)newObject;
        }
    }
}
