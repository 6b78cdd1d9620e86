/*
 * Exposes currency and measurement-unit settings by passing each get and set straight through to
 * the admininfo field, so nothing is stored or cached here. The yes/no flag is converted between
 * the two enum types in both directions.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : AdminInfo
    {
        public string LocalCurrency
        {
            get
            {
                return admininfo.LocalCurrency;
            }
            set
            {
                admininfo.LocalCurrency = value;
            }
        }

        public string SystemCurrency
        {
            get
            {
                return admininfo.SystemCurrency;
            }
            set
            {
                admininfo.SystemCurrency = value;
            }
        }

        public BoYesNoEnum CreditBalancewithMinusSign
        {
            get
            {
                // Reads go through Wrapper.ConvertEnum, turning the SAPbobsCOM value into this
                // layer's BoYesNoEnum so callers never touch the SAP type.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CreditBalancewithMinusSign);
            }
            set
            {
                // Writes convert back the other way before storing.
                admininfo.CreditBalancewithMinusSign = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Unit codes are plain ints handed through unchanged, with no range check here.
        /// </summary>
        public int StandardUnitofLength
        {
            get
            {
                return admininfo.StandardUnitofLength;
            }
            set
            {
                admininfo.StandardUnitofLength = value;
            }
        }

        public int WeightUnitDefault
        {
            get
            {
                return admininfo.WeightUnitDefault;
            }
            set
            {
                admininfo.WeightUnitDefault = value;
            }
        }
    }
}
