/*
 * Wraps a SAPbobsCOM PaymentAmountParamsCollection behind the PaymentAmountParamsCollection
 * interface. Count and the XML methods pass straight through to the COM object. Item and Add wrap
 * each returned element, register it in the inherited disposables list, then call Execute with the
 * method name. DisposeImp releases the COM object and clears the field, so the field must be set
 * again before further calls.
 */
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PaymentAmountParamsCollection))]
    class PaymentAmountParamsCollectionSap : BaseCOMBridge, PaymentAmountParamsCollection
    {
        /// <summary>
        /// Single COM reference shared by every member; DisposeImp and SetOriginalSapObject are the
        /// only places that replace it.
        /// </summary>
        private SAPbobsCOM.PaymentAmountParamsCollection paymentamountparamscollection;
        public SAPbobsCOM.PaymentAmountParamsCollection OriginalSapObject
        {
            get { return paymentamountparamscollection; }
            private set { paymentamountparamscollection = value; }
        }
        public PaymentAmountParamsCollectionSap(SAPbobsCOM.PaymentAmountParamsCollection __paymentamountparamscollection)
        {
            paymentamountparamscollection = __paymentamountparamscollection;
        }
        #region Declaration
        /// <summary>
        /// Held only in this wrapper; nothing here passes it to the COM object.
        /// </summary>
        private string token;
        #endregion

        #region Properties
        public String Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        /// <summary>
        /// Read from the COM object on each access, so it reflects elements added through Add.
        /// </summary>
        public int Count
        {
            get
            {
                return paymentamountparamscollection.Count;
            }
        }
        #endregion

        #region Methods

        public PaymentAmountParams Item(object vtIndex)
        {
            dynamic sapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PaymentAmountParams>(paymentamountparamscollection.Item(vtIndex), this);
            // The descriptor keeps the wrapper, a callback that repeats Item(vtIndex) on the
            // current field value, and the method name.
            disposables.Add(new DisposeDecriptor() { BaseObject = sapObject, GetOriginSAPValueMethod = () => paymentamountparamscollection.Item(vtIndex), NameMethod = "Item" });
           
	        Execute(OriginalSapObject,"Item");
            return sapObject;
        }

        public PaymentAmountParams Add()
        {
	
	          dynamic sapObject =  Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PaymentAmountParams>(paymentamountparamscollection.Add(),this); 
           // This callback repeats the Add call itself rather than returning the element just
           // created.
           disposables.Add(new DisposeDecriptor() { BaseObject = sapObject, GetOriginSAPValueMethod = () => paymentamountparamscollection.Add(), NameMethod = "Add" });
	        Execute(OriginalSapObject,"Add");
            return sapObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            paymentamountparamscollection.ToXMLFile(bstrFileName);
	        Execute(OriginalSapObject,"ToXMLFile");
        }

        public string ToXMLString()
        {
            return paymentamountparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return paymentamountparamscollection.GetXMLSchema();
        }
       
        #endregion
        /// <summary>
        /// After this, Count, Item and Add dereference a null field until SetOriginalSapObject
        /// supplies a new object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return paymentamountparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so a wrong type fails only here.
            paymentamountparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
