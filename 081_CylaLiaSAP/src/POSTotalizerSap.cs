/*
 * Wraps a SAP Business One POSTotalizer COM object and exposes its fields by passing each read and
 * write straight through to it. The XML load and save calls run on the wrapped object first and
 * then hand it to the base class's Execute with the method's name. DisposeImp releases the COM
 * object, so no member that touches it should be used afterwards.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.POSTotalizer))]
    class POSTotalizerSap: BaseCOMBridge, POSTotalizer
    {
        /// <summary>
        /// Held wrapped object; every member except Token reads or changes it directly.
        /// </summary>
        SAPbobsCOM.POSTotalizer postotalizer;

	public SAPbobsCOM.POSTotalizer OriginalSapObject
	{
        get { return postotalizer; }
        private set 
        {
            postotalizer = value;
        }
	}
        public POSTotalizerSap(SAPbobsCOM.POSTotalizer __postotalizer)
        {
            postotalizer = __postotalizer;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never written to the COM object.
        /// </summary>
        string pic;
        public string Token
        { get { return pic; } set { pic = value;} }
        /// <summary>
        /// Read-only here: there is no setter.
        /// </summary>
        public int LineNum
        { get {return postotalizer.LineNum; }  }
        public string Code
        {
            get {return postotalizer.Code; }
            set
            {
                postotalizer.Code = value;
            }
        }
        public System.Int32 Number
        {
            get {return postotalizer.Number; }
            set
            {
                postotalizer.Number = value;
            }
        }
        public double Total
        {
            get {return postotalizer.Total; }
            set
            {
                postotalizer.Total = value;
            }
        }
        public string Description
        {
            get {return postotalizer.Description; }
            set
            {
                postotalizer.Description = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            postotalizer.ToXMLFile(bstrFileName);
            // Execute runs after the COM call and gets the operation name; ToXMLString and
            // GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return postotalizer.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return postotalizer.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            postotalizer.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            postotalizer.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object, then clears the field so this wrapper no longer holds it.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return postotalizer;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment checks at runtime that the argument converts to POSTotalizer,
            // so a wrong type fails here.
            dynamic _newObject = newObject;
            postotalizer = _newObject;
        }
    }
}
