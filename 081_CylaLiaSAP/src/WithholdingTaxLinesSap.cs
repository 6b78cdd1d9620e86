/*
 * Wraps a SAPbobsCOM withholding tax lines object behind the CylaLia WithholdingTaxLines
 * interface. Most properties pass straight through to the held COM object with no caching, so each
 * read or write goes to the COM object; the read-only ones have getters only. UserFields is
 * wrapped on first access, and that wrapper is recorded in the inherited disposables list.
 * SetCurrentLine and Add call the COM object first and then hand it to the inherited Execute with
 * the method's name. DisposeImp releases the held object and sets it to null, so any member that
 * reads it afterwards throws NullReferenceException.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WithholdingTaxLines))]
    class WithholdingTaxLinesSap : BaseCOMBridge,WithholdingTaxLines
    {

        /// <summary>
        /// Every pass-through member dereferences this field, so it must stay non-null from
        /// construction until DisposeImp clears it.
        /// </summary>
        SAPbobsCOM.WithholdingTaxLines withholdingtaxlines;

        /// <summary>
        /// The setter is private, so only this class replaces the held reference; DisposeImp uses
        /// it to clear the field.
        /// </summary>
        public SAPbobsCOM.WithholdingTaxLines OriginalSapObject
        {
            get
            {
                return withholdingtaxlines;
            }
            private set
            {
                withholdingtaxlines = value;

            }

        }
        /// <summary>
        /// The argument is stored without a null check, so a null object only fails on the first
        /// member that reads it.
        /// </summary>
        public WithholdingTaxLinesSap(SAPbobsCOM.WithholdingTaxLines __withholdingtaxlines)
        {
            withholdingtaxlines = __withholdingtaxlines;

        }

        /// <summary>
        /// Backing field for Token; it lives only in this wrapper and is never passed to the COM
        /// object.
        /// </summary>
        String tjs;
        public String Token
        {
            get
            {
                return tjs;
            }
            set
            {
                tjs = value;

            }
        }// rw
        public String WTCode
        {
            get
            {

                // Reads and writes act on the line the COM object is currently positioned on, so
                // call SetCurrentLine first to target a specific line.
                return withholdingtaxlines.WTCode;
            }
            set
            {

                withholdingtaxlines.WTCode = value;


            }
        }// rw
        public Double WTAmountSys
        {
            get
            {

                return withholdingtaxlines.WTAmountSys;
            }
            set
            {

                withholdingtaxlines.WTAmountSys = value;

            }
        }// rw
        public Double WTAmountFC
        {
            get
            {

                return withholdingtaxlines.WTAmountFC;
            }
            set
            {

                withholdingtaxlines.WTAmountFC = value;


            }
        }// rw
        public Double WTAmount
        {
            get
            {

                return withholdingtaxlines.WTAmount;
            }
            set
            {

                withholdingtaxlines.WTAmount = value;


            }
        }// rw
        /// <summary>
        /// Read-only: the interface exposes no setter here, and neither do RoundingType, Rate,
        /// Criteria, Category, BaseType and GLAccount.
        /// </summary>
        public String WithholdingType
        {
            get
            {

                return withholdingtaxlines.WithholdingType;
            }
        }
        public Double TaxableAmountinSys
        {
            get
            {

                return withholdingtaxlines.TaxableAmountinSys;
            }
            set
            {

                withholdingtaxlines.TaxableAmountinSys = value;


            }
        }// rw
        public Double TaxableAmountFC
        {
            get
            {

                return withholdingtaxlines.TaxableAmountFC;
            }
            set
            {

                withholdingtaxlines.TaxableAmountFC = value;


            }
        }// rw
        public Double TaxableAmount
        {
            get
            {

                return withholdingtaxlines.TaxableAmount;
            }
            set
            {

                withholdingtaxlines.TaxableAmount = value;


            }
        }// rw
        public String RoundingType
        {
            get
            {

                return withholdingtaxlines.RoundingType;
            }
        }
        public Double Rate
        {
            get
            {

                return withholdingtaxlines.Rate;
            }
        }
        public String Criteria
        {
            get
            {

                return withholdingtaxlines.Criteria;
            }
        }
        public String Category
        {
            get
            {

                return withholdingtaxlines.Category;
            }
        }
        public String BaseType
        {
            get
            {

                return withholdingtaxlines.BaseType;
            }
        }
        public String GLAccount
        {
            get
            {

                return withholdingtaxlines.GLAccount;
            }
        }
        UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // The wrapper is created once per instance; later calls return the cached one
                // without touching the COM object again.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(withholdingtaxlines.UserFields, this);

                    // The descriptor's delegate reads withholdingtaxlines.UserFields at the time
                    // it runs rather than capturing the current value, so it follows whatever
                    // object the field holds then.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return withholdingtaxlines.UserFields; }, NameProperty = "UserFields" });

                }
                return userfields;
            }
        }
        /// <summary>
        /// Count and LineNum are read-only and come directly from the COM object on each access.
        /// </summary>
        public Int32 Count
        {
            get
            {

                return withholdingtaxlines.Count;
            }
        }
        public Int32 LineNum
        {
            get
            {

                return withholdingtaxlines.LineNum;
            }
        }
        /// <summary>
        /// BaseDocEntry, BaseDocLine and BaseDocType are written straight through with no range or
        /// consistency check in this wrapper.
        /// </summary>
        public Int32 BaseDocEntry
        {
            get
            {

                return withholdingtaxlines.BaseDocEntry;
            }
            set
            {

                withholdingtaxlines.BaseDocEntry = value;


            }
        }// rw
        public Int32 BaseDocLine
        {
            get
            {
                return withholdingtaxlines.BaseDocLine;
            }
            set
            {

                withholdingtaxlines.BaseDocLine = value;


            }
        }// rw
        public Int32 BaseDocType
        {
            get
            {

                return withholdingtaxlines.BaseDocType;
            }
            set
            {

                withholdingtaxlines.BaseDocType = value;

            }
        }// rw
        public String CSTCodeIncoming
        {
            get
            {

                return withholdingtaxlines.CSTCodeIncoming;
            }
            set
            {

                withholdingtaxlines.CSTCodeIncoming = value;


            }
        }// rw
        public String CSTCodeOutgoing
        {
            get
            {

                return withholdingtaxlines.CSTCodeOutgoing;
            }
            set
            {

                withholdingtaxlines.CSTCodeOutgoing = value;

            }
        }// rw

        /// <summary>
        /// The COM call runs before Execute, so if SetCurrentLine throws for an out-of-range
        /// LineNum, Execute is never reached.
        /// </summary>
        public void SetCurrentLine(Int32 LineNum)
        {
            withholdingtaxlines.SetCurrentLine(LineNum);



            Execute(OriginalSapObject, "SetCurrentLine");

        }
        /// <summary>
        /// Same order as SetCurrentLine: the line is added on the COM object first, then Execute is
        /// called with the name "Add".
        /// </summary>
        public void Add()
        {
            withholdingtaxlines.Add();



            Execute(OriginalSapObject, "Add");

        }

        
        public override void DisposeImp()
        {
            
            // The object is released before the field is nulled; passing it to ReleaseCOMObject
            // requires the field to still hold the reference.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the raw field, which is null once DisposeImp has run.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return withholdingtaxlines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a
            // SAPbobsCOM.WithholdingTaxLines; a null newObject is accepted and leaves the field
            // null.
            withholdingtaxlines = (SAPbobsCOM.WithholdingTaxLines)newObject;

        }
    }
}
