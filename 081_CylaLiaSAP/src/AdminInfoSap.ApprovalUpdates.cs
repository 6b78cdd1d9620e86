/*
 * Exposes five yes/no approval and pricing settings of the wrapped admininfo object through the
 * BaseLayer.DI.AdminInfo interface. Each property is a pass-through: the getter reads admininfo
 * and converts its SAPbobsCOM enum to the BaseLayer enum with Wrapper.ConvertEnum. The setter
 * converts the other way and writes the value back. Nothing is cached here, so every call touches
 * admininfo directly.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, BaseLayer.DI.AdminInfo
    {
        public BaseLayer.DI.BoYesNoEnum EnableUpdateDocAfterApproval
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.EnableUpdateDocAfterApproval);
            }

            set
            {
                // Writes straight through to admininfo with no local copy, so a following get
                // reads back whatever the wrapped object now holds.
                admininfo.EnableUpdateDocAfterApproval = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum EnableUpdateDraftDuringApproval
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.EnableUpdateDraftDuringApproval);
            }

            set
            {
                admininfo.EnableUpdateDraftDuringApproval = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum BlockStockNegativeQuantity
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.BlockStockNegativeQuantity);
            }

            set
            {
                // Uses the same two-way conversion as the other settings; admininfo takes the
                // SAPbobsCOM enum, so the BaseLayer value is converted before the assignment.
                admininfo.BlockStockNegativeQuantity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum EnableSeparatePriceMode
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.EnableSeparatePriceMode);
            }
            set
            {
                admininfo.EnableSeparatePriceMode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum EnableUpdateBAPriceAndPlannedAmount
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.EnableUpdateBAPriceAndPlannedAmount);
            }
            set
            {
                admininfo.EnableUpdateBAPriceAndPlannedAmount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }

}
