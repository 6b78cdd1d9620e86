/*
 * Exposes an item's warehouse, accounting, pricing, shipping and tax settings by passing each get
 * and set straight through to the wrapped items object. The two enum properties translate in both
 * directions between the base-layer enum types and the SAPbobsCOM enum types through
 * Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        public string ECExpensesAccount
        {
            get { return items.ECExpensesAccount; }
            set { items.ECExpensesAccount = value; }
        }

        public double AvgStdPrice
        {
            get { return items.AvgStdPrice; }
            set { items.AvgStdPrice = value; }
        }

        public string DefaultWarehouse
        {
            get { return items.DefaultWarehouse; }
            set { items.DefaultWarehouse = value; }
        }

        public int ShipType
        {
            get { return items.ShipType; }
            set { items.ShipType = value; }
        }

        public CylaLia.BaseLayer.DI.BoGLMethods GLMethod
        {
            // Nothing is cached here, so each read converts the current items.GLMethod value and
            // each write converts the caller's value before storing it.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoGLMethods>(items.GLMethod); }
            set { items.GLMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoGLMethods>(value); }
        }

        public CylaLia.BaseLayer.DI.BoTaxTypes TaxType
        {
            // Tax types use the same two-way conversion as GLMethod.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoTaxTypes>(items.TaxType); }
            set { items.TaxType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTaxTypes>(value); }
        }
    }
}
