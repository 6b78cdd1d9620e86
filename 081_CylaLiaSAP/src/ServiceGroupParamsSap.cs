/*
 * Wraps a SAPbobsCOM ServiceGroupParams COM object behind the ServiceGroupParams interface by
 * forwarding property access and XML conversion calls to one held object. After each XML load or
 * file-write call, it passes that object and the operation name to the inherited Execute. Every
 * member reads the same field, which SetOriginalSapObject can replace and DisposeImp releases and
 * then sets to null.
 */
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{

    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceGroupParams))]
    class ServiceGroupParamsSap : BaseCOMBridge, ServiceGroupParams
    {

        /// <summary>
        /// Every member reads this field directly, so replacing it changes the object that all
        /// later calls act on.
        /// </summary>
        private SAPbobsCOM.ServiceGroupParams servicegroupparams;

        public SAPbobsCOM.ServiceGroupParams OriginalSapObject
        {
            get
            {
                return servicegroupparams;
            }
            private set
            {
                servicegroupparams = value;
            }
        }

        public ServiceGroupParamsSap(SAPbobsCOM.ServiceGroupParams __servicegroupparams)
        {
            servicegroupparams = __servicegroupparams;
        }
        /// <summary>
        /// The token is only stored and returned here.
        /// </summary>
        private String token;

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

        public int AbsEntry
        {
            get
            {
                return servicegroupparams.AbsEntry;
            }

            set
            {
                servicegroupparams.AbsEntry = value;
            }
        }

        public string ServiceGroupCode
        {
            get
            {
                return servicegroupparams.ServiceGroupCode;
            }
        }


        public void ToXMLFile(string bstrFileName)
        {
            servicegroupparams.ToXMLFile(bstrFileName);
            // Execute runs only after the underlying call returns, and it receives the wrapped
            // object with the method name as a string.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {

            return servicegroupparams.ToXMLString();
        }

        public string GetXMLSchema()
        {

            return servicegroupparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            servicegroupparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            servicegroupparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM reference is released while the field still holds it; clearing it first
            // would leave nothing to release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return servicegroupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // fails at this assignment.
            servicegroupparams = (dynamic)newObject;
        }
    }
}
