/*
 * Wraps a COM object from the SAPbobsCOM library and forwards its Code and Description properties
 * and its XML import and export calls to it. After the file import, string import and file export
 * calls return, the same object and the method name are passed to the base class Execute. The
 * string export and schema calls forward with no Execute step. The base class reaches the held
 * object through GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationTypePoolParams))]
    internal class DepreciationTypePoolParamsSap: BaseCOMBridge, DepreciationTypePoolParams
    {
        private SAPbobsCOM.DepreciationTypePoolParams depreciationtypepoolparams;
        /// <summary>
        /// Token is stored only in this wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;
        public SAPbobsCOM.DepreciationTypePoolParams OriginalSapObject
        {
            get
            {
                return depreciationtypepoolparams;
            }
            private set
            {
                depreciationtypepoolparams = value;

            }
        }

        public DepreciationTypePoolParamsSap(SAPbobsCOM.DepreciationTypePoolParams __depreciationtypepoolparams)
        {
            depreciationtypepoolparams = __depreciationtypepoolparams;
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

        public string Code
        {
            get
            {
                return depreciationtypepoolparams.Code;
            }
            set
            {
                depreciationtypepoolparams.Code = value;
            }
        }

        public string Description
        {
            get
            {
                return depreciationtypepoolparams.Description;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            depreciationtypepoolparams.ToXMLFile(bstrFileName);
            // This runs after the SAP call returns, so Execute sees the object as it is after the
            // export.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return depreciationtypepoolparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return depreciationtypepoolparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            depreciationtypepoolparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            depreciationtypepoolparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            // After this the field is null, so any later member call on this wrapper throws a
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return depreciationtypepoolparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time, so a mismatched object fails on
            // assignment rather than at compile time.
            depreciationtypepoolparams = (dynamic)newObject;
        }
    }
}
