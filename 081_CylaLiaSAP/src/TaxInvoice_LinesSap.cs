/*
 * Wraps an SAP DI API tax invoice lines COM object behind the BaseLayer TaxInvoice_Lines
 * interface. Most properties read or write straight through the held COM object, and BaseType is
 * converted to the BaseLayer enum. UserFields is wrapped lazily and recorded in the inherited
 * disposables list. The base class reaches the raw object through the overridden get, set and
 * dispose hooks.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxInvoice_Lines))]
    class TaxInvoice_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxInvoice_Lines
    {
        /// <summary>
        /// Every member reads or writes through this reference, so it must stay non-null until
        /// DisposeImp runs.
        /// </summary>
        private SAPbobsCOM.TaxInvoice_Lines taxinvoice_lines;

        public SAPbobsCOM.TaxInvoice_Lines OriginalSapObject { get => taxinvoice_lines; private set => taxinvoice_lines = value; }

        public TaxInvoice_LinesSap(SAPbobsCOM.TaxInvoice_Lines __taxinvoice_lines)
        {
            taxinvoice_lines = __taxinvoice_lines;
        }



		string token;

		/// <summary>
		/// <para>Cadena de token</para>
		/// </summary>
		public string Token
		{
			get => token;
			set => token = value;
		}

        public int BaseEntry => taxinvoice_lines.BaseEntry;

        public int LineNum => taxinvoice_lines.LineNum;

        public CylaLia.BaseLayer.DI.BoTaxInvoiceTypes BaseType => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoTaxInvoiceTypes>(taxinvoice_lines.BaseType);

        public int Reference { get => taxinvoice_lines.Reference; set => taxinvoice_lines.Reference = value; }


        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built on first access only; later reads return the same cached
                // instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(taxinvoice_lines.UserFields, this);
                    // The descriptor stores the wrapper, the property name and a delegate that
                    // reads UserFields from whatever object taxinvoice_lines holds when the
                    // delegate is called.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => taxinvoice_lines.UserFields,
                        NameProperty = nameof(UserFields)
                    });
                }
                return userfields;
            }
        }

        public int Count => taxinvoice_lines.Count;

        public void SetCurrentLine(int LineNum)
        {
            // The SAP call runs first, and Execute then receives the wrapped object and the method
            // name.
            taxinvoice_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        public void Add()
        {
            taxinvoice_lines.Add();
            Execute(OriginalSapObject, nameof(Add));
        }


        public override void DisposeImp()
        {
            // After release the field is null, so any later property access throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxinvoice_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion defers type checking, so an argument of the wrong type fails
            // only at run time.
            taxinvoice_lines = (dynamic)newObject;
        }


    }
}
