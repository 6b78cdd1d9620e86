/*
 * Exposes five database-wide administration settings held by the admininfo object, letting callers
 * use the program's own enum types instead of the SAPbobsCOM ones. Each getter reads the value
 * from admininfo and converts it with Wrapper.Wrapper.ConvertEnum. Each setter converts the other
 * way and writes it straight back, so this class keeps no copy of any setting.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Class represents Administration general settings. It contains attributes relevant for the entire database.
    /// </summary>
    partial class AdminInfoSap : BaseCom.BaseCOMBridge, AdminInfo
    {
        #region AdminInfo Members

        /// <summary>
        /// The generic argument picks the conversion target: the local BoYesNoEnum when reading and
        /// SAPbobsCOM.BoYesNoEnum when writing.
        /// </summary>
        public BoYesNoEnum AutoAddPackage
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.AutoAddPackage);
            }
            set
            {
                admininfo.AutoAddPackage = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Uses the same two-way conversion, with IssuePrimarilyByEnum instead of the yes/no type.
        /// </summary>
        public IssuePrimarilyByEnum IssuePrimarilyBy
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<IssuePrimarilyByEnum>(admininfo.IssuePrimarilyBy);
            }
            set
            {
                admininfo.IssuePrimarilyBy = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.IssuePrimarilyByEnum>(value);
            }
        }

        /// <summary>
        /// The two reuse flags below are read and set independently of each other.
        /// </summary>
        public BoYesNoEnum ReuseDocumentNum
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ReuseDocumentNum);
            }
            set
            {
                admininfo.ReuseDocumentNum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum ReuseNotaFiscalNum
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ReuseNotaFiscalNum);
            }
            set
            {
                admininfo.ReuseNotaFiscalNum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum DisplayInactivePriceListInReports
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.DisplayInactivePriceListInReports);
            }
            set
            {
                admininfo.DisplayInactivePriceListInReports = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        #endregion
    }
}
