/*
 * Wraps an SAPbobsCOM WarehouseSublevelCode COM object behind the WarehouseSublevelCode interface,
 * and each property and XML method forwards to that held object. ToXMLFile, FromXMLFile and
 * FromXMLString first call the COM method, then pass the wrapped object and the method name to the
 * base class Execute. ToXMLString and GetXMLSchema only return the COM result. DisposeImp releases
 * the COM object and clears the field, and GetOriginalSapObject and SetOriginalSapObject let the
 * base class read or swap it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using CylaLia.SAP.Common;
    [Wraps(WrapperType = typeof(SAPbobsCOM.WarehouseSublevelCode))]
    internal class WarehouseSublevelCodeSap : CylaLia.SAP.BaseCom.BaseCOMBridge, WarehouseSublevelCode
    {
        public SAPbobsCOM.WarehouseSublevelCode OriginalSapObject
        {
            get { return warehousesublevelcode; }
            [Log]
            private set { warehousesublevelcode = value; }
        }

        [Log]
        public WarehouseSublevelCodeSap(SAPbobsCOM.WarehouseSublevelCode __warehousesublevelcode)
        {
            warehousesublevelcode = __warehousesublevelcode;
        }

        private SAPbobsCOM.WarehouseSublevelCode warehousesublevelcode;

        /// <summary>
        /// Token is stored only in this wrapper and never reaches the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            [Log]
            set { token = value; }
        }

        public int WarehouseSublevel
        {
            get { return warehousesublevelcode.WarehouseSublevel; }
            [Log]
            set { warehousesublevelcode.WarehouseSublevel = value; }
        }

        public string Code
        {
            get { return warehousesublevelcode.Code; }
            [Log]
            set { warehousesublevelcode.Code = value; }
        }

        public string Description
        {
            get { return warehousesublevelcode.Description; }
            [Log]
            set { warehousesublevelcode.Description = value; }
        }

        /// <summary>
        /// AbsEntry has no setter, so this wrapper can only read it.
        /// </summary>
        public int AbsEntry
        {
            get { return warehousesublevelcode.AbsEntry; }
        }

        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            warehousesublevelcode.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        [Log]
        public string ToXMLString()
        {
            return warehousesublevelcode.ToXMLString();
        }

        [Log]
        public string GetXMLSchema()
        {
            return warehousesublevelcode.GetXMLSchema();
        }

        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            warehousesublevelcode.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        [Log]
        public void FromXMLString(string bstrXML)
        {
            warehousesublevelcode.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        [Log]
        public override void DisposeImp()
        {
            // The object is released before the field is cleared, so afterwards
            // GetOriginalSapObject returns null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            return this.warehousesublevelcode;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // fails at this assignment. Null is stored as it is.
            this.warehousesublevelcode = (dynamic)newObject;
        }
    }
}
