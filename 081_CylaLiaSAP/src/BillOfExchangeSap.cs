/*
 * Wraps a SAPbobsCOM BillOfExchange COM object behind the BillOfExchange interface. Nearly every
 * property read and write is passed straight to the wrapped COM object, so no values are cached
 * here. The only local state is the Token string and a lazily built UserFields wrapper. That
 * wrapper is also registered in the inherited disposables list, along with a delegate that
 * re-reads the COM object's UserFields. The base bridge can read or replace the wrapped object
 * through GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it, after which
 * every forwarding property fails because the wrapped reference is null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Ties this class to the SAPbobsCOM.BillOfExchange type it wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BillOfExchange))]
    class BillOfExchangeSap : BaseCOMBridge, BillOfExchange
    {
        /// <summary>
        /// The wrapped COM object: set by the constructor and by SetOriginalSapObject, and set to
        /// null by DisposeImp.
        /// </summary>
        SAPbobsCOM.BillOfExchange billofexchange;
        public SAPbobsCOM.BillOfExchange OriginalSapObject
        {
            get { return billofexchange; }
            private set { billofexchange = value; }
        }
        /// <summary>
        /// Takes the COM object as given; a null argument is not rejected here and would only show
        /// up as a failure on the first property access.
        /// </summary>
        public BillOfExchangeSap(SAPbobsCOM.BillOfExchange __billofexchange)
        {
            billofexchange = __billofexchange;
        }
        /// <summary>
        /// Held only in this wrapper and never copied to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public string BillOfExchangeNo
        {
            // Like the properties after it, this reads and writes the COM object on every call, so
            // values always reflect the COM object's current state.
            get { return OriginalSapObject.BillOfExchangeNo; }
            set { OriginalSapObject.BillOfExchangeNo = value; }
        }
        public DateTime BillOfExchangeDueDate
        {
            get { return OriginalSapObject.BillOfExchangeDueDate; }
            set { OriginalSapObject.BillOfExchangeDueDate = value; }
        }
        public string Details
        {
            get { return OriginalSapObject.Details; }
            set { OriginalSapObject.Details = value; }
        }
        public string ReferenceNo
        {
            get { return OriginalSapObject.ReferenceNo; }
            set { OriginalSapObject.ReferenceNo = value; }
        }
        public string Remarks
        {
            get { return OriginalSapObject.Remarks; }
            set { OriginalSapObject.Remarks = value; }
        }
        public string PaymentMethodCode
        {
            get { return OriginalSapObject.PaymentMethodCode; }
            set { OriginalSapObject.PaymentMethodCode = value; }
        }
        public string BPBankCode
        {
            get { return OriginalSapObject.BPBankCode; }
            set { OriginalSapObject.BPBankCode = value; }
        }
        public string BPBankAct
        {
            get { return OriginalSapObject.BPBankAct; }
            set { OriginalSapObject.BPBankAct = value; }
        }
        public string BPBankCountry
        {
            get { return OriginalSapObject.BPBankCountry; }
            set { OriginalSapObject.BPBankCountry = value; }
        }
        /// <summary>
        /// Read-only here, since the wrapper exposes no setter for it.
        /// </summary>
        public string ControlKey
        {
            get { return OriginalSapObject.ControlKey; }
        }
        public string PaymentEngineStatus1
        {
            get { return OriginalSapObject.PaymentEngineStatus1; }
            set { OriginalSapObject.PaymentEngineStatus1 = value; }
        }
        public string PaymentEngineStatus2
        {
            get { return OriginalSapObject.PaymentEngineStatus2; }
            set { OriginalSapObject.PaymentEngineStatus2 = value; }
        }
        public string PaymentEngineStatus3
        {
            get { return OriginalSapObject.PaymentEngineStatus3; }
            set { OriginalSapObject.PaymentEngineStatus3 = value; }
        }
        UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // Built on first access and then cached, so repeated reads return the same wrapper
                // instead of wrapping the COM UserFields again.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(OriginalSapObject.UserFields, this);
                    // The descriptor stores a delegate rather than a value, so whoever evaluates
                    // it gets the UserFields of whatever object OriginalSapObject holds at that
                    // moment, for example after SetOriginalSapObject has swapped it.
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => OriginalSapObject.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        public string StampTaxCode
        {
            get { return OriginalSapObject.StampTaxCode; }
            set { OriginalSapObject.StampTaxCode = value; }
        }
        public double StampTaxAmount
        {
            get { return OriginalSapObject.StampTaxAmount; }
            set { OriginalSapObject.StampTaxAmount = value; }
        }
        public int FolioNumber
        {
            get { return OriginalSapObject.FolioNumber; }
            set { OriginalSapObject.FolioNumber = value; }
        }
        public string FolioPrefixString
        {
            get { return OriginalSapObject.FolioPrefixString; }
            set { OriginalSapObject.FolioPrefixString = value; }
        }
        public double InterestAmount
        {
            get { return OriginalSapObject.InterestAmount; }
            set { OriginalSapObject.InterestAmount = value; }
        }
        public double DiscountAmount
        {
            get { return OriginalSapObject.DiscountAmount; }
            set { OriginalSapObject.DiscountAmount = value; }
        }
        public double FineAmount
        {
            get { return OriginalSapObject.FineAmount; }
            set { OriginalSapObject.FineAmount = value; }
        }
        public DateTime InterestDate
        {
            get { return OriginalSapObject.InterestDate; }
            set { OriginalSapObject.InterestDate = value; }
        }
        public DateTime DiscountDate
        {
            get { return OriginalSapObject.DiscountDate; }
            set { OriginalSapObject.DiscountDate = value; }
        }
        public DateTime FineDate
        {
            get { return OriginalSapObject.FineDate; }
            set { OriginalSapObject.FineDate = value; }
        }
        public double IOFAmount
        {
            get { return OriginalSapObject.IOFAmount; }
            set { OriginalSapObject.IOFAmount = value; }
        }
        public double ServiceFeeAmount
        {
            get { return OriginalSapObject.ServiceFeeAmount; }
            set { OriginalSapObject.ServiceFeeAmount = value; }
        }
        public double OtherExpensesAmount
        {
            get { return OriginalSapObject.OtherExpensesAmount; }
            set { OriginalSapObject.OtherExpensesAmount = value; }
        }
        public double OtherIncomesAmount
        {
            get { return OriginalSapObject.OtherIncomesAmount; }
            set { OriginalSapObject.OtherIncomesAmount = value; }
        }
        public override void DisposeImp()
        {
            // Releases the COM reference before dropping it; once the field is null, every
            // forwarding property throws NullReferenceException on access.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            // Returned as object so the base bridge can handle any wrapped type the same way.
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so passing an object that is not
            // a SAPbobsCOM.BillOfExchange compiles but throws at this assignment.
            OriginalSapObject = (dynamic)newObject;
        }
    }
}
