/*
 * Wraps a SAP Business One DI API report layout item COM object, letting callers read or replace
 * the underlying object and release it on disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : BaseCom.BaseCOMBridge, ReportLayoutItem
    {
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Dropping the reference after release keeps this wrapper from handing out an already
            // released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return reportlayoutitem;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any object that is not a ReportLayoutItem,
            // while null passes through and clears the field.
            this.reportlayoutitem = (SAPbobsCOM.ReportLayoutItem)newObject;
        }
    }
}
