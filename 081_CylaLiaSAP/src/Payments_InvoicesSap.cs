/*
 * Adapts an SAPbobsCOM Payments_Invoices COM object to the CylaLia.BaseLayer.DI.Payments_Invoices
 * interface by forwarding each property read and write straight to the wrapped object. The
 * UserFields wrapper is built on first access and registered in the inherited disposables list.
 * Add and SetCurrentLine call the COM method and then hand the COM object and the method name to
 * the inherited Execute. DisposeImp releases the COM object and clears the field, and
 * SetOriginalSapObject swaps in a new one.
 */
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    // <summary>
    /// CylaLia Wrapper Class
    /// </summary>
    [Wraps(WrapperType=typeof(SAPbobsCOM.Payments_Invoices))]
    internal class Payments_InvoicesSap:BaseCOMBridge, CylaLia.BaseLayer.DI.Payments_Invoices 
    {      
        /// <summary>
        /// Every forwarding member reads this field at call time, so replacing it retargets them
        /// all, and after DisposeImp nulls it they throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.Payments_Invoices payments_invoices;
        /// <summary>
        /// Kept only in this wrapper; no member here passes it to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Cached wrapper for the COM UserFields, stays null until UserFields is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public SAPbobsCOM.Payments_Invoices OriginalSapObject
        {
            get { return payments_invoices; }
            // Private so that only DisposeImp can clear the wrapped object through this property.
            private set { payments_invoices = value; }
        }

        public Payments_InvoicesSap(SAPbobsCOM.Payments_Invoices __payments_invoices)
        {
            // There is no null check, so a null argument only fails later, when a member
            // dereferences the field.
            payments_invoices=__payments_invoices;
        }

       	public string Token 
        {
            get { return token;}
            set {token = value; }
        }
		 
  		public int Count 
        {
            get { return payments_invoices.Count;}
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The null check means creation and the disposables registration happen once per
                // wrapper; without it, each read would add another descriptor.
                if(userfields==null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(payments_invoices.UserFields, this);
                    // The lambda reads payments_invoices when it is called, so it sees any object
                    // set later through SetOriginalSapObject. The cached userfields is not reset
                    // there.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return payments_invoices.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

		 
  		/// <summary>
  		/// Read-only here; the current line is chosen with SetCurrentLine.
  		/// </summary>
  		public int LineNum 
        {
            get { return payments_invoices.LineNum;}
        }

		 
  		public int DocEntry 
        {
            get { return payments_invoices.DocEntry;}
            set {payments_invoices.DocEntry = value; }
        }

		 
  		public double SumApplied 
        {
            get { return payments_invoices.SumApplied;}
            set {payments_invoices.SumApplied = value; }
        }

		 
  		public double AppliedFC 
        {
            get { return payments_invoices.AppliedFC;}
            set {payments_invoices.AppliedFC = value; }
        }

		 
  		public int DocLine 
        {
            get { return payments_invoices.DocLine;}
            set {payments_invoices.DocLine = value; }
        }

		 
  		public CylaLia.BaseLayer.DI.BoRcptInvTypes InvoiceType 
        {
            // Both directions go through ConvertEnum, mapping between the CylaLia and SAPbobsCOM
            // BoRcptInvTypes enums.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRcptInvTypes>(payments_invoices.InvoiceType);}
            set {payments_invoices.InvoiceType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRcptInvTypes>(value); }
        }

		 
  		public double DiscountPercent 
        {
            get { return payments_invoices.DiscountPercent;}
            set {payments_invoices.DiscountPercent = value; }
        }

		 
  		/// <summary>
  		/// Read-only, like the withholding-tax, LinkDate and TotalDiscountSC values below; callers
  		/// cannot set them through this wrapper.
  		/// </summary>
  		public double PaidSum 
        {
            get { return payments_invoices.PaidSum;}
        }

		 
  		public int InstallmentId 
        {
            get { return payments_invoices.InstallmentId;}
            set {payments_invoices.InstallmentId = value; }
        }

		 
  		public double WitholdingTaxApplied 
        {
            get { return payments_invoices.WitholdingTaxApplied;}
        }

		 
  		public double WitholdingTaxAppliedFC 
        {
            get { return payments_invoices.WitholdingTaxAppliedFC;}
        }

		 
  		public double WitholdingTaxAppliedSC 
        {
            get { return payments_invoices.WitholdingTaxAppliedSC;}
        }

		 
  		public System.DateTime LinkDate 
        {
            get { return payments_invoices.LinkDate;}
        }

		 
  		public string DistributionRule 
        {
            get { return payments_invoices.DistributionRule;}
            set {payments_invoices.DistributionRule = value; }
        }

		 
  		public string DistributionRule2 
        {
            get { return payments_invoices.DistributionRule2;}
            set {payments_invoices.DistributionRule2 = value; }
        }

		 
  		public string DistributionRule3 
        {
            get { return payments_invoices.DistributionRule3;}
            set {payments_invoices.DistributionRule3 = value; }
        }

		 
  		public string DistributionRule4 
        {
            get { return payments_invoices.DistributionRule4;}
            set {payments_invoices.DistributionRule4 = value; }
        }

		 
  		public string DistributionRule5 
        {
            get { return payments_invoices.DistributionRule5;}
            set {payments_invoices.DistributionRule5 = value; }
        }

		 
  		public double TotalDiscount 
        {
            get { return payments_invoices.TotalDiscount;}
            set {payments_invoices.TotalDiscount = value; }
        }

		 
  		public double TotalDiscountFC 
        {
            get { return payments_invoices.TotalDiscountFC;}
            set {payments_invoices.TotalDiscountFC = value; }
        }

		 
  		public double TotalDiscountSC 
        {
            get { return payments_invoices.TotalDiscountSC;}
        }

  
		/// <summary>
		/// The COM call runs first, then Execute receives the COM object and the name "Add".
		/// </summary>
		public void Add()
		{
            payments_invoices.Add();
            Execute(OriginalSapObject, "Add");
 		}

  
		/// <summary>
		/// The LineNum argument goes unchanged to the COM object, and then Execute is called with
		/// the name "SetCurrentLine".
		/// </summary>
		public void SetCurrentLine(int LineNum)
		{
            payments_invoices.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
 		}

		public override void DisposeImp()
		{
            // The object is released before the field is cleared, so the release still receives
            // the live reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
 		}

  
		public override object GetOriginalSapObject()
		{
            return payments_invoices;
 		}

  
		public override void SetOriginalSapObject(object newObject)
		{
            // The cast throws InvalidCastException for a non-null object of any other type. A null
            // passes through and leaves the wrapper unusable.
            payments_invoices = (SAPbobsCOM.Payments_Invoices)newObject;
 		}
	}

}
