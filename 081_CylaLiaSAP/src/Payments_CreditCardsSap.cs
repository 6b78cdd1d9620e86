/*
 * Wraps an SAPbobsCOM Payments_CreditCards COM object behind the
 * CylaLia.BaseLayer.DI.Payments_CreditCards interface, and most properties read or write the
 * wrapped object directly. Enum properties convert between the SAP and CylaLia enum types through
 * Wrapper.ConvertEnum in both directions. UserFields is wrapped lazily on first access and
 * recorded in disposables. Add and SetCurrentLine call the COM method first, then pass the object
 * and the method name to Execute.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAPbobsCOM type that this class wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Payments_CreditCards))]
    class Payments_CreditCardsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Payments_CreditCards
    {
        /// <summary>
        /// Every forwarding member reads this field, so replacing it through SetOriginalSapObject
        /// redirects all later calls.
        /// </summary>
        SAPbobsCOM.Payments_CreditCards payments_creditcards;
        public SAPbobsCOM.Payments_CreditCards OriginalSapObject
        {
            get { return payments_creditcards; }
            // Private so that only this class, as in DisposeImp, can clear the reference.
            private set { payments_creditcards = value; }
        }

        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        string token;

        /// <summary>
        /// Stores the COM object without a null check; members fail on first use if it is null.
        /// </summary>
        public Payments_CreditCardsSap(SAPbobsCOM.Payments_CreditCards __payments_creditcards)
        {
            payments_creditcards = __payments_creditcards;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Read from the COM object on every call, so it follows lines added through Add.
        /// </summary>
        public int Count { get { return payments_creditcards.Count;} }

        CylaLia.BaseLayer.DI.UserFields userfields;
        /// <summary>
        /// The first call wraps the COM UserFields with this object as parent and adds a descriptor
        /// whose delegate re-reads payments_creditcards.UserFields; later calls return the cached
        /// wrapper.
        /// </summary>
        public CylaLia.BaseLayer.DI.UserFields UserFields { get { if (this.userfields == null) { this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(payments_creditcards.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return payments_creditcards.UserFields; }, NameProperty = "UserFields" }); } return userfields; } }

        /// <summary>
        /// Read-only here; the line it reports is chosen through SetCurrentLine.
        /// </summary>
        public int LineNum {get { return payments_creditcards.LineNum;}}

        public int CreditCard { get { return payments_creditcards.CreditCard; } set { payments_creditcards.CreditCard = value; } }

        public string CreditAcct { get { return payments_creditcards.CreditAcct; } set { payments_creditcards.CreditAcct = value; } }

        public string CreditCardNumber { get { return payments_creditcards.CreditCardNumber; } set { payments_creditcards.CreditCardNumber = value; } }

        public DateTime CardValidUntil { get { return payments_creditcards.CardValidUntil; } set { payments_creditcards.CardValidUntil = value; } }

        public string VoucherNum { get { return payments_creditcards.VoucherNum; } set { payments_creditcards.VoucherNum = value; } }

        public string OwnerIdNum { get { return payments_creditcards.OwnerIdNum; } set { payments_creditcards.OwnerIdNum = value; } }

        public string OwnerPhone { get { return payments_creditcards.OwnerPhone; } set { payments_creditcards.OwnerPhone = value; } }

        public int PaymentMethodCode { get { return payments_creditcards.PaymentMethodCode; } set { payments_creditcards.PaymentMethodCode = value; } }

        public int NumOfPayments { get { return payments_creditcards.NumOfPayments; } set { payments_creditcards.NumOfPayments = value; } }

        public DateTime FirstPaymentDue { get { return payments_creditcards.FirstPaymentDue; } set { payments_creditcards.FirstPaymentDue = value; } }

        public double FirstPaymentSum { get { return payments_creditcards.FirstPaymentSum; } set { payments_creditcards.FirstPaymentSum = value; } }

        public double AdditionalPaymentSum { get { return payments_creditcards.AdditionalPaymentSum; } set { payments_creditcards.AdditionalPaymentSum = value; } }

        public double CreditSum { get { return payments_creditcards.CreditSum; } set { payments_creditcards.CreditSum = value; } }

        public string ConfirmationNum { get { return payments_creditcards.ConfirmationNum; } set { payments_creditcards.ConfirmationNum = value; } }

        public int NumOfCreditPayments { get { return payments_creditcards.NumOfCreditPayments; } set { payments_creditcards.NumOfCreditPayments = value; } }

        /// <summary>
        /// The getter converts the SAP value to the CylaLia enum, and the setter converts back
        /// before writing.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoRcptCredTypes CreditType { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRcptCredTypes>(payments_creditcards.CreditType); } set { payments_creditcards.CreditType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRcptCredTypes>(value); } }

        public CylaLia.BaseLayer.DI.BoYesNoEnum SplitPayments { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments_creditcards.SplitPayments); } set { payments_creditcards.SplitPayments = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }

        /// <summary>
        /// Adds a line to the COM collection, then hands the object and the name "Add" to Execute.
        /// </summary>
        public void Add()
        {
            payments_creditcards.Add();
            Execute(OriginalSapObject, "Add");
        }

        /// <summary>
        /// Moves the COM collection to the given line, so later property reads and writes act on
        /// that line.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            payments_creditcards.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        /// <summary>
        /// Releases the COM object and then nulls the reference; the cached userfields wrapper is
        /// not released here.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return payments_creditcards;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type, while null is stored
        /// as is.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.payments_creditcards = (SAPbobsCOM.Payments_CreditCards)newObject;
        }
    }
}
