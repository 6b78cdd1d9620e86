/*
 * A report layout definition covering page size and margins, grid, fonts for preview and email,
 * query, printing and translation lines. Its items sit in ReportLayoutItems and its kind in
 * ReportLayoutCategoryEnum. All of its methods move it to or from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReportLayout : IDisposable, IBaseSap
    {
        #region Properties
        string Name { get; set; }
        string Author { get; set; }
        string Remarks { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        int LeftMargin { get; set; }
        int RightMargin { get; set; }
        int TopMargin { get; set; }
        int BottomMargin { get; set; }
        /// <summary>
        /// Editable, Sortable, RepetitiveAreasNumber, LayoutCode and TranslationLines are get-only;
        /// every other field is settable.
        /// </summary>
        BoYesNoEnum Editable { get; }
        string PaperSize { get; set; }
        BoOrientationEnum Orientation { get; set; }
        int GridSize { get; set; }
        BoGridTypeEnum GridType { get; set; }
        BoYesNoEnum ShowGrid { get; set; }
        BoYesNoEnum SnapToGrid { get; set; }
        string Picture { get; set; }
        string TypeCode { get; set; }
        BoYesNoEnum ForeignLanguageReport { get; set; }
        BoYesNoEnum Sortable { get; }
        string LeaderReport { get; set; }
        string FollowUpReport { get; set; }
        /// <summary>
        /// The font fields come in two sets of three, each a yes/no switch, a font name and an int
        /// size change: one set for print preview and one for email.
        /// </summary>
        BoYesNoEnum ConvertFontInPrintPreview { get; set; }
        string PreviewPrintingFont { get; set; }
        int ChangeFontSizeInPreview { get; set; }
        BoYesNoEnum ConvertFontForEMail { get; set; }
        string EMailFont { get; set; }
        int ChangeFontSizeForEMail { get; set; }
        string Query { get; set; }
        BoQueryTypeEnum QueryType { get; set; }
        int language { get; set; }
        int ImpExpObjCode { get; set; }
        string ExtensionName { get; set; }
        BoExtensionErrorActionEnum ExtensionErrorAction { get; set; }
        int RepetitiveAreasNumber { get; }
        BoYesNoEnum AllignFooterToBottom { get; set; }
        /// <summary>
        /// ReportLayoutItems has a setter, so the whole item list can be replaced, while
        /// TranslationLines can only be read.
        /// </summary>
        ReportLayoutItems ReportLayoutItems { get; set; }
        string LayoutCode { get; }
        /// <summary>
        /// Category is settable here but read-only on ReportLayoutParams.
        /// </summary>
        ReportLayoutCategoryEnum Category { get; set; }

        string Printer { get; set; }
        string PrinterFirstPage { get; set; }
        int NumberOfCopies { get; set; }
        string Localization { get; set; }
        BoYesNoEnum UseFirstPrinter { get; set; }
        string B1Version { get; set; }
        string CRVersion { get; set; }
        ReportLayout_TranslationLines TranslationLines { get; }

        string TypeDetail { get; set; }
        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

    #region Enums

    public enum ReportLayoutCategoryEnum : int
    {
        rlcPLD = 0,
        rlcCrystal = 1,
        rlcLegalList = 2,
        rlcUserDefinedType = 3,
    }
    #endregion

}
