/*
 * Describes one report layout by display name, rpt file name, default flag and UI language; the
 * three constructors let callers set different subsets of these.
 */
namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class DocumentLayoutInfo
    {

        public string LayoutName { get; set; }

        public string RptFileName { get; set; }

        public bool Default { get; set; }

        public SAPbouiCOM.BoLanguages language { get; set; }

        /// <summary>
        /// This constructor always sets Default to false.
        /// </summary>
        public DocumentLayoutInfo(string _layoutName, string _rptFileName, SAPbouiCOM.BoLanguages lang)
        {
            LayoutName = _layoutName;
            RptFileName = _rptFileName;
            Default = false;
            this.language = lang;
        }

        /// <summary>
        /// language is not assigned here, so it keeps the enum's default value of zero.
        /// </summary>
        public DocumentLayoutInfo(string _layoutName, string _rptFileName, bool _default) {
            LayoutName = _layoutName;
            RptFileName = _rptFileName;
            Default = _default;
        }

        public DocumentLayoutInfo(string _layoutName, string _rptFileName, bool _default, SAPbouiCOM.BoLanguages lang)
        {
            LayoutName = _layoutName;
            RptFileName = _rptFileName;
            Default = _default;
            this.language = lang;
        }
    }
}
