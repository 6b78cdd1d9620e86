/*
 * Wraps an SAP Business One SalesTaxCodes_Lines COM object behind the
 * CylaLia.BaseLayer.DI.SalesTaxCodes_Lines interface, and each property read or write goes
 * straight to that object. The UserFields wrapper is built on first access, then cached and
 * registered in the inherited disposables list. Each line method calls the COM method first and
 * then hands the wrapped object and the method name to the inherited Execute. Disposal releases
 * the COM object and sets the field to null, so the forwarding members must not be used
 * afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.SalesTaxCodes_Lines))]
    class SalesTaxCodes_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesTaxCodes_Lines
    {
        private global::SAPbobsCOM.SalesTaxCodes_Lines salestaxcodes_lines;
        /// <summary>
        /// Only stored and returned by Token; nothing else in this class reads it.
        /// </summary>
        private string token;
        private CylaLia.BaseLayer.DI.UserFields userfields;

        [Log(AttributeExclude = false)]
        public global::SAPbobsCOM.SalesTaxCodes_Lines OriginalSapObject
        {
            get { return salestaxcodes_lines; }
            private set { salestaxcodes_lines = value; }
        }

        [Log(AttributeExclude = false)]
        public SalesTaxCodes_LinesSap(SAPbobsCOM.SalesTaxCodes_Lines __salestaxcodes_lines)
        {
            // The object is stored without a null check, and every forwarding member dereferences
            // it.
            salestaxcodes_lines = __salestaxcodes_lines;
        }

        #region Properties
        public string Token
        {
            [Log(AttributeSuppressSecondaryLogging = true)]
            get { return token; }

            [Log(AttributeSuppressSecondaryLogging = true)]
            set { token = value; }
        }

        public int STATaxOnTaxType
        {
            [Log] get { return salestaxcodes_lines.STATaxOnTaxType; }
            [Log] set { salestaxcodes_lines.STATaxOnTaxType = value; }
        }

        public string STATaxonTaxCode
        {
            [Log] get { return salestaxcodes_lines.STATaxonTaxCode; }
            [Log] set { salestaxcodes_lines.STATaxonTaxCode = value; }
        }

        /// <summary>
        /// STCCode, RowNumber, EffectiveRate and Count have getters only and cannot be set through
        /// this wrapper.
        /// </summary>
        public string STCCode
        {
            [Log] get { return salestaxcodes_lines.STCCode; }
        }

        public int STAType
        {
            [Log] get { return salestaxcodes_lines.STAType; }
            [Log] set { salestaxcodes_lines.STAType = value; }
        }

        public string STACode
        {
            [Log] get { return salestaxcodes_lines.STACode; }
            [Log] set { salestaxcodes_lines.STACode = value; }
        }

        public int RowNumber
        {
            [Log] get { return salestaxcodes_lines.RowNumber; }
        }

        public double EffectiveRate
        {
            [Log] get { return salestaxcodes_lines.EffectiveRate; }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            [Log]
            get
            {
                // The wrapper is built once, with this as its parent, and later reads return the
                // cached instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(salestaxcodes_lines.UserFields, this);
                    // The closure reads salestaxcodes_lines when it is called. After
                    // SetOriginalSapObject swaps the object, it yields the new object's
                    // UserFields, while the cached wrapper still holds the old one.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => salestaxcodes_lines.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public int Count
        {
            [Log]
            get { return salestaxcodes_lines.Count; }
        }

        public int FormulaId
        {
            [Log] get { return salestaxcodes_lines.FormulaId; }
            [Log]
            set { salestaxcodes_lines.FormulaId = value; }
        }

        public string CSTCodeIn
        {
            [Log] get { return salestaxcodes_lines.CSTCodeIn; }
            [Log]
            set { salestaxcodes_lines.CSTCodeIn = value; }
        }

        public string CSTSuffix
        {
            [Log] get { return salestaxcodes_lines.CSTSuffix; }
            [Log]
            set { salestaxcodes_lines.CSTSuffix = value; }
        }
        #endregion

        #region methods
        [Log]
        public void SetCurrentLine(int LineNum)
        {
            // The COM call runs before Execute, so Execute sees the object after the current line
            // has changed.
            salestaxcodes_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
       
        [Log]
        public void Add()
        {
            // As in SetCurrentLine, the COM Add runs first and Execute runs afterwards.
            salestaxcodes_lines.Add();
            Execute(OriginalSapObject, "Add");
        }
       
        [Log(AttributeSuppressSecondaryLogging = true)]
        public override void DisposeImp()
        {
            // The release goes through the OriginalSapObject getter before the private setter
            // clears the field.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log(AttributeSuppressSecondaryLogging = true)]
        public override object GetOriginalSapObject()
        {
            return this.salestaxcodes_lines;
        }
        [Log(AttributeSuppressSecondaryLogging = true)]
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type. The cached userfields
            // wrapper is not reset here.
            this.salestaxcodes_lines = (SAPbobsCOM.SalesTaxCodes_Lines)newObject;
        }

        #endregion
    }
}
