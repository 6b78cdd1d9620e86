/*
 * Adapts an SAPbobsCOM PM_SubprojectParams COM object to the library's own PM_SubprojectParams
 * interface, holding it in one field that every forwarding member reads through. AbsEntry and the
 * XML methods pass straight to that object, while IsSubproject converts between the two
 * BoYesNoEnum types in both directions. After the file-writing, file-loading and string-loading
 * XML calls, the base bridge's Execute is run with the same object. DisposeImp releases the COM
 * object and clears the field, so forwarding members must not be used afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;


namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = (typeof (SAPbobsCOM.PM_SubprojectParams)))]
    internal class PM_SubprojectParamsSap : BaseCOMBridge, PM_SubprojectParams, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private  SAPbobsCOM.PM_SubprojectParams pm_subprojectparams;
        /// <summary>
        /// Backs Token, which lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private  string pga;

        public  SAPbobsCOM.PM_SubprojectParams OriginalSapObject
        {
            get
            {
                return pm_subprojectparams;
            }
            private set
            {
                pm_subprojectparams = value;
            }
        }

        

        public PM_SubprojectParamsSap(SAPbobsCOM.PM_SubprojectParams __pm_subprojectparams)
        {
            pm_subprojectparams = __pm_subprojectparams;
        }

        

        public  string Token
        {
            get
            {
                return pga;
            }
            set
            {
                pga = value;
            }
        }

        

        public  Int32 AbsEntry
        {
            get
            {
                return pm_subprojectparams.AbsEntry;
            }
            set
            {
                pm_subprojectparams.AbsEntry = value;
            }
        }

        

        public  BoYesNoEnum IsSubproject
        {
            get
            {
                // ConvertEnum turns the SAP value into the wrapper's BoYesNoEnum, and the setter
                // below converts the other way.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(pm_subprojectparams.IsSubproject);
            }
            set
            {
                pm_subprojectparams.IsSubproject = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        

        public  void ToXMLFile(string bstrFileName)
        {
            pm_subprojectparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is not reached if that call
            // throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        

        public  string ToXMLString()
        {
            return pm_subprojectparams.ToXMLString();
        }
        

        public  string GetXMLSchema()
        {
            return pm_subprojectparams.GetXMLSchema();
        }
        

        public  void FromXMLFile(string bstrFileName)
        {
            pm_subprojectparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        

        public  void FromXMLString(string bstrXML)
        {
            pm_subprojectparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        

        public  override void DisposeImp()
        {
            // The COM object is released before the field is set to null, after which
            // GetOriginalSapObject returns null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        

        public  override Object GetOriginalSapObject()
        {
            return pm_subprojectparams;
        }

        

        public  override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of another type
            // fails at this assignment instead of at compile time.
            this.pm_subprojectparams = (dynamic)newObject;
        }
        

    }

    

}
