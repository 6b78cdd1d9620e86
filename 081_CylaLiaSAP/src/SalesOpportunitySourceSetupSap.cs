/*
 * Wraps an SAPbobsCOM SalesOpportunitySourceSetup COM object so callers can use it through the
 * CylaLia DI SalesOpportunitySourceSetup interface. Properties and XML methods forward to the one
 * wrapped object kept in a field. ToXMLFile, FromXMLFile and FromXMLString also pass that object
 * and their own method name to the base Execute after the COM call returns. DisposeImp releases
 * the object and nulls the field, so members used after disposal dereference null.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunitySourceSetup))]
    internal class SalesOpportunitySourceSetupSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunitySourceSetup, IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        /// <summary>
        /// Every property and method reads this field directly, and OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all expose or replace this same reference.
        /// </summary>
        SAPbobsCOM.SalesOpportunitySourceSetup salesopportunitysourcesetup;

        /// <summary>
        /// Declared new to hide the base member with the strongly typed object; the private setter
        /// lets DisposeImp clear it.
        /// </summary>
        public new SAPbobsCOM.SalesOpportunitySourceSetup OriginalSapObject { get { return salesopportunitysourcesetup; } private set { salesopportunitysourcesetup = value; } }
        public SalesOpportunitySourceSetupSap(SAPbobsCOM.SalesOpportunitySourceSetup __salesopportunitysourcesetup)
        {
            salesopportunitysourcesetup = __salesopportunitysourcesetup;
        }

        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// Only a getter is forwarded, so callers cannot change the sequence number through this
        /// wrapper.
        /// </summary>
        public int SequenceNo
        {
            get { return salesopportunitysourcesetup.SequenceNo; }
        }

        public string Description
        {
            get { return salesopportunitysourcesetup.Description; }
            set { salesopportunitysourcesetup.Description = value; }
        }

        public int Sort
        {
            get { return salesopportunitysourcesetup.Sort; }
            set { salesopportunitysourcesetup.Sort = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {

            try
            {
                salesopportunitysourcesetup.ToXMLFile(bstrFileName);
                // Reached only if the COM call did not throw.
                Execute(OriginalSapObject, "ToXMLFile");

            }
            catch (Exception)
            {

                // A bare throw rethrows the same exception with its stack trace kept.
                throw;
            }
        }

        public string ToXMLString()
        {
            try
            {
                return salesopportunitysourcesetup.ToXMLString();

            }
            catch (Exception)
            {

                throw;
            }
        }

        public string GetXMLSchema()
        {
            try
            {
                return salesopportunitysourcesetup.GetXMLSchema();

            }
            catch (Exception)
            {

                throw;
            }
        }

        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                salesopportunitysourcesetup.FromXMLFile(bstrFileName);
                Execute(OriginalSapObject, "FromXMLFile");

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
                salesopportunitysourcesetup.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// If the release throws, the catch rethrows before the field is nulled, so the wrapper
        /// still holds the reference.
        /// </summary>
        public override void DisposeImp()
        {
            try
            {
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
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
                return salesopportunitysourcesetup;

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
                // The dynamic cast converts at runtime, so an object that is not a
                // SalesOpportunitySourceSetup fails here with a runtime binder exception rather
                // than at compile time; null is assigned as is.
                salesopportunitysourcesetup = (dynamic)newObject;

            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
