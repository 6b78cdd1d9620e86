/*
 * Implements part of the Warehouses interface by forwarding each property to the SAPbobsCOM object
 * in the warehouses field. Strings pass through unchanged, while enum properties convert both ways
 * with Wrapper.ConvertEnum. Nothing is cached, so each read returns the wrapped object's current
 * value.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class WarehousesSap : SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Warehouses
    {
        #region Implementation of Warehouses

        /// <summary>
        /// The getter converts the COM value into the base-layer enum, and the setter converts it
        /// back before assigning, so callers never handle SAPbobsCOM enum types.
        /// </summary>
        public ReceivingUpToMethodEnum ReceiveUpToMethod
        {
            get
            {


                return Wrapper.Wrapper.ConvertEnum<ReceivingUpToMethodEnum>(this.warehouses.ReceiveUpToMethod);
            }
            set
            {


                this.warehouses.ReceiveUpToMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReceivingUpToMethodEnum>(value);
            }
        }
        /// <summary>
        /// The string goes straight to and from the wrapped object without any conversion.
        /// </summary>
        public string TaxOffice
        {
            get
            {


                return this.warehouses.TaxOffice;
            }
            set
            {


                this.warehouses.TaxOffice = value;
            }
        }
        public string AddressName2
        {
            get
            {


                return this.warehouses.AddressName2;
            }
            set
            {


                this.warehouses.AddressName2 = value;
            }
        }
        public string AddressName3
        {
            get
            {


                return this.warehouses.AddressName3;
            }
            set
            {


                this.warehouses.AddressName3 = value;
            }
        }
        /// <summary>
        /// Converted like ReceiveUpToMethod, but between the two BoYesNoEnum types.
        /// </summary>
        public BoYesNoEnum External
        {
            get
            {


                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.warehouses.External);
            }
            set
            {


                this.warehouses.External = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        #endregion
    }
}
