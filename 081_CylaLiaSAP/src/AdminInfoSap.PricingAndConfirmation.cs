/*
 * Exposes five yes/no and batch-status settings of the wrapped SAP admin object through the
 * BaseLayer AdminInfo interface. Each property forwards straight to admininfo: reads turn the SAP
 * enum into its BaseLayer counterpart with ConvertEnum, and writes convert the other way. This
 * class keeps no copy of any value, so every read reflects the wrapped object's current state.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        public BaseLayer.DI.BoYesNoEnum AlertbyWarehouse
        {
            get
            {
                return admininfo.AlertbyWarehouse.ConvertEnum<BaseLayer.DI.BoYesNoEnum>();
            }

            set
            {
                // The cast fixes the converted value to the SAP enum type that the COM property
                // expects, and every setter below repeats this pattern.
                admininfo.AlertbyWarehouse = (SAPbobsCOM.BoYesNoEnum)value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public BaseLayer.DI.BoYesNoEnum PriceSystem
        {
            get
            {
                return admininfo.PriceSystem.ConvertEnum<BaseLayer.DI.BoYesNoEnum>();
            }

            set
            {
                admininfo.PriceSystem = (SAPbobsCOM.BoYesNoEnum)value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public BaseLayer.DI.BoYesNoEnum WholdingTaxDedHierarchy
        {
            get
            {
                return admininfo.WholdingTaxDedHierarchy.ConvertEnum<BaseLayer.DI.BoYesNoEnum>();
            }

            set
            {
                admininfo.WholdingTaxDedHierarchy = (SAPbobsCOM.BoYesNoEnum)value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public BaseLayer.DI.BoYesNoEnum DocConfirmation
        {
            get
            {
                return admininfo.DocConfirmation.ConvertEnum<BaseLayer.DI.BoYesNoEnum>();
            }

            set
            {
                admininfo.DocConfirmation = (SAPbobsCOM.BoYesNoEnum)value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        /// <summary>
        /// Unlike the yes/no properties above, this one maps batch-status defaults, so ConvertEnum
        /// is given BoDefaultBatchStatus types in both directions.
        /// </summary>
        public BaseLayer.DI.BoDefaultBatchStatus DefaultforBatchStatus
        {
            get
            {
                return admininfo.DefaultforBatchStatus.ConvertEnum<BaseLayer.DI.BoDefaultBatchStatus>();
            }

            set
            {
                admininfo.DefaultforBatchStatus = (SAPbobsCOM.BoDefaultBatchStatus)value.ConvertEnum<SAPbobsCOM.BoDefaultBatchStatus>();
            }
        }
    }
}
