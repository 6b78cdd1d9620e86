/*
 * Exposes the e-mail font, font-size change, query, query type, language and import/export object
 * code settings by reading and writing them straight through to the reportlayout field, with no
 * state of its own. Only QueryType does more than forward: it maps between the wrapper's
 * BoQueryTypeEnum and SAPbobsCOM.BoQueryTypeEnum in both directions.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ReportLayoutSap : BaseCom.BaseCOMBridge, ReportLayout
    {
        /// <summary>
        /// Nothing is validated or defaulted at this layer, so null or any other string reaches
        /// reportlayout unchanged.
        /// </summary>
        public string EMailFont
        {
            get
            {
                return reportlayout.EMailFont;
            }
            set
            {
                reportlayout.EMailFont = value;
            }
        }
        public int ChangeFontSizeForEMail
        {
            get
            {
                return reportlayout.ChangeFontSizeForEMail;
            }
            set
            {
                reportlayout.ChangeFontSizeForEMail = value;
            }
        }
        public string Query
        {
            get
            {
                return reportlayout.Query;
            }
            set
            {
                reportlayout.Query = value;
            }
        }
        /// <summary>
        /// Both accessors go through Wrapper.ConvertEnum, with the target enum as the type
        /// argument. A value that is set here and then read back therefore passes through two
        /// conversions, one in each direction.
        /// </summary>
        public BoQueryTypeEnum QueryType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoQueryTypeEnum>(reportlayout.QueryType);
            }
            set
            {
                reportlayout.QueryType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoQueryTypeEnum>(value);
            }
        }
        public int language
        {
            get
            {
                return reportlayout.language;
            }
            set
            {
                reportlayout.language = value;
            }
        }
        public int ImpExpObjCode
        {
            get
            {
                return reportlayout.ImpExpObjCode;
            }
            set
            {
                reportlayout.ImpExpObjCode = value;
            }
        }
    }
}
