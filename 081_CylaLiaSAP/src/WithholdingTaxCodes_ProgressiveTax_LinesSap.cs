using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
namespace CylaLia.SAP
{
    /// <summary>
    /// <para>Representation of SAP object: <c>WithholdingTaxCodes_ProgressiveTax_Lines</c>.</para>
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WithholdingTaxCodes_ProgressiveTax_Lines))]
    internal class WithholdingTaxCodes_ProgressiveTax_LinesSap : CylaLia.SAP.BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.WithholdingTaxCodes_ProgressiveTax_Lines
    {
        /// <summary>
        /// Every member reads and writes through this field, so after DisposeImp any member except
        /// SetOriginalSapObject fails on a null reference.
        /// </summary>
        private SAPbobsCOM.WithholdingTaxCodes_ProgressiveTax_Lines withholdingtaxcodes_progressivetax_lines;
        private string tjc;
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public SAPbobsCOM.WithholdingTaxCodes_ProgressiveTax_Lines OriginalSapObject
        {
            get { return withholdingtaxcodes_progressivetax_lines; }
            private set { withholdingtaxcodes_progressivetax_lines = value; }
        }
        /// <summary>
        /// <para>Wraps SAP object: <c>SAPbobsCOM.WithholdingTaxCodes_ProgressiveTax_Lines</c>. Wite propertis, methodes are wrapped with additional debugging and performence measure code.</para>
        /// </summary>
        /// <param name="__withholdingtaxcodes_progressivetax_lines">Instance of sap object</param>
        public WithholdingTaxCodes_ProgressiveTax_LinesSap(SAPbobsCOM.WithholdingTaxCodes_ProgressiveTax_Lines __withholdingtaxcodes_progressivetax_lines)
        {
            withholdingtaxcodes_progressivetax_lines = __withholdingtaxcodes_progressivetax_lines;
        }

        /// <summary>
        /// <para>Token stored with this wrapper.</para>
        /// </summary>
        public string Token
        {
            get { return tjc; }
            set { tjc = value; }
        }

        /// <summary>
        /// <para>SAP property.</para>
        /// <para>Reads count of Lines objects</para>
        /// <para>Wraps method <c>Count</c> from original SAP object.</para>
        /// </summary>
        public int Count
        {
            get { return withholdingtaxcodes_progressivetax_lines.Count; }
        }

        /// <summary>
        /// <para>SAP property.</para>
        /// <para>Defines UDF Collection Object.</para>
        /// <para>Wraps method <c>UserFields</c> from original SAP object.</para>
        /// </summary>
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Created on first read and cached, so every later read returns the same
                    // wrapper instance until disposal.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(withholdingtaxcodes_progressivetax_lines.UserFields, this);
                    // Registering the wrapper lets the base class dispose it with this object; the
                    // delegate re-reads the live SAP collection when the base class needs the
                    // current COM value instead of the cached one.
                    disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () =>
                        {
                            return withholdingtaxcodes_progressivetax_lines.UserFields;
                        },
                        NameProperty = nameof(SAPbobsCOM.WithholdingTaxCodes_ProgressiveTax_Lines.UserFields)
                    });
                }
                return userfields;
            }
        }

        /// <summary>
        /// <para>SAP property.</para>
        /// <para>Tax Rate</para>
        /// <para>Wraps method <c>TaxRate</c> from original SAP object.</para>
        /// </summary>
        public double TaxRate
        {
            get { return withholdingtaxcodes_progressivetax_lines.TaxRate; }
            set {  withholdingtaxcodes_progressivetax_lines.TaxRate=value; }
        }

        /// <summary>
        /// <para>SAP property.</para>
        /// <para>Min Amount</para>
        /// <para>Wraps method <c>MinAmount</c> from original SAP object.</para>
        /// </summary>
        public double MinAmount
        {
            get { return withholdingtaxcodes_progressivetax_lines.MinAmount; }
            set {  withholdingtaxcodes_progressivetax_lines.MinAmount=value; }
        }

        /// <summary>
        /// <para>SAP property.</para>
        /// <para>Max Amount</para>
        /// <para>Wraps method <c>MaxAmount</c> from original SAP object.</para>
        /// </summary>
        public double MaxAmount
        {
            get { return withholdingtaxcodes_progressivetax_lines.MaxAmount; }
            set {  withholdingtaxcodes_progressivetax_lines.MaxAmount=value; }
        }

        /// <summary>
        /// <para>SAP method.</para>
        /// <para>Adding line into collection.</para>
        /// <para>Wraps method <c>Add</c> from original SAP object.</para>
        /// </summary>
        public void Add()
        {
            // Appends a line to the SAP collection, so Count grows by one.
            withholdingtaxcodes_progressivetax_lines.Add();
            // Runs only after the SAP call returns, so if the SAP call throws, this step is
            // skipped for the failed call.
            base.Execute(OriginalSapObject, "Add");
        }

        /// <summary>
        /// <para>SAP method.</para>
        /// <para>Deleting current line.</para>
        /// <para>Wraps method <c>Delete</c> from original SAP object.</para>
        /// </summary>
        public void Delete()
        {
            // Removes the line currently selected in the SAP collection.
            withholdingtaxcodes_progressivetax_lines.Delete();
            base.Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// <para>SAP method.</para>
        /// <para>Pointing to specific Line object.</para>
        /// <para>Wraps method <c>SetCurrentLine</c> from original SAP object.</para>
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            // Later reads and writes of TaxRate, MinAmount and MaxAmount act on whichever line was
            // last selected here or appended by Add.
            withholdingtaxcodes_progressivetax_lines.SetCurrentLine(LineNum);
            base.Execute(OriginalSapObject, "SetCurrentLine");
        }

        /// <summary>
        /// <para>Releases the wrapped COM object.</para>
        /// </summary>
        public override void DisposeImp()
        {
            // Releases the COM reference so the SAP object is not held until garbage collection;
            // the field is then cleared so this wrapper cannot reach the released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
            return withholdingtaxcodes_progressivetax_lines;
        }
        /// <summary>
        /// Replaces the wrapped object without touching the cached UserFields wrapper, which stays
        /// bound to the previous object's collection.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any object that is not this SAP type; null
            // passes through and leaves the wrapper empty.
            withholdingtaxcodes_progressivetax_lines = (SAPbobsCOM.WithholdingTaxCodes_ProgressiveTax_Lines) newObject;
        }
    }
 }
