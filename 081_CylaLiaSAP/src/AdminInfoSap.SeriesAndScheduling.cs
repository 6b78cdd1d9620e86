/*
 * Exposes the series, account, multiple-scheduling, batch-quantity unit display and
 * month-character settings of the base-layer AdminInfo interface by forwarding each one to the
 * wrapped admininfo object. Integer and string values pass through unchanged, and enum values are
 * converted with Wrapper.Wrapper.ConvertEnum in both directions. Only the setters carry the
 * PostSharp Log aspect, so writes are traced and reads are not.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using AdminInfo = CylaLia.BaseLayer.DI.AdminInfo;
using BoYesNoEnum = CylaLia.BaseLayer.DI.BoYesNoEnum;
using DisplayBatchQtyUoMByEnum = CylaLia.BaseLayer.DI.DisplayBatchQtyUoMByEnum;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class AdminInfoSap: BaseCOMBridge, AdminInfo
    {
        public int Series
        {
            [Log]
            set
            {
                admininfo.Series = value;
            }
            get
            {
                return admininfo.Series;
            }
        }

        public string Account
        {
            [Log]
            set
            {
                admininfo.Account = value;
            }
            get
            {
                return admininfo.Account;
            }
        }

        public BoYesNoEnum EnableMultipleSchedulings
        {
            [Log]
            set
            {
                // The type argument sets the direction: it is the SAPbobsCOM enum when writing and
                // the base-layer enum when reading.
                admininfo.EnableMultipleSchedulings = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.EnableMultipleSchedulings);
            }
        }

        public DisplayBatchQtyUoMByEnum DisplayBatchQtyUoMBy
        {
            [Log]
            set
            {
                admininfo.DisplayBatchQtyUoMBy = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DisplayBatchQtyUoMByEnum>(value);
            }
            get
            {
                return Wrapper.Wrapper.ConvertEnum<DisplayBatchQtyUoMByEnum>(admininfo.DisplayBatchQtyUoMBy);
            }
        }

        public int NumberOfCharInMonth
        {
            [Log]
            set
            {
                // The value is passed through without any range check here.
                admininfo.NumberOfCharInMonth = value;
            }
            get
            {
                return admininfo.NumberOfCharInMonth;
            }
        }
    }
}
