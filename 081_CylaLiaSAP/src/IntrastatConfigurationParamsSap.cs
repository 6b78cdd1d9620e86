/*
 * Adapts an SAPbobsCOM IntrastatConfigurationParams COM object to the CylaLia base-layer
 * IntrastatConfigurationParams interface. Most properties read and write straight through to the
 * held COM object, and ConfType converts between the SAP and base-layer enums. The XML loaders and
 * ToXMLFile call the COM method first and then pass the wrapped object and method name to Execute.
 * DisposeImp releases the COM object and clears the field, so the delegating members must not be
 * used afterwards.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.IntrastatConfigurationParams))]
    [Log]
    class IntrastatConfigurationParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.IntrastatConfigurationParams
    {
        /// <summary>
        /// Backing field shared by OriginalSapObject, every delegating member and the
        /// Get/SetOriginalSapObject overrides, so replacing it redirects all of them.
        /// </summary>
        private SAPbobsCOM.IntrastatConfigurationParams intrastatconfigurationparams;

        public SAPbobsCOM.IntrastatConfigurationParams OriginalSapObject
        {
            get { return intrastatconfigurationparams; }
            private set { intrastatconfigurationparams = value; }
        }

        public IntrastatConfigurationParamsSap(SAPbobsCOM.IntrastatConfigurationParams __intrastatconfigurationparams)
        {
            intrastatconfigurationparams = __intrastatconfigurationparams;
        }
        /// <summary>
        /// Token is held only on this wrapper and is never written to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set
            {

                token = value;

            }
        }

        public int AbsEntry
        {
            get
            {
                return intrastatconfigurationparams.AbsEntry;
            }
            set
            {
                intrastatconfigurationparams.AbsEntry = value;
            }
        }

        public BaseLayer.DI.IntrastatConfigurationEnum ConfType
        {
            get
            {
                // ConvertEnum maps the SAP enum value to the base-layer enum here, and the setter
                // maps it the other way before assigning.
                return (CylaLia.BaseLayer.DI.IntrastatConfigurationEnum)(Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.IntrastatConfigurationEnum>(intrastatconfigurationparams.ConfType));
            }
            set
            {
                intrastatconfigurationparams.ConfType = (SAPbobsCOM.IntrastatConfigurationEnum)(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.IntrastatConfigurationEnum>(value));
            }
        }

        public string Code
        {
            get
            {
                return intrastatconfigurationparams.Code;
            }
            set
            {
                intrastatconfigurationparams.Code = value;
            }
        }

        public string StatisticalCode
        {
            get
            {
                return intrastatconfigurationparams.StatisticalCode;
            }
            set
            {
                intrastatconfigurationparams.StatisticalCode = value;
            }
        }

        public DateTime ValidFrom
        {
            get
            {
                return intrastatconfigurationparams.ValidFrom;
            }
            set
            {
                intrastatconfigurationparams.ValidFrom = value;
            }
        }

        public string Country
        {
            get
            {
                return intrastatconfigurationparams.Country;
            }
            set
            {
                intrastatconfigurationparams.Country = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            intrastatconfigurationparams.ToXMLFile(bstrFileName);
            // The COM call runs before Execute receives the wrapped object and the method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the loaders and ToXMLFile, ToXMLString and GetXMLSchema return the COM result
            // without calling Execute.
            return intrastatconfigurationparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return intrastatconfigurationparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            intrastatconfigurationparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            intrastatconfigurationparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so nothing in this
            // wrapper keeps pointing at a released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return intrastatconfigurationparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to runtime, so an object that is not an
            // IntrastatConfigurationParams fails at this assignment rather than at compile time.
            intrastatconfigurationparams = (dynamic)newObject;
        }
    }
}
