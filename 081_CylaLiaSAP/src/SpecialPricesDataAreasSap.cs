/*
 * Wraps a SAP Business One SpecialPricesDataAreas COM object behind the CylaLia.BaseLayer.DI
 * interface. Scalar properties read and write the COM object directly, and enum values are
 * converted between the two enum types on each access. The UserFields and
 * SpecialPricesQuantityAreas child collections get their own wrappers on first use, and each one
 * is registered in the inherited disposables list. Each action method calls the COM method and
 * then reports it through Execute.
 */
namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SpecialPricesDataAreas))]
    class SpecialPricesDataAreasSap:CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SpecialPricesDataAreas,System.IDisposable,CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every pass-through member dereferences this field, so the wrapper can only be used while
        /// it is non-null, from construction until DisposeImp.
        /// </summary>
        private SAPbobsCOM.SpecialPricesDataAreas specialpricesdataareas;
        private string token;
        /// <summary>
        /// Child wrapper caches stay null until their property is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.UserFields userfields;
        private CylaLia.BaseLayer.DI.SpecialPricesQuantityAreas specialpricesquantityareas;
        public SAPbobsCOM.SpecialPricesDataAreas OriginalSapObject { get { return specialpricesdataareas; } private set { specialpricesdataareas = value; } }
        public SpecialPricesDataAreasSap(SAPbobsCOM.SpecialPricesDataAreas __specialpricesdataareas) { specialpricesdataareas = __specialpricesdataareas; }
        public string Token { get { return token; } set { token = value; } }
        public string PriceCurrency { get { return specialpricesdataareas.PriceCurrency; } set { specialpricesdataareas.PriceCurrency = value; } }
        /// <summary>
        /// Both directions box the value to object before ConvertEnum maps it to the other enum
        /// type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum AutoUpdate { get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)specialpricesdataareas.AutoUpdate); } set { specialpricesdataareas.AutoUpdate = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value); } }
        public System.DateTime Dateto { get { return specialpricesdataareas.Dateto; } set { specialpricesdataareas.Dateto = value; } }
        public double Discount { get { return specialpricesdataareas.Discount; } set { specialpricesdataareas.Discount = value; } }
        public double SpecialPrice { get { return specialpricesdataareas.SpecialPrice; } set { specialpricesdataareas.SpecialPrice = value; } }
        public System.DateTime DateFrom { get { return specialpricesdataareas.DateFrom; } set { specialpricesdataareas.DateFrom = value; } }
        /// <summary>
        /// BPCode, ItemNo and RowNumber expose only getters, so callers cannot change them through
        /// this wrapper.
        /// </summary>
        public string BPCode { get { return specialpricesdataareas.BPCode; }}
        public int PriceListNo { get { return specialpricesdataareas.PriceListNo; } set { specialpricesdataareas.PriceListNo = value; } }
        public string ItemNo { get { return specialpricesdataareas.ItemNo; } }
        public int RowNumber { get { return specialpricesdataareas.RowNumber; } }
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Only the first read creates the wrapper and adds its descriptor, so each child
                // is registered once. The lambda reads the specialpricesdataareas field when it is
                // called, so after SetOriginalSapObject it reaches the new COM object.
                if (null == userfields)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(specialpricesdataareas.UserFields, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, NameProperty = "UserFields", GetOriginSAPValueMethod = () => specialpricesdataareas.UserFields });
                }
                return (CylaLia.BaseLayer.DI.UserFields) userfields;
            }
        }
        public int Count { get { return specialpricesdataareas.Count; }}
        public CylaLia.BaseLayer.DI.SpecialPricesQuantityAreas SpecialPricesQuantityAreas
        {
            get
            {
                if (null == specialpricesquantityareas)
                {
                    specialpricesquantityareas = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(specialpricesdataareas.SpecialPricesQuantityAreas, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = specialpricesquantityareas, NameProperty = "SpecialPricesQuantityAreas", GetOriginSAPValueMethod = () => specialpricesdataareas.SpecialPricesQuantityAreas });
                }
                return (CylaLia.BaseLayer.DI.SpecialPricesQuantityAreas) specialpricesquantityareas;
            }
        }
        /// <summary>
        /// Each action runs the COM method first and then passes the COM object and the method name
        /// to Execute.
        /// </summary>
        public void SetCurrentLine(int LineNum) { specialpricesdataareas.SetCurrentLine(LineNum); Execute(OriginalSapObject, "SetCurrentLine"); }
        public void Add() { specialpricesdataareas.Add(); Execute(OriginalSapObject, "Add"); }
        public void Delete() { specialpricesdataareas.Delete(); Execute(OriginalSapObject, "Delete"); }
        /// <summary>
        /// Releases the COM object and clears the field, so members must not be used afterwards.
        /// </summary>
        public override void DisposeImp() { CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;}
        public override object GetOriginalSapObject()
        {
            return specialpricesdataareas;
        }
        /// <summary>
        /// The cast throws if the new object is not a SpecialPricesDataAreas. Child wrappers that
        /// are already cached keep the objects they were built with.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            specialpricesdataareas = (SAPbobsCOM.SpecialPricesDataAreas)newObject;
        }
    }
}
