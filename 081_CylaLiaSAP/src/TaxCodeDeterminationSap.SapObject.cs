/*
 * Wraps an SAPbobsCOM TaxCodeDetermination COM object behind the BaseCOMBridge. FromXMLString
 * loads XML into the wrapped object and then calls Execute, the get and set overrides read and
 * replace the typed field, and DisposeImp releases the bridge's COM object.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
    internal partial class TaxCodeDeterminationSap : BaseCOMBridge, TaxCodeDetermination
    {
        #region TaxCodeDetermination Members

        public void FromXMLString(string bstrXML)
        {
            try
            {
                taxcodedetermination.FromXMLString(bstrXML);
                // Runs after the XML has been loaded, so Execute sees the updated object.
                Execute(OriginalSapObject, "FromXMLString");
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
        }


        #endregion
        public override void DisposeImp()
        {
            try
            {
                Memory.ReleaseCOMObject(this.OriginalSapObject);
                // Dropping the reference keeps the bridge from holding a released COM object.
                this.OriginalSapObject = null;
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
                return taxcodedetermination;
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
                // A non-null object of another type throws InvalidCastException here, while null
                // is stored as is.
                this.taxcodedetermination = (SAPbobsCOM.TaxCodeDetermination)newObject;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
