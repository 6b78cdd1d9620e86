
/*
 * Exposes administration settings by forwarding each property to the admininfo object. Yes/No
 * values are converted between this library's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum, while
 * strings and integers pass through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCom.BaseCOMBridge, AdminInfo
    {
        /// <summary>
        /// The getter converts to the local enum and the setter converts back to the SAPbobsCOM
        /// enum, so callers never handle the COM type.
        /// </summary>
        public BoYesNoEnum BlockMultipleBAOnSameARDocument
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.BlockMultipleBAOnSameARDocument); }
            set { admininfo.BlockMultipleBAOnSameARDocument = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string BoletoFolderPath
        {
            get { return admininfo.BoletoFolderPath; }
            set { admininfo.BoletoFolderPath = value; }
        }

        /// <summary>
        /// There is no setter, so this value can only be read through this class, like
        /// IsRemoveUnpricedValue.
        /// </summary>
        public BoYesNoEnum EnableAdvancedGLAccountDetermination
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.EnableAdvancedGLAccountDetermination); }
        }

        public BoYesNoEnum IsRemoveUnpricedValue
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.IsRemoveUnpricedValue); }
        }

        public BoYesNoEnum DisplayCancelDocInReport
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.DisplayCancelDocInReport); }
            set { admininfo.DisplayCancelDocInReport = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); ; }
        }

        /// <summary>
        /// The value is stored as given, with no range check here.
        /// </summary>
        public int MaxDaysForCancel
        {
            get { return admininfo.MaxDaysForCancel; }
            set { admininfo.MaxDaysForCancel = value; }
        }

        public BoYesNoEnum AutoAddUoM
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.AutoAddUoM); }
            set { admininfo.AutoAddUoM = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); ; }
        }

    }
}
