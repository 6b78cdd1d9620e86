/*
 * Exposes company administration settings (the Excel folder path, two extra federal tax IDs,
 * number separators and currency placement) by reading and writing each one straight through to
 * the admininfo object of this partial class. None of these properties caches or checks a value,
 * so each get returns, and each set writes, admininfo's current field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        public string ExcelFolderPath
        {
            get
            {
                return admininfo.ExcelFolderPath;
            }
            set
            {
                admininfo.ExcelFolderPath = value;
            }
        }

        public string FederalTaxID2
        {
            get
            {
                return admininfo.FederalTaxID2;
            }
            set
            {
                admininfo.FederalTaxID2 = value;
            }
        }

        public string FederalTaxID3
        {
            get
            {
                return admininfo.FederalTaxID3;
            }
            set
            {
                admininfo.FederalTaxID3 = value;
            }
        }
        public string DecimalSeparator
        {
            get
            {
                return admininfo.DecimalSeparator;
            }
            set
            {
                admininfo.DecimalSeparator = value;
            }
        }

        public string ThousandsSeparator
        {
            get
            {
                return admininfo.ThousandsSeparator;
            }
            set
            {
                admininfo.ThousandsSeparator = value;
            }
        }

        public BoYesNoEnum DisplayCurrencyontheRight
        {
            get
            {
                // SAPbobsCOM has its own BoYesNoEnum, so the boxed value is mapped to the local
                // BoYesNoEnum with Wrapper.ConvertEnum.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)admininfo.DisplayCurrencyontheRight);
            }
            set
            {
                // The setter does the reverse mapping, turning the local BoYesNoEnum into the
                // SAPbobsCOM type before storing it.
                admininfo.DisplayCurrencyontheRight = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }
    }
}
