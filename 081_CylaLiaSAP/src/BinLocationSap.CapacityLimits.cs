/*
 * Exposes a bin location's capacity limits and yes/no flags through the base-layer BinLocation
 * interface by forwarding each property to the wrapped binlocation object. Numeric limits pass
 * through unchanged, while yes/no flags are converted between the base layer's BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum with Wrapper.ConvertEnum on every read and write.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class BinLocationSap : BaseCOMBridge, BaseLayer.DI.BinLocation
    {
        #region Composition

        public double MaximumQty
        {
            get => binlocation.MaximumQty;
            set => binlocation.MaximumQty = value;
        }

        /// <summary>
        /// Read-only, since it has no setter: the value is read from binlocation and converted on
        /// each access.
        /// </summary>
        public BoYesNoEnum IsSystemBin => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(binlocation.IsSystemBin);

        public BoYesNoEnum ReceivingBinLocation
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(binlocation.ReceivingBinLocation);
            set => binlocation.ReceivingBinLocation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum ExcludeAutoAllocOnIssue
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(binlocation.ExcludeAutoAllocOnIssue);
            set => binlocation.ExcludeAutoAllocOnIssue = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public double MaximumWeight
        {
            get => binlocation.MaximumWeight;
            set => binlocation.MaximumWeight = value;
        }

        /// <summary>
        /// Passed through as a plain int, with no conversion or range check here.
        /// </summary>
        public int MaximumWeightUnit
        {
            get => binlocation.MaximumWeightUnit;
            set => binlocation.MaximumWeightUnit = value;
        }

        #endregion
    }
}
