/*
 * Exposes part of a wrapped SAP item through the Items interface. Scalar properties read and write
 * the underlying items object directly, and enum properties are converted between the SAPbobsCOM
 * and CylaLia BoYesNoEnum types. The Properties and PriceList wrappers are created on first access
 * and cached in fields. The price-list wrapper is also registered in disposables.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, Items
    {
        #region Properties properties

        public string DataExportCode
        {
            get { return items.DataExportCode; }
            set { items.DataExportCode = value; }
        }

        public IArrayMapper<BoYesNoEnum> Properties
        {
            get
            {
                // Built once from OriginalSapObject and reused afterwards, because the assignment
                // stores the new instance before it is returned.
                return __Properties = (__Properties == null) ? (ItemsSap.Test) new Test(OriginalSapObject) : __Properties;
            }
        }

        public CylaLia.BaseLayer.DI.Items_Prices PriceList
        {
            get
            {
                if (pricelist == null)
                {
                    this.pricelist = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Items_Prices>(items.PriceList, this);
                    // The descriptor ties the wrapper's disposal to this object.
                    // GetOriginSAPValueMethod reads items.PriceList again each time it is invoked,
                    // so it does not keep the value from when the wrapper was created.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = pricelist,
                        GetOriginSAPValueMethod = () => items.PriceList,
                        NameProperty = "PriceList"
                    });
                }
                return pricelist;
            }
        }
        
        public int Manufacturer
        {
            get
            {
                return items.Manufacturer;
            }
            set
            {
                items.Manufacturer = value;
            }
        }
        /// <summary>
        /// The stock figures are read-only and read from the SAP object on every access, with no
        /// caching.
        /// </summary>
        public double QuantityOnStock => items.QuantityOnStock;

        public double QuantityOrderedFromVendors => items.QuantityOrderedFromVendors;

        public double QuantityOrderedByCustomers => items.QuantityOrderedByCustomers;

        public BoYesNoEnum ManageSerialNumbers
        {
            // The conversion runs in both directions on every get and set, and no converted value
            // is stored here.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.ManageSerialNumbers); }
            set { items.ManageSerialNumbers = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum ManageBatchNumbers
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.ManageBatchNumbers); }
            set { items.ManageBatchNumbers = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum Valid
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.Valid); }
            set { items.Valid = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        #endregion

    }
}
