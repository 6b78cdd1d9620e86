/*
 * Wraps an SAP Business One DI API DocumentsAdditionalExpenses COM object behind the CylaLia DI
 * interface of the same name. Most properties read or write the same-named member of the wrapped
 * object directly. Enum properties go through Wrapper.Wrapper.ConvertEnum to map between the
 * SAPbobsCOM enum and the interface's enum. The UserFields and TaxJurisdictions child objects are
 * wrapped on first access, cached, and registered in the inherited disposables list.
 * SetCurrentLine and Add call the COM method first and then hand the wrapped object and the method
 * name to the inherited Execute.
 */
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using Data = SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DocumentsAdditionalExpenses))]
    class DocumentsAdditionalExpensesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DocumentsAdditionalExpenses, IBaseSap
    {
        /// <summary>
        /// This is the single field behind every delegating member. OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or replace it, so swapping it
        /// redirects every property without building a new wrapper.
        /// </summary>
        SAPbobsCOM.DocumentsAdditionalExpenses documentsadditionalexpenses;
        public SAPbobsCOM.DocumentsAdditionalExpenses OriginalSapObject { get { return documentsadditionalexpenses; } private set { documentsadditionalexpenses = value; } }
        /// <summary>
        /// Stores the given COM object without a null check. A null argument is accepted here, and
        /// each delegating member then throws on its first use.
        /// </summary>
        public DocumentsAdditionalExpensesSap(SAPbobsCOM.DocumentsAdditionalExpenses __documentsadditionalexpenses)
        {
            documentsadditionalexpenses = __documentsadditionalexpenses;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never forwarded to the COM object.
        /// </summary>
        string token;
        public string Token { get { return token; } set { token = value; } }
        /// <summary>
        /// Count comes straight from the COM collection. In the DI API, the per-line properties
        /// below act on whichever line SetCurrentLine last selected.
        /// </summary>
        public int Count { get { return documentsadditionalexpenses.Count; } }
        public int ExpenseCode { get { return documentsadditionalexpenses.ExpenseCode; } set { documentsadditionalexpenses.ExpenseCode = value; } }
        public double LineTotal { get { return documentsadditionalexpenses.LineTotal; } set { documentsadditionalexpenses.LineTotal = value; } }
        /// <summary>
        /// The FC and Sys amount variants in this class are get-only. Of the three line-total
        /// figures, only LineTotal can be written.
        /// </summary>
        public double LineTotalFC { get { return documentsadditionalexpenses.LineTotalFC; } }
        public double LineTotalSys { get { return documentsadditionalexpenses.LineTotalSys; } }
        public double PaidToDate { get { return documentsadditionalexpenses.PaidToDate; } }
        public double PaidToDateFC { get { return documentsadditionalexpenses.PaidToDateFC; } }
        public double PaidToDateSys { get { return documentsadditionalexpenses.PaidToDateSys; } }
        public string Remarks { get { return documentsadditionalexpenses.Remarks; } set { documentsadditionalexpenses.Remarks = value; } }
        /// <summary>
        /// Conversion runs in both directions on every get and set, and nothing is cached. The
        /// getter maps the SAPbobsCOM value to BoAdEpnsDistribMethods, and the setter maps it back.
        /// </summary>
        public BoAdEpnsDistribMethods DistributionMethod { get { return Wrapper.Wrapper.ConvertEnum<BoAdEpnsDistribMethods>(documentsadditionalexpenses.DistributionMethod); } set { documentsadditionalexpenses.DistributionMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAdEpnsDistribMethods>(value); } }
        /// <summary>
        /// TaxLiable, AquisitionTax and TaxType expose only a getter, so callers cannot change them
        /// through this wrapper.
        /// </summary>
        public BoYesNoEnum TaxLiable { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documentsadditionalexpenses.TaxLiable); } }
        public string VatGroup { get { return documentsadditionalexpenses.VatGroup; } set { documentsadditionalexpenses.VatGroup = value; } }
        public double TaxPercent { get { return documentsadditionalexpenses.TaxPercent; } }
        public double TaxSum { get { return documentsadditionalexpenses.TaxSum; } set { documentsadditionalexpenses.TaxSum = value; } }
        public double TaxSumFC { get { return documentsadditionalexpenses.TaxSumFC; } }
        public double TaxSumSys { get { return documentsadditionalexpenses.TaxSumSys; } }
        public double DeductibleTaxSum { get { return documentsadditionalexpenses.DeductibleTaxSum; } set { documentsadditionalexpenses.DeductibleTaxSum = value; } }
        public double DeductibleTaxSumFC { get { return documentsadditionalexpenses.DeductibleTaxSumFC; } }
        public double DeductibleTaxSumSys { get { return documentsadditionalexpenses.DeductibleTaxSumSys; } }
        public BoYesNoEnum AquisitionTax { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documentsadditionalexpenses.AquisitionTax); } }
        public string TaxCode { get { return documentsadditionalexpenses.TaxCode; } set { documentsadditionalexpenses.TaxCode = value; } }
        public BoAdEpnsTaxTypes TaxType { get { return Wrapper.Wrapper.ConvertEnum<BoAdEpnsTaxTypes>(documentsadditionalexpenses.TaxType); } }
        public double TaxPaid { get { return documentsadditionalexpenses.TaxPaid; } }
        public double TaxPaidFC { get { return documentsadditionalexpenses.TaxPaidFC; } }
        public double TaxPaidSys { get { return documentsadditionalexpenses.TaxPaidSys; } }
        public double EqualizationTaxPercent { get { return documentsadditionalexpenses.EqualizationTaxPercent; } }
        public double EqualizationTaxSum { get { return documentsadditionalexpenses.EqualizationTaxSum; } }
        public double EqualizationTaxFC { get { return documentsadditionalexpenses.EqualizationTaxFC; } }
        public double EqualizationTaxSys { get { return documentsadditionalexpenses.EqualizationTaxSys; } }
        public double TaxTotalSum { get { return documentsadditionalexpenses.TaxTotalSum; } }
        public double TaxTotalSumFC { get { return documentsadditionalexpenses.TaxTotalSumFC; } }
        public double TaxTotalSumSys { get { return documentsadditionalexpenses.TaxTotalSumSys; } }
        CylaLia.BaseLayer.DI.UserFields userfields;
        /// <summary>
        /// The wrapper is built once, with this as the second argument, and the null check ensures
        /// it is added to disposables only on the first access. The registered lambda reads the
        /// field when it is called, so after SetOriginalSapObject it returns the new object's
        /// UserFields. SetOriginalSapObject does not clear the cached userfields field.
        /// </summary>
        public CylaLia.BaseLayer.DI.UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(documentsadditionalexpenses.UserFields, this); disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return documentsadditionalexpenses.UserFields; }, NameProperty = "UserFields" }); } return userfields; } }
        public int BaseDocEntry { get { return documentsadditionalexpenses.BaseDocEntry; } set { documentsadditionalexpenses.BaseDocEntry = value; } }
        public int BaseDocLine { get { return documentsadditionalexpenses.BaseDocLine; } set { documentsadditionalexpenses.BaseDocLine = value; } }
        public int BaseDocType { get { return documentsadditionalexpenses.BaseDocType; } set { documentsadditionalexpenses.BaseDocType = value; } }
        public int BaseDocumentReference { get { return documentsadditionalexpenses.BaseDocumentReference; } }
        public int LineNum { get { return documentsadditionalexpenses.LineNum; } }
        public BoYesNoEnum LastPurchasePrice { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documentsadditionalexpenses.LastPurchasePrice); } set { documentsadditionalexpenses.LastPurchasePrice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public BoStatus Status { get { return Wrapper.Wrapper.ConvertEnum<BoStatus>(documentsadditionalexpenses.Status); } }
        public BoYesNoEnum Stock { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documentsadditionalexpenses.Stock); } set { documentsadditionalexpenses.Stock = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public int TargetAbsEntry { get { return documentsadditionalexpenses.TargetAbsEntry; } }
        public int TargetType { get { return documentsadditionalexpenses.TargetType; } }
        public BoYesNoEnum WTLiable { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documentsadditionalexpenses.WTLiable); } set { documentsadditionalexpenses.WTLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public string DistributionRule { get { return documentsadditionalexpenses.DistributionRule; } set { documentsadditionalexpenses.DistributionRule = value; } }
        CylaLia.BaseLayer.DI.TaxJurisdictions taxjurisdictions;
        /// <summary>
        /// This follows the same lazy pattern as UserFields. The wrapper is cached in
        /// taxjurisdictions and registered once under the name "TaxJurisdictions", with a lambda
        /// that re-reads the COM property when called.
        /// </summary>
        public CylaLia.BaseLayer.DI.TaxJurisdictions TaxJurisdictions { get { if (taxjurisdictions == null) { taxjurisdictions = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxJurisdictions>(documentsadditionalexpenses.TaxJurisdictions, this); disposables.Add(new DisposeDecriptor { BaseObject = taxjurisdictions, GetOriginSAPValueMethod = () => { return documentsadditionalexpenses.TaxJurisdictions; }, NameProperty = "TaxJurisdictions" }); } return taxjurisdictions; } }
        public string Project { get { return documentsadditionalexpenses.Project; } set { documentsadditionalexpenses.Project = value; } }
        public string DistributionRule2 { get { return documentsadditionalexpenses.DistributionRule2; } set { documentsadditionalexpenses.DistributionRule2 = value; } }
        public string DistributionRule3 { get { return documentsadditionalexpenses.DistributionRule3; } set { documentsadditionalexpenses.DistributionRule3 = value; } }
        public string DistributionRule4 { get { return documentsadditionalexpenses.DistributionRule4; } set { documentsadditionalexpenses.DistributionRule4 = value; } }
        public string DistributionRule5 { get { return documentsadditionalexpenses.DistributionRule5; } set { documentsadditionalexpenses.DistributionRule5 = value; } }
        public double LineGross { get { return documentsadditionalexpenses.LineGross; } set { documentsadditionalexpenses.LineGross = value; } }
        public double LineGrossSys { get { return documentsadditionalexpenses.LineGrossSys; } }
        public double LineGrossFC { get { return documentsadditionalexpenses.LineGrossFC; } }


        /// <summary>
        /// The COM call runs before Execute. If SetCurrentLine throws, for example on an index
        /// outside 0 to Count - 1, Execute is never reached.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            documentsadditionalexpenses.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        /// <summary>
        /// Add runs on the COM collection before Execute is called with the name "Add". An
        /// exception from the COM call skips Execute.
        /// </summary>
        public void Add()
        {
            documentsadditionalexpenses.Add();
            Execute(OriginalSapObject, "Add");
        }
        #region Base methods
        /// <summary>
        /// Releases the COM object through Common.Memory.ReleaseCOMObject and then nulls the field.
        /// Any property or method used after this dereferences null. The cached userfields and
        /// taxjurisdictions wrappers are not touched here.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the same field that OriginalSapObject exposes, typed as object for the base
        /// class.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return documentsadditionalexpenses;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time. A non-null object that is not a
            // DocumentsAdditionalExpenses fails here with a runtime exception rather than a
            // compile error, while null is accepted.
            documentsadditionalexpenses = (dynamic)newObject;
        }
        #endregion
    }
}
