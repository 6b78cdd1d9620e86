/*
 * Wraps a SAP DI API CallArgument COM object behind the CallArgument interface of the base layer.
 * Name, Value and the XML methods forward to the wrapped object. Token is kept only in this
 * wrapper. Three XML methods also report to the inherited Execute after the COM call, and disposal
 * releases the COM object.
 */
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
namespace CylaLia.SAP
{       
[Wraps(WrapperType = typeof(SAPbobsCOM.CallArgument))]
    class CallArgumentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CallArgument
    {
        SAPbobsCOM.CallArgument callargument;
        /// <summary>
        /// Stored only here and never passed to the COM object, so it is not carried through the
        /// XML methods.
        /// </summary>
        string token;
        public SAPbobsCOM.CallArgument OriginalSapObject
        {
            get
            {
                return callargument;
            }
            private set
            {
                callargument = value;

            }
        }

        public CallArgumentSap(SAPbobsCOM.CallArgument __callargument)
        {
            callargument = __callargument;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;

            }
        }

        public string Name
        {
            get
            {
                return callargument.Name;
            }
            set
            {
                callargument.Name = value;

            }
        }

        public string Value
        {
            get
            {
                return callargument.Value;
            }
            set
            {
                callargument.Value = value;

            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            callargument.ToXMLFile(bstrFileName);
            // Execute runs after the COM call and receives the wrapped object and the method name.
            // Only ToXMLFile, FromXMLFile and FromXMLString do this; ToXMLString and GetXMLSchema
            // only return the COM result.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string __returnValue;
            __returnValue = callargument.ToXMLString();
            return __returnValue;
        }

        public string GetXMLSchema()
        {
            string __returnValue;
            __returnValue = callargument.GetXMLSchema();
            return __returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            callargument.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            callargument.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Members that forward to the COM object must not be called after this, because the
            // reference is set to null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return callargument;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not a CallArgument fails
            // here rather than at compile time.
            callargument = (dynamic)newObject;

        }
    }
}
