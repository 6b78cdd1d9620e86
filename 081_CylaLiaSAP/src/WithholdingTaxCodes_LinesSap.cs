/*
 * Wraps an SAP Business One DI API withholding-tax-code lines COM object behind the CylaLia
 * interface, passing each scalar rate and date straight through to that object. Child collections
 * are wrapped lazily on first access, cached in fields and registered in the inherited disposables
 * list, each with a delegate that re-reads the child from the current COM object. Line operations
 * call the COM method first and then pass the COM object and method name to the inherited Execute.
 * DisposeImp releases the COM object, and the Get/SetOriginalSapObject overrides let the base
 * class read or replace it.
 */
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WithholdingTaxCodes_Lines))]
    class WithholdingTaxCodes_LinesSap: CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WithholdingTaxCodes_Lines
    {
        /// <summary>
        /// Every property and method goes through this field, so it must stay non-null; after
        /// DisposeImp clears it, any member access throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.WithholdingTaxCodes_Lines withholdingtaxcodes_lines;

        /// <summary>
        /// The private setter exists so DisposeImp can null the field through the property.
        /// </summary>
        public SAPbobsCOM.WithholdingTaxCodes_Lines OriginalSapObject { get { return withholdingtaxcodes_lines; } private set { withholdingtaxcodes_lines = value; } }

        public WithholdingTaxCodes_LinesSap(SAPbobsCOM.WithholdingTaxCodes_Lines __withholdingtaxcodes_lines)
        {
            withholdingtaxcodes_lines = __withholdingtaxcodes_lines;
        }

        /// <summary>
        /// Held only here; nothing in this class reads Token.
        /// </summary>
        string token;

        public string Token { get { return token; } set { token = value; } }

        /// <summary>
        /// Read live from the COM object on each call, so it reflects lines added or deleted since
        /// the last read.
        /// </summary>
        public int Count { get { return withholdingtaxcodes_lines.Count; } }

        CylaLia.BaseLayer.DI.UserFields userfields;

        /// <summary>
        /// The first get builds the wrapper and records a descriptor; later gets return the cached
        /// wrapper. The delegate reads the field when invoked, so it sees an object installed by
        /// SetOriginalSapObject, though the cached wrapper field is not reset there.
        /// </summary>
        public CylaLia.BaseLayer.DI.UserFields UserFields { get { if (userfields == null){userfields=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(withholdingtaxcodes_lines.UserFields, this);disposables.Add(new BaseCom.DisposeDecriptor(){BaseObject=userfields, GetOriginSAPValueMethod=delegate {return withholdingtaxcodes_lines.UserFields;},  NameProperty="UserFields"});} return userfields; } }

        public System.DateTime Effectivefrom { get { return withholdingtaxcodes_lines.Effectivefrom; } set { withholdingtaxcodes_lines.Effectivefrom=value; } }

        public double Rate { get { return withholdingtaxcodes_lines.Rate; } set { withholdingtaxcodes_lines.Rate=value; } }

        public double TDSRate { get { return withholdingtaxcodes_lines.TDSRate; } set { withholdingtaxcodes_lines.TDSRate=value; } }

        public double SurchargeRate { get { return withholdingtaxcodes_lines.SurchargeRate; } set { withholdingtaxcodes_lines.SurchargeRate=value; } }

        public double CessRate { get { return withholdingtaxcodes_lines.CessRate; } set { withholdingtaxcodes_lines.CessRate=value; } }

        public double HSCRate { get { return withholdingtaxcodes_lines.HSCRate; } set { withholdingtaxcodes_lines.HSCRate=value; } }

        public int LineNum { get { return withholdingtaxcodes_lines.LineNum; } }

        CylaLia.BaseLayer.DI.WithholdingTaxCodes_ProgressiveTax_Lines progressivetaxlines;

        /// <summary>
        /// Same lazy wrap-cache-register pattern as UserFields, for the progressive tax child
        /// collection.
        /// </summary>
        public CylaLia.BaseLayer.DI.WithholdingTaxCodes_ProgressiveTax_Lines ProgressiveTaxLines { get { if (progressivetaxlines == null){progressivetaxlines=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxCodes_ProgressiveTax_Lines>(withholdingtaxcodes_lines.ProgressiveTaxLines, this);disposables.Add(new BaseCom.DisposeDecriptor(){BaseObject=progressivetaxlines, GetOriginSAPValueMethod=delegate {return withholdingtaxcodes_lines.ProgressiveTaxLines;},  NameProperty="ProgressiveTaxLines"});} return progressivetaxlines; } }

        CylaLia.BaseLayer.DI.WithholdingTaxCodes_ValueRange_Lines valuerangelines;

        /// <summary>
        /// Same lazy pattern again, for the value range child collection.
        /// </summary>
        public CylaLia.BaseLayer.DI.WithholdingTaxCodes_ValueRange_Lines ValueRangeLines { get { if (valuerangelines == null){valuerangelines=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxCodes_ValueRange_Lines>(withholdingtaxcodes_lines.ValueRangeLines, this);disposables.Add(new BaseCom.DisposeDecriptor(){BaseObject=valuerangelines, GetOriginSAPValueMethod=delegate {return withholdingtaxcodes_lines.ValueRangeLines;},  NameProperty="ValueRangeLines"});} return valuerangelines; } }

        public double IGSTRate { get { return withholdingtaxcodes_lines.IGSTRate; } set { withholdingtaxcodes_lines.IGSTRate=value; } }

        public double CGSTRate { get { return withholdingtaxcodes_lines.CGSTRate; } set { withholdingtaxcodes_lines.CGSTRate=value; } }

        public double SGSTRate { get { return withholdingtaxcodes_lines.SGSTRate; } set { withholdingtaxcodes_lines.SGSTRate=value; } }

        public double UTGSTRate { get { return withholdingtaxcodes_lines.UTGSTRate; } set { withholdingtaxcodes_lines.UTGSTRate=value; } }

        public double CessGSTRate { get { return withholdingtaxcodes_lines.CessGSTRate; } set { withholdingtaxcodes_lines.CessGSTRate=value; } }

        public void Add()
        {
// The COM call runs before Execute, so if it throws, Execute is never reached.
withholdingtaxcodes_lines.Add();
Execute(OriginalSapObject, "Add");
        }
        public void SetCurrentLine(int LineNum)
        {
// LineNum is passed unchanged to the COM object; the range check is left to SAP.
withholdingtaxcodes_lines.SetCurrentLine(LineNum);
Execute(OriginalSapObject, "SetCurrentLine");
        }
        public void Delete()
        {
withholdingtaxcodes_lines.Delete();
Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
          // Only the COM object is released here; cached child wrappers are tracked separately
          // through the disposables list.
          CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
          OriginalSapObject=null;
        }


        public override object GetOriginalSapObject()
        {return withholdingtaxcodes_lines;}
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is bound at run time, so an argument of the wrong type fails
            // here rather than at compile time.
            withholdingtaxcodes_lines = (dynamic)newObject;
        }
    }
}
