/*
 * Exposes five warehouse settings of the SAPbobsCOM warehouse object held in the warehouses field
 * as BaseLayer.DI types, so callers of the BaseLayer.DI.Warehouses interface never handle
 * SAPbobsCOM enums. Every getter reads the COM property and passes it through Wrapper.ConvertEnum
 * to the BaseLayer enum, and every setter converts the other way before writing. Nothing is
 * cached, so each read reflects the COM object's current value.
 */
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class WarehousesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Warehouses
    {
        #region Public properties

        public BaseLayer.DI.BoYesNoEnum Inactive
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(warehouses.Inactive);
            }
            set
            {
                // The value is converted before assignment, so the COM property only receives a
                // SAPbobsCOM.BoYesNoEnum.
                warehouses.Inactive = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Like the other yes/no flags, this maps between the two BoYesNoEnum types, with the type
        /// argument naming the target enum in each direction.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum RestrictReceiptToEmptyBinLocation
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(warehouses.RestrictReceiptToEmptyBinLocation);
            }
            set
            {
                warehouses.RestrictReceiptToEmptyBinLocation = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum ReceiveUpToMaxQuantity
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(warehouses.ReceiveUpToMaxQuantity);
            }
            set
            {
                warehouses.ReceiveUpToMaxQuantity = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Unlike the other four properties, this maps between the two AutoAllocOnReceiptMethodEnum
        /// types, so both type arguments must name that enum rather than BoYesNoEnum.
        /// </summary>
        public BaseLayer.DI.AutoAllocOnReceiptMethodEnum AutoAllocOnReceipt
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.AutoAllocOnReceiptMethodEnum>(warehouses.AutoAllocOnReceipt);
            }
            set
            {
                warehouses.AutoAllocOnReceipt = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AutoAllocOnReceiptMethodEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum ReceiveUpToMaxWeight
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(warehouses.ReceiveUpToMaxWeight);
            }
            set
            {
                warehouses.ReceiveUpToMaxWeight = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        #endregion

    }
}
