/*
 * One element placed on a report layout: position and size, margins, border thickness, four
 * colours, font and alignment, the data it shows, sorting and grouping, barcode output and
 * repetitive area settings. Every field is settable and all of it is read and written as XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReportLayoutItem : IDisposable, IBaseSap
    {
        #region Properties
        int ParentType { get; set; }
        BoReportLayoutItemTypeEnum Type { get; set; }
        BoYesNoEnum Visible { get; set; }
        BoYesNoEnum SuppressZeros { get; set; }
        /// <summary>
        /// Left, Top, Width, Height and the four margins are plain ints whose unit is not fixed by
        /// this interface.
        /// </summary>
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        int LeftMargin { get; set; }
        int RightMargin { get; set; }
        int TopMargin { get; set; }
        int BottomMargin { get; set; }
        int LeftBorderLineThickness { get; set; }
        int RightBorderLineThickness { get; set; }
        int TopBorderLineThickness { get; set; }
        int BottomBorderLineThickness { get; set; }
        int ShadowThickness { get; set; }
        /// <summary>
        /// Each colour is three separate int channels, red, green and blue, for background, text,
        /// highlight and border, so setting one colour takes three assignments.
        /// </summary>
        int BackgroundRed { get; set; }
        int BackgroundGreen { get; set; }
        int BackgroundBlue { get; set; }
        int TextRed { get; set; }
        int TextGreen { get; set; }
        int TextBlue { get; set; }
        int HighlightRed { get; set; }
        int HighlightGreen { get; set; }
        int HighlightBlue { get; set; }
        int BorderRed { get; set; }
        int BorderGreen { get; set; }
        int BorderBlue { get; set; }
        int GroupNumber { get; set; }
        string FontName { get; set; }
        int FontSize { get; set; }
        int TextStyle { get; set; }
        BoHorizontalAlignmentEnum HorizontalAlignment { get; set; }
        BoLineBreakEnum LineBreak { get; set; }
        BoPictureSizeEnum PictureSize { get; set; }
        /// <summary>
        /// What the item shows is spread over DataSource and the String, VariableNumber, TableName
        /// and FieldName fields.
        /// </summary>
        BoDataSourceEnum DataSource { get; set; }
        string String { get; set; }
        int VariableNumber { get; set; }
        string TableName { get; set; }
        string FieldName { get; set; }
        BoYesNoEnum DisplayDescription { get; set; }
        /// <summary>
        /// Editable is an int here, unlike the BoYesNoEnum Editable on ReportLayout, so the two
        /// cannot be assigned to each other without a cast.
        /// </summary>
        int Editable { get; set; }
        int ItemNumber { get; set; }
        BoVerticalAlignmentEnum VerticalAlignment { get; set; }
        /// <summary>
        /// Sort settings are SortLevel, ReverseSort and SortType.
        /// </summary>
        int SortLevel { get; set; }
        BoYesNoEnum ReverseSort { get; set; }
        BoSortTypeEnum SortType { get; set; }
        BoYesNoEnum Unique { get; set; }
        BoYesNoEnum SetAsGroup { get; set; }
        BoYesNoEnum NewPage { get; set; }
        BoYesNoEnum PrintAsBarCode { get; set; }
        string LinkToField { get; set; }
        BoBarCodeStandardEnum BarCodeStandard { get; set; }
        BoYesNoEnum DisplayTotalAsAWord { get; set; }
        BoYesNoEnum BlockFontChange { get; set; }
        int ParentIndex { get; set; }
        int ItemIndex { get; set; }
        int StringLength { get; set; }
        string StringFiller { get; set; }
        string RelateToField { get; set; }
        string NextSegmentItemNumber { get; set; }
        BoYesNoEnum HeightAdjustments { get; set; }
        /// <summary>
        /// The repetitive area settings are DuplicateRepetitiveArea, NumberOfLinesInRepetitiveArea
        /// and DistanceToRepetitiveDuplicate, with two more switches for empty areas and footers
        /// below.
        /// </summary>
        BoYesNoEnum DuplicateRepetitiveArea { get; set; }
        int NumberOfLinesInRepetitiveArea { get; set; }
        int DistanceToRepetitiveDuplicate { get; set; }
        string FieldIdentifier { get; set; }


        BoYesNoEnum HideRepetitiveAreaIfEmpty { get; set; }
        BoYesNoEnum DisplayRepetitiveAreaFooterOnAllPages { get; set; }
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

}
