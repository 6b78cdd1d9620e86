using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        /// <summary>
        /// Gets or sets a value indicating whether Use Negative Amounts
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum UseNegativeAmounts
        {
            get
            {
                // The backing object exposes the SAPbobsCOM enum; it is mapped to the program's
                // own BoYesNoEnum so callers never depend on the DI API types.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.admininfo.UseNegativeAmounts);
            }

            set
            {
                // The unqualified BoYesNoEnum here resolves to SAPbobsCOM through the using
                // directive, so this converts back to the DI API type before assignment.
                this.admininfo.UseNegativeAmounts = Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Holidays Name
        /// </summary>
        public string HolidaysName
        {
            get
            {
                return this.admininfo.HolidaysName;
            }

            set
            {
                // The value is passed straight through with no trimming or null check, so any
                // validation is left to the DI API.
                this.admininfo.HolidaysName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Order Block
        /// </summary>
        public string OrderBlock
        {
            get
            {
                return this.admininfo.OrderBlock;
            }

            set
            {
                this.admininfo.OrderBlock = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Rounding Method
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum RoundingMethod
        {
            get
            {
                // Rounding method is exposed as a yes/no value, converted the same way as the
                // other enum properties.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.admininfo.RoundingMethod);
            }

            set
            {
                this.admininfo.RoundingMethod = Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the address is taken from the warehouse
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum AdressFromWH
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.admininfo.AdressFromWH);
            }

            set
            {
                this.admininfo.AdressFromWH = Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(value);
            }
        }
    }
}
