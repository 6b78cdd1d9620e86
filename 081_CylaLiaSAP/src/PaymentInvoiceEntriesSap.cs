/*
 * Wraps an SAPbobsCOM payment invoice entries collection behind the PaymentInvoiceEntries
 * interface and forwards each call to the held COM object. Item and Add wrap the returned entry
 * through Wrapper.GetWrapper and record it in the inherited disposables list with a lambda that
 * repeats the SAP call. They then pass the call's name to Execute. DisposeImp releases the COM
 * object and clears the field, so the wrapper must not be used afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PaymentInvoiceEntries))]
    partial class PaymentInvoiceEntriesSap : BaseCOMBridge, PaymentInvoiceEntries
    {
        #region private fields 

        private SAPbobsCOM.PaymentInvoiceEntries paymentinvoiceentries;
        /// <summary>
        /// Backing value for Token; nothing else in this class reads it.
        /// </summary>
        private string osh;
        #endregion

        #region private properties 

        public SAPbobsCOM.PaymentInvoiceEntries OriginalSapObject
        {
            get
            {
                return paymentinvoiceentries;
            }
            private set
            {
                paymentinvoiceentries = value;
            }
        }
        #endregion

        #region Public properties

        public string Token
        {
            get
            {
                return osh;
            }
            set
            {
                osh = value;
            }
        }
        #endregion

        #region constructors

        public PaymentInvoiceEntriesSap(SAPbobsCOM.PaymentInvoiceEntries __paymentinvoiceentries)
        {
            OriginalSapObject = __paymentinvoiceentries;
        }
        #endregion

        #region functions 

        public int Count
        {
            get
            {
                return paymentinvoiceentries.Count;
            }
        }

        public PaymentInvoiceEntry Item(object vtIndex)
        {
            var value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PaymentInvoiceEntry>(paymentinvoiceentries.Item(vtIndex), this);
            // The descriptor pairs the wrapper with a lambda that repeats Item with the captured
            // vtIndex, and with the name "Item".
            disposables.Add(new DisposeDecriptor { BaseObject = value, GetOriginSAPValueMethod = () => paymentinvoiceentries.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");

            return value;
        }

        public PaymentInvoiceEntry Add()
        {
            var value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PaymentInvoiceEntry>(paymentinvoiceentries.Add(), this);
            // Here the stored lambda calls Add on the collection, not Item.
            disposables.Add(new DisposeDecriptor { BaseObject = value, GetOriginSAPValueMethod = () => paymentinvoiceentries.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");

            return value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            paymentinvoiceentries.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, no Execute call follows this read.
            return paymentinvoiceentries.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return paymentinvoiceentries.GetXMLSchema();
        }


        #region dispose
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is null, any later member that reads it, such as Count, throws
            // NullReferenceException.
            OriginalSapObject = null;
        }
        #endregion

        public override object GetOriginalSapObject()
        {
            return paymentinvoiceentries;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion from dynamic is checked at run time, so an object that is not a
            // PaymentInvoiceEntries fails here with a binder exception.
            paymentinvoiceentries = (dynamic)newObject;
        }
        #endregion


        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always fails; walk the entries with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
