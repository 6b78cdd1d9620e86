/*
 * Adapts an SAPbobsCOM DepreciationAreaParams COM object to the CylaLia DepreciationAreaParams
 * interface by forwarding each member to the wrapped object. ToXMLFile, FromXMLFile and
 * FromXMLString also pass the wrapped object and their own name to the inherited Execute after the
 * SAP call, while ToXMLString and GetXMLSchema only return SAP's result. The base class reaches
 * the object through GetOriginalSapObject and SetOriginalSapObject. After DisposeImp clears the
 * field, forwarding members dereference null.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationAreaParams))]
    class DepreciationAreaParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DepreciationAreaParams
    {
        private SAPbobsCOM.DepreciationAreaParams depreciationareaparams;

        public SAPbobsCOM.DepreciationAreaParams OriginalSapObject
        {
            get
            {
                return depreciationareaparams;
            }
            private set
            {
                depreciationareaparams = value;
            }
        }

        public DepreciationAreaParamsSap(SAPbobsCOM.DepreciationAreaParams __depreciationareaparams)
        {
            depreciationareaparams = __depreciationareaparams;
        }
        /// <summary>
        /// Kept only in this wrapper and never passed to the SAP object.
        /// </summary>
        String token;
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
        public string Code
        {
            get
            {
                return depreciationareaparams.Code;
            }
            set
            {
                depreciationareaparams.Code = value;
            }
        }
        /// <summary>
        /// Read-only here because no setter is exposed.
        /// </summary>
        public string Description
        {
            get
            {
                return depreciationareaparams.Description;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            depreciationareaparams.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP write returns, so an exception from SAP skips it.
            this.Execute(this.OriginalSapObject, nameof(ToXMLFile));
        }
        public string ToXMLString()
        {
            return depreciationareaparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return depreciationareaparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            depreciationareaparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, nameof(FromXMLFile));
        }
        public void FromXMLString(string bstrXML)
        {
            depreciationareaparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, nameof(FromXMLString));
        }

public override void DisposeImp()
        {
            // The release goes through the property, before it is set to null, so the same
            // reference is the one released.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.depreciationareaparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object of the wrong type fails
            // here rather than at compile time.
            this.depreciationareaparams = (dynamic)newObject;
        }
    }
}
