/*
 * Wraps an SAP Business One DI API IndiaSacCode COM object behind the CylaLia IndiaSacCode
 * interface and forwards each property and XML call to it. After a call that writes an XML file or
 * loads XML into the object, the wrapper passes the wrapped object and the method name to Execute.
 * The two calls that return XML strings skip that step. The base bridge reaches the COM object
 * through GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(IndiaSacCode))]
    class IndiaSacCodeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.IndiaSacCode
    {
        IndiaSacCode indiasaccode;
        public IndiaSacCode OriginalSapObject { get { return indiasaccode; } private set { indiasaccode = value; } }
        public IndiaSacCodeSap(IndiaSacCode __indiasaccode)
        {
            this.indiasaccode = __indiasaccode;
        }
        string token = null;
        /// <summary>
        /// Token is stored on the wrapper itself, not on the COM object.
        /// </summary>
        public string Token { get { return token; } set { token = value; } }
    
        public int AbsEntry { get { return indiasaccode.AbsEntry; } }
    
        public string ServiceCode { get { return indiasaccode.ServiceCode; } set { indiasaccode.ServiceCode = value; } }
    
        public string ServiceName { get { return indiasaccode.ServiceName; } set { indiasaccode.ServiceName = value; } }
    
        public void ToXMLFile(string bstrFileName)
        {
            indiasaccode.ToXMLFile(bstrFileName);
            // Execute is reached only if the COM call returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }
    
        public string ToXMLString()
        {
            System.String tmpVal = indiasaccode.ToXMLString();
            return tmpVal;
    
        }
    
        public string GetXMLSchema()
        {
            System.String tmpVal = indiasaccode.GetXMLSchema();
            return tmpVal;
    
        }
    
        public void FromXMLFile(string bstrFileName)
        {
            indiasaccode.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
    
        public void FromXMLString(string bstrXML)
        {
            indiasaccode.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
    

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Once this runs, every forwarding member sees a null indiasaccode.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return indiasaccode;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so a newObject that is not an
            // IndiaSacCode fails here rather than at compile time.
            indiasaccode = (dynamic)newObject;
        }

    }
}
