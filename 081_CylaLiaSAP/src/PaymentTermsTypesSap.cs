/*
 * Wraps an SAP Business One COM PaymentTermsTypes object behind the library's own
 * PaymentTermsTypes interface. Scalar properties read and write the COM object directly,
 * converting enums between the two enum sets. The Browser and UserFields child objects are wrapped
 * once, on first access, and recorded in disposables. Add, Update, Remove and GetByKey run inside
 * the transaction open for Token, or else through a single execution without a transaction.
 * Disposal releases the COM object.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using AS = SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(AS.PaymentTermsTypes))]
    internal class PaymentTermsTypesSap : BaseCOMBridge, PaymentTermsTypes
    {
        #region fields
        /// <summary>
        /// Every member forwards to this COM instance. SetOriginalSapObject replaces it, and
        /// DisposeImp sets it to null, so any member used after disposal will fail on a null
        /// reference.
        /// </summary>
        private AS.PaymentTermsTypes paymenttermstypes;
        /// <summary>
        /// Passed to TransactionManager to decide whether a transaction is open for this object.
        /// The class only stores it; callers must set it before Add, Update, Remove or GetByKey.
        /// </summary>
        private string token;
        private DataBrowser browser;
        private UserFields userfields;
        #endregion
        #region properties
        public AS.PaymentTermsTypes OriginalSapObject { get => paymenttermstypes; private set => paymenttermstypes = value; }
        #endregion
        public PaymentTermsTypesSap(AS.PaymentTermsTypes __paymenttermstypes) => paymenttermstypes = __paymenttermstypes;
        public string Token { get => token; set => token = value; }
        /// <summary>
        /// The wrapper is created only once and then reused. The descriptor added to disposables
        /// stores the property name and a delegate that reads the COM Browser property again,
        /// rather than the value captured at creation.
        /// </summary>
        public DataBrowser Browser { get { if (browser == null) { browser = Wrapper.Wrapper.GetWrapper<AS.DataBrowser>(paymenttermstypes.Browser, this); disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => paymenttermstypes.Browser, NameProperty = "Browser" }); } return browser; } }
        public int GroupNumber { get => paymenttermstypes.GroupNumber; }
        public string PaymentTermsGroupName { get => paymenttermstypes.PaymentTermsGroupName; set => paymenttermstypes.PaymentTermsGroupName = value; }
        /// <summary>
        /// The value is boxed to object before ConvertEnum, so the conversion happens at runtime
        /// between the SAP enum and the library enum of the same name. The same pattern is used for
        /// OpenReceipt and BaselineDate.
        /// </summary>
        public BoPayTermDueTypes StartFrom { get => Wrapper.Wrapper.ConvertEnum<BoPayTermDueTypes>((object)paymenttermstypes.StartFrom); set => paymenttermstypes.StartFrom = Wrapper.Wrapper.ConvertEnum<AS.BoPayTermDueTypes>((object)value); }
        public int NumberOfAdditionalMonths { get => paymenttermstypes.NumberOfAdditionalMonths; set => paymenttermstypes.NumberOfAdditionalMonths = value; }
        public int NumberOfAdditionalDays { get => paymenttermstypes.NumberOfAdditionalDays; set => paymenttermstypes.NumberOfAdditionalDays = value; }
        public double CreditLimit { get => paymenttermstypes.CreditLimit; set => paymenttermstypes.CreditLimit = value; }
        public double GeneralDiscount { get => paymenttermstypes.GeneralDiscount; set => paymenttermstypes.GeneralDiscount = value; }
        public double InterestOnArrears { get => paymenttermstypes.InterestOnArrears; set => paymenttermstypes.InterestOnArrears = value; }
        public int PriceListNo { get => paymenttermstypes.PriceListNo; set => paymenttermstypes.PriceListNo = value; }
        public double LoadLimit { get => paymenttermstypes.LoadLimit; set => paymenttermstypes.LoadLimit = value; }
        public BoOpenIncPayment OpenReceipt { get => Wrapper.Wrapper.ConvertEnum<BoOpenIncPayment>((object)paymenttermstypes.OpenReceipt); set => paymenttermstypes.OpenReceipt = Wrapper.Wrapper.ConvertEnum<AS.BoOpenIncPayment>((object)value); }
        public string DiscountCode { get => paymenttermstypes.DiscountCode; set => paymenttermstypes.DiscountCode = value; }
        public string DunningCode { get => paymenttermstypes.DunningCode; set => paymenttermstypes.DunningCode = value; }
        public BoBaselineDate BaselineDate { get => Wrapper.Wrapper.ConvertEnum<BoBaselineDate>((object)paymenttermstypes.BaselineDate); set => paymenttermstypes.BaselineDate = Wrapper.Wrapper.ConvertEnum<AS.BoBaselineDate>((object)value); }
        public int NumberOfInstallments { get => paymenttermstypes.NumberOfInstallments; }
        public int NumberOfToleranceDays { get => paymenttermstypes.NumberOfToleranceDays; set => paymenttermstypes.NumberOfToleranceDays = value; }
        public UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<AS.UserFields>(paymenttermstypes.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => paymenttermstypes.UserFields, NameProperty = "UserFields" }); } return userfields; } }
        /// <summary>
        /// When a transaction is open for Token, the COM Add and the Execute call run directly.
        /// Otherwise the same two steps run inside SingleExecutionWithoutTransaction. In both paths
        /// the integer from the COM call is returned unchanged; Execute's outcome does not alter
        /// it. Update, Remove and GetByKey follow the same pattern.
        /// </summary>
        public int Add() { if (TransactionManager.InTransaction(Token)) { int result = paymenttermstypes.Add(); Execute(OriginalSapObject, "Add"); return result; } else return TransactionManager.SingleExecutionWithoutTransaction(() => { int result = paymenttermstypes.Add(); Execute(OriginalSapObject, "Add"); return result; }, Token); }
        /// <summary>
        /// FileName is passed by ref, so the COM call can change the caller's string.
        /// </summary>
        public void SaveXML(ref string FileName) { paymenttermstypes.SaveXML(ref FileName); Execute(OriginalSapObject, "SaveXML"); }
        public int Update() { if (TransactionManager.InTransaction(Token)) { int result = paymenttermstypes.Update(); Execute(OriginalSapObject, "Update"); return result; } else return TransactionManager.SingleExecutionWithoutTransaction(() => { int result = paymenttermstypes.Update(); Execute(OriginalSapObject, "Update"); return result; }, Token); }
        public int Remove() { if (TransactionManager.InTransaction(Token)) { int result = paymenttermstypes.Remove(); Execute(OriginalSapObject, "Remove"); return result; } else return TransactionManager.SingleExecutionWithoutTransaction(() => { int result = paymenttermstypes.Remove(); Execute(OriginalSapObject, "Remove"); return result; }, Token); }
        public bool GetByKey(int GroupNum) { if (TransactionManager.InTransaction(Token)) { bool result = paymenttermstypes.GetByKey(GroupNum); Execute(OriginalSapObject, "GetByKey"); return result; } else return TransactionManager.SingleExecutionWithoutTransaction(() => { bool result = paymenttermstypes.GetByKey(GroupNum); Execute(OriginalSapObject, "GetByKey"); return result; }, Token); }
        /// <summary>
        /// Close, GetAsXML and UpdateWithBPs go straight to the COM object. They bypass both
        /// TransactionManager and Execute.
        /// </summary>
        public int Close() => paymenttermstypes.Close();
        public string GetAsXML() => paymenttermstypes.GetAsXML();
        public void SaveToFile(string FileName) { paymenttermstypes.SaveToFile(FileName); Execute(OriginalSapObject, "SaveToFile"); }
        public int UpdateWithBPs() => paymenttermstypes.UpdateWithBPs();
        /// <summary>
        /// Releases the COM object through Memory.ReleaseCOMObject and then clears the field. This
        /// means GetOriginalSapObject returns null afterwards.
        /// </summary>
        public override void DisposeImp() { CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        public override object GetOriginalSapObject() => paymenttermstypes;
        /// <summary>
        /// The dynamic cast defers the type check to runtime. An object that cannot convert to
        /// AS.PaymentTermsTypes fails when this assignment runs, not at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => paymenttermstypes = (dynamic)newObject;
    }
}
