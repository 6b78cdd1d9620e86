/*
 * Adapts a `SAPbobsCOM.BusinessPartners` COM object to the BaseLayer `BusinessPartners` interface.
 * `InitBridge` caches the bridged object as a typed field that every member reads, and address
 * objects pass through `Wrapper.Get` and `Wrapper.Set`.
 */
namespace CylaLia.SAP
{
    using SAP.BaseCom;
    using SAP.Wrapper;
    using BaseLayer;
    using BaseLayer.DI;
    using PostSharp.Patterns.Diagnostics;
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPartners))]
    internal class BusinessPartnersSAP : BaseCOMBridge, BaseLayer.DI.BusinessPartners
    {
        private SAPbobsCOM.BusinessPartners businesspartners;
        protected override void InitBridge()
        {
            base.InitBridge();
            // This runs after `base.InitBridge`, so `Bridge` is already set; until it runs, the
            // field stays null and every member would throw on access.
            businesspartners = (SAPbobsCOM.BusinessPartners)Bridge;
        }
        public DI.AddressExtension AddressExtension
        {
            get
            {
                return Wrapper.Wrapper.Get<DI.AddressExtension>(businesspartners.AddressExtension);
            }
            set
            {
                businesspartners.AddressExtension = Wrapper.Wrapper.Set(value);
            }
        }

        /// <summary>
        /// This is read-only: the bill-to and ship-to addresses are wrapped again on each read, and
        /// there is no setter.
        /// </summary>
        public DI.AddressExtension BillToAddress => Wrapper.Wrapper.Get<DI.AddressExtension>(businesspartners.BillToAddress);

        public DI.AddressExtension ShipToAddress => Wrapper.Wrapper.Get<DI.AddressExtension>(businesspartners.ShipToAddress);

        public BoYesNoEnum SubjectToWithholdingTax
        { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.SubjectToWithholdingTax); set => businesspartners.SubjectToWithholdingTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}
