/*
 * Exposes the wrapped SAPbobsCOM resource object to base-class code, which can read it or swap in
 * a replacement.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource, IDisposable, IBaseSap
    {
        public override object GetOriginalSapObject()
        {
            return resource;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // A non-Resource argument throws InvalidCastException here; null is accepted and
            // clears the field.
            resource = (SAPbobsCOM.Resource)newObject;
        }
    }
}
