/*
 * Wraps a SAP depreciation type COM object: it forwards XML export to that object, lets the base
 * bridge read or replace it, and releases it on disposal.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using DT = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class DepreciationTypeSap : BaseCOMBridge, DT.DepreciationType
    {
        public void ToXMLFile(string bstrFileName)
        {
            depreciationtype.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => depreciationtype.ToXMLString();

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Dropping the reference after release leaves the wrapper holding no released COM
            // object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => depreciationtype;

        /// <summary>
        /// The dynamic cast converts at runtime, so an object of the wrong type fails here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => depreciationtype = (dynamic)newObject;
    }
}
