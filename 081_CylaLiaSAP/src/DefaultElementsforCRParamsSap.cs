/*
 * Wraps an SAPbobsCOM DefaultElementsforCRParams object behind the CylaLia interface, forwarding
 * each property and XML call to the held COM object. The wrapped object comes from the constructor
 * or SetOriginalSapObject, and DisposeImp releases it and leaves the field null. Calls that load
 * or write XML are followed by Execute with the operation name, while the read-only XML calls
 * return the COM result directly.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DefaultElementsforCRParams))]
    internal class DefaultElementsforCRParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DefaultElementsforCRParams, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Single store shared by the property, the forwarding members and the base-class
        /// overrides.
        /// </summary>
        private SAPbobsCOM.DefaultElementsforCRParams defaultelementsforcrparams;
        [Log]
        public SAPbobsCOM.DefaultElementsforCRParams OriginalSapObject
        {
            get { return defaultelementsforcrparams; }
            // The private setter lets DisposeImp clear this same field.
            private set { defaultelementsforcrparams = value; }
        }
        public DefaultElementsforCRParamsSap(SAPbobsCOM.DefaultElementsforCRParams __defaultelementsforcrparams) { defaultelementsforcrparams = __defaultelementsforcrparams; }
        private string token;

        /// <summary>
        /// Token is held only in this wrapper and is never passed to the COM object.
        /// </summary>
        public string Token { get => token; set => token = value; }
        public int Code { get => defaultelementsforcrparams.Code; set => defaultelementsforcrparams.Code = value; }
        /// <summary>
        /// There is no setter, so callers can read Name but not change it through this wrapper.
        /// </summary>
        public string Name { get => defaultelementsforcrparams.Name;  }


        public  void ToXMLFile(string bstrFileName)
        {
            defaultelementsforcrparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, receiving the same object and the
            // operation name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public  string ToXMLString()
        {
            return defaultelementsforcrparams.ToXMLString();
        }

        public  string GetXMLSchema()
        {
            return defaultelementsforcrparams.GetXMLSchema();
        }

        public  void FromXMLFile(string bstrFileName)
        {
            defaultelementsforcrparams.FromXMLFile( bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public  void FromXMLString(string bstrXML)
        {
            defaultelementsforcrparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }



        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is null, any later member call on this wrapper throws
            // NullReferenceException rather than reaching a released object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return defaultelementsforcrparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of an incompatible
            // type fails here rather than at compile time.
            defaultelementsforcrparams = (dynamic)newObject;
        }

    }
}
