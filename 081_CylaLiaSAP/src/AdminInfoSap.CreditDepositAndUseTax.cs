/*
 * Exposes four yes/no settings and one text setting of the wrapped admininfo object through the
 * program's own types. Each getter reads the wrapped member at call time and converts the
 * SAPbobsCOM value to the local BoYesNoEnum with Wrapper.Wrapper.ConvertEnum; each setter converts
 * the other way before assigning.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo, IBaseSap
    {
        public BoYesNoEnum ConsiderDelNotesinSalesR
        {
            get
            {
                // The value is read from admininfo on every access and is not cached in this
                // class.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ConsiderDelNotesinSalesR);
            }
            set
            {
                // The local enum must be converted to the SAPbobsCOM type before it can be
                // assigned to the wrapped member.
                admininfo.ConsiderDelNotesinSalesR = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum CreditDepositType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CreditDepositType);
            }
            set
            {
                admininfo.CreditDepositType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum UseTax
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.UseTax);
            }
            set
            {
                admininfo.UseTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum SplitPO
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.SplitPO);
            }
            set
            {
                admininfo.SplitPO = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string AltNameForApInvoice
        {
            get
            {
                // Unlike the enum properties, this string is passed through unchanged in both
                // directions.
                return admininfo.AltNameForApInvoice;
            }
            set
            {
                admininfo.AltNameForApInvoice = value;
            }
        }
    }
}
