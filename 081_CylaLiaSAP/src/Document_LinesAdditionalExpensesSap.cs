/*
 * Exposes one additional-expense line collection through the BaseLayer interface by forwarding
 * every property read and write straight to a held COM object, with nothing cached except the
 * child wrappers. Enum properties pass through Wrapper.ConvertEnum to translate between the
 * BaseLayer enums and their COM counterparts. The user-field and tax-jurisdiction children are
 * wrapped on first access and registered in disposables, each with a delegate that reads the same
 * property from the current COM object again. SetCurrentLine and Add call the COM method first and
 * then Execute with the method name. After DisposeImp releases the COM object and clears the
 * reference, every forwarding member would throw a NullReferenceException.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using System;

    /// <summary>
    /// Implements the BaseLayer interface by delegating to a single COM object, whose type the
    /// Wraps attribute records.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.Document_LinesAdditionalExpenses))]
    internal class Document_LinesAdditionalExpensesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_LinesAdditionalExpenses
    {
        /// <summary>
        /// The wrapped COM object; every member dereferences it, so it must stay non-null from
        /// construction until DisposeImp.
        /// </summary>
        private SAPbobsCOM.Document_LinesAdditionalExpenses document_linesadditionalexpenses;
        /// <summary>
        /// Kept only inside this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Null until UserFields is first read, then reused for later reads.
        /// </summary>
        private UserFields userfields;
        /// <summary>
        /// Null until TaxJurisdictions is first read, then reused for later reads.
        /// </summary>
        private TaxJurisdictions taxjurisdictions;

        /// <summary>
        /// The private setter exists so that DisposeImp can clear the reference after releasing it.
        /// </summary>
        public SAPbobsCOM.Document_LinesAdditionalExpenses OriginalSapObject
        {
            get => document_linesadditionalexpenses;
            private set
            {
                document_linesadditionalexpenses = value;
            }
        }

        /// <summary>
        /// Stores the argument without a null check, so a null only surfaces on the first member
        /// access.
        /// </summary>
        public Document_LinesAdditionalExpensesSap(SAPbobsCOM.Document_LinesAdditionalExpenses __document_linesadditionalexpenses)
        {
            document_linesadditionalexpenses = __document_linesadditionalexpenses;
        }

        public string Token
        {
            get => token;
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Pass-through accessors: each read is a COM call, so the value follows whichever line the
        /// COM cursor currently points at.
        /// </summary>
        public int LineNumber { get => document_linesadditionalexpenses.LineNumber; set => document_linesadditionalexpenses.LineNumber = value; }
        public int GroupCode { get => document_linesadditionalexpenses.GroupCode; set => document_linesadditionalexpenses.GroupCode = value; }
        public int ExpenseCode { get => document_linesadditionalexpenses.ExpenseCode; set => document_linesadditionalexpenses.ExpenseCode = value; }
        public double LineTotal { get => document_linesadditionalexpenses.LineTotal; set => document_linesadditionalexpenses.LineTotal = value; }
        /// <summary>
        /// Getter only; the wrapper offers no way to write this amount.
        /// </summary>
        public double LineTotalFC { get => document_linesadditionalexpenses.LineTotalFC; }
        public double LineTotalSys { get => document_linesadditionalexpenses.LineTotalSys; }
        public double PaidToDate { get => document_linesadditionalexpenses.PaidToDate; }
        public double PaidToDateFC { get => document_linesadditionalexpenses.PaidToDateFC; }
        public double PaidToDateSys { get => document_linesadditionalexpenses.PaidToDateSys; }
        /// <summary>
        /// Read-only; the COM value is converted to the BaseLayer enum on each read.
        /// </summary>
        public BoYesNoEnum TaxLiable => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_linesadditionalexpenses.TaxLiable);

        public string VatGroup { get => document_linesadditionalexpenses.VatGroup; set => document_linesadditionalexpenses.VatGroup = value; }
        public double TaxPercent { get => document_linesadditionalexpenses.TaxPercent; }
        public double TaxSum { get => document_linesadditionalexpenses.TaxSum; set => document_linesadditionalexpenses.TaxSum = value; }
        public double TaxSumFC { get => document_linesadditionalexpenses.TaxSumFC; }
        public double TaxSumSys { get => document_linesadditionalexpenses.TaxSumSys; }
        public double DeductibleTaxSum { get => document_linesadditionalexpenses.DeductibleTaxSum; }
        public double DeductibleTaxSumFC { get => document_linesadditionalexpenses.DeductibleTaxSumFC; }
        public double DeductibleTaxSumSys { get => document_linesadditionalexpenses.DeductibleTaxSumSys; }
        public BoYesNoEnum AquisitionTax => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_linesadditionalexpenses.AquisitionTax);

        /// <summary>
        /// Converts in both directions, COM to BaseLayer on get and BaseLayer to COM on set.
        /// </summary>
        public BoAdEpnsTaxTypes TaxType { get => Wrapper.Wrapper.ConvertEnum<BoAdEpnsTaxTypes>(document_linesadditionalexpenses.TaxType); set => document_linesadditionalexpenses.TaxType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAdEpnsTaxTypes>(value); }
        public double TaxPaid { get => document_linesadditionalexpenses.TaxPaid; }
        public double TaxPaidFC { get => document_linesadditionalexpenses.TaxPaidFC; }
        public double TaxPaidSys { get => document_linesadditionalexpenses.TaxPaidSys; }
        public double EqualizationTaxPercent { get => document_linesadditionalexpenses.EqualizationTaxPercent; }
        public double EqualizationTaxSum { get => document_linesadditionalexpenses.EqualizationTaxSum; }
        public double EqualizationTaxFC { get => document_linesadditionalexpenses.EqualizationTaxFC; }
        public double EqualizationTaxSys { get => document_linesadditionalexpenses.EqualizationTaxSys; }
        public double TaxTotalSum { get => document_linesadditionalexpenses.TaxTotalSum; }
        public double TaxTotalSumFC { get => document_linesadditionalexpenses.TaxTotalSumFC; }
        public double TaxTotalSumSys { get => document_linesadditionalexpenses.TaxTotalSumSys; }
        /// <summary>
        /// Read from the COM collection on every access, so it reflects lines added through Add.
        /// </summary>
        public int Count { get => document_linesadditionalexpenses.Count; }
        /// <summary>
        /// Converts in both directions, as TaxType does.
        /// </summary>
        public BoYesNoEnum WTLiable { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_linesadditionalexpenses.WTLiable); set => document_linesadditionalexpenses.WTLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public UserFields UserFields
        {
            get
            {
                // The null check makes the wrapping and the disposables registration happen once
                // per instance, not on every read.
                if (userfields == null)
                {
                    // Passes this wrapper as the parent of the child wrapper.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(document_linesadditionalexpenses.UserFields, this);
                    // The delegate reads the COM property again rather than capturing today's
                    // value, so it follows a replaced COM object.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => document_linesadditionalexpenses.UserFields, NameProperty = "UserFields" }
                    );
                }
                return userfields;
            }
        }

        public int BaseGroup { get => document_linesadditionalexpenses.BaseGroup; set => document_linesadditionalexpenses.BaseGroup = value; }
        public string TaxCode { get => document_linesadditionalexpenses.TaxCode; set => document_linesadditionalexpenses.TaxCode = value; }
        public string DistributionRule { get => document_linesadditionalexpenses.DistributionRule; set => document_linesadditionalexpenses.DistributionRule = value; }
        public TaxJurisdictions TaxJurisdictions
        {
            get
            {
                // The same lazy pattern as UserFields: wrap once, register once, then return the
                // cached wrapper.
                if (taxjurisdictions == null)
                {
                    taxjurisdictions = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxJurisdictions>(document_linesadditionalexpenses.TaxJurisdictions, this);
                    // As with UserFields, the descriptor re-reads the COM property through its
                    // delegate.
                    disposables.Add(new DisposeDecriptor() { BaseObject = taxjurisdictions, GetOriginSAPValueMethod = () => document_linesadditionalexpenses.TaxJurisdictions, NameProperty = "TaxJurisdictions" }
                    );
                }
                return taxjurisdictions;
            }
        }

        public string Project { get => document_linesadditionalexpenses.Project; set => document_linesadditionalexpenses.Project = value; }
        public string DistributionRule2 { get => document_linesadditionalexpenses.DistributionRule2; set => document_linesadditionalexpenses.DistributionRule2 = value; }
        public string DistributionRule3 { get => document_linesadditionalexpenses.DistributionRule3; set => document_linesadditionalexpenses.DistributionRule3 = value; }
        public string DistributionRule4 { get => document_linesadditionalexpenses.DistributionRule4; set => document_linesadditionalexpenses.DistributionRule4 = value; }
        public string DistributionRule5 { get => document_linesadditionalexpenses.DistributionRule5; set => document_linesadditionalexpenses.DistributionRule5 = value; }

        /// <summary>
        /// Moves the COM cursor first; if that call throws, Execute is not reached.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            document_linesadditionalexpenses.SetCurrentLine(LineNum);
            // Reports the COM object and the method name to Execute after the COM call succeeds.
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        /// <summary>
        /// Appends a new line on the COM side first, then runs Execute in the same order as
        /// SetCurrentLine.
        /// </summary>
        public void Add()
        {
            document_linesadditionalexpenses.Add();
            Execute(OriginalSapObject, nameof(Add));
        }

        /// <summary>
        /// Releases the COM object and clears the reference; afterwards GetOriginalSapObject
        /// returns null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the same COM object that every forwarding property uses.
        /// </summary>
        public override object GetOriginalSapObject() => document_linesadditionalexpenses;

        /// <summary>
        /// The dynamic cast defers the type check to run time, so an incompatible object fails here
        /// on assignment, not at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => document_linesadditionalexpenses = (dynamic)newObject;
    }
}
