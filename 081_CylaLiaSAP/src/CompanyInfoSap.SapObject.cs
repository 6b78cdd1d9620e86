/*
 * Wraps a company info object so its XML loading calls are forwarded and then reported to the base
 * bridge's Execute along with the method name. SetOriginalSapObject installs the wrapped object,
 * and GetOriginalSapObject hands it back. DisposeImp releases the COM reference held in
 * OriginalSapObject and clears it.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class CompanyInfoSap : BaseCOMBridge, CompanyInfo
    {
        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                companyinfo.FromXMLFile(bstrFileName);
                // Execute runs only after the forwarded load returns normally; if the load throws,
                // the rethrow skips it.
                Execute(OriginalSapObject,nameof(FromXMLFile));
           }
            catch (Exception)
            {
                throw;
            }
        }

        public void FromXMLString(string bstrXML)
        {
            try
            {
                companyinfo.FromXMLString(bstrXML);
                Execute(OriginalSapObject,nameof(FromXMLString));
           }
            catch (Exception)
            {
                throw;
            }
        }

        public override void DisposeImp()
        {
            try
            {
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                // Clearing the field means later reads see null rather than a released COM object.
                OriginalSapObject = null;
           }
            catch (Exception)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {
                return companyinfo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic cast defers binding of this assignment to run time.
                this.companyinfo = (dynamic)newObject;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
