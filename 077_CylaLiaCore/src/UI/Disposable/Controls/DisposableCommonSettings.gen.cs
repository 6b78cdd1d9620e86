/*
 * Wraps an SAP Business One UI CommonSetting COM object, which holds per-cell and per-row
 * formatting settings, behind the library's disposable base class. Every member casts the stored
 * OriginalComObject back to SAPbouiCOM.CommonSetting with "as" and forwards its arguments
 * unchanged, so no row, column, colour or flag values are checked here. The methods carry
 * PostSharp's Log aspect, which records each call, but the two properties do not. Because "as"
 * yields null when the stored object is of another type, any member would then throw
 * NullReferenceException rather than InvalidCastException.
 */
using CylaLia.Core.UI.Disposable.Base;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableCommonSettings : DisposableBase
    {

        /// <summary>
        /// Each get and set goes straight to the COM object, and this wrapper caches nothing.
        /// </summary>
        public bool EnableArrowKey { get { return (OriginalComObject as SAPbouiCOM.CommonSetting).EnableArrowKey; } set { (OriginalComObject as SAPbouiCOM.CommonSetting).EnableArrowKey = value; } }

        /// <summary>
        /// The value passes through to the COM property without any range check.
        /// </summary>
        public int FixedColumnsCount { get { return (OriginalComObject as SAPbouiCOM.CommonSetting).FixedColumnsCount; } set { (OriginalComObject as SAPbouiCOM.CommonSetting).FixedColumnsCount = value; } }


        /// <summary>
        /// Both arguments go only to the base constructor, and the OriginalComObject that every
        /// member reads comes from there.
        /// </summary>
        public DisposableCommonSettings(SAPbouiCOM.CommonSetting commonSettings, IDisposableBase parent) : base(commonSettings, parent) { }

        /// <summary>
        /// Each getter returns the COM result as it is, so the numbering of rows and columns is
        /// whatever the COM API uses.
        /// </summary>
        [Log]
        public int GetCellBackColor(int RowNum, int colNum)
        {
            

            return (OriginalComObject as SAPbouiCOM.CommonSetting).GetCellBackColor(RowNum, colNum);
        }
 
        [Log]
        public bool GetCellEditable(int RowNum, int colNum)
        {
            

            return (OriginalComObject as SAPbouiCOM.CommonSetting).GetCellEditable(RowNum, colNum);
        }
 
        [Log]
        public int GetCellFontColor(int RowNum, int colNum)
        {
            

            return (OriginalComObject as SAPbouiCOM.CommonSetting).GetCellFontColor(RowNum, colNum);
        }
 
        [Log]
        public int GetCellFontSize(int RowNum, int colNum)
        {
            

            return (OriginalComObject as SAPbouiCOM.CommonSetting).GetCellFontSize(RowNum, colNum);
        }
 
        [Log]
        public SAPbouiCOM.BoFontStyle GetCellFontStyle(int RowNum, int colNum)
        {
            

            return (OriginalComObject as SAPbouiCOM.CommonSetting).GetCellFontStyle(RowNum, colNum);
        }
 
        /// <summary>
        /// bMerge defaults to true, so a caller can merge by giving only the row and start column.
        /// A false value is forwarded as given.
        /// </summary>
        [Log]
        public void MergeCell(int RowNum, int startCol, bool bMerge = true)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).MergeCell(RowNum, startCol, bMerge);
        }
 
        /// <summary>
        /// bDraw defaults to true, and the type of line comes from the COM BoSeparateLineType enum
        /// unchanged.
        /// </summary>
        [Log]
        public void SeparateLine(int RowNum, int color, SAPbouiCOM.BoSeparateLineType separateLineType, bool bDraw = true)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SeparateLine(RowNum, color, separateLineType, bDraw);
        }
 
        /// <summary>
        /// rgbColor is an int that goes to the COM setter without conversion.
        /// </summary>
        [Log]
        public void SetCellBackColor(int RowNum, int colNum, int rgbColor)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetCellBackColor(RowNum, colNum, rgbColor);
        }
 
        [Log]
        public void SetCellEditable(int RowNum, int colNum, bool bEditableFlag)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetCellEditable(RowNum, colNum, bEditableFlag);
        }
 
        [Log]
        public void SetCellFontColor(int RowNum, int colNum, int rgbColor)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetCellFontColor(RowNum, colNum, rgbColor);
        }
 
        [Log]
        public void SetCellFontSize(int RowNum, int colNum, int FontSize)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetCellFontSize(RowNum, colNum, FontSize);
        }
 
        [Log]
        public void SetCellFontStyle(int RowNum, int colNum, SAPbouiCOM.BoFontStyle fontStyle)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetCellFontStyle(RowNum, colNum, fontStyle);
        }
 
        /// <summary>
        /// Each row-level setter takes only a row number and leaves the whole row to the COM call.
        /// </summary>
        [Log]
        public void SetRowBackColor(int RowNum, int rgbColor)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetRowBackColor(RowNum, rgbColor);
        }
 
        [Log]
        public void SetRowEditable(int RowNum, bool bEditableFlag)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetRowEditable(RowNum, bEditableFlag);
        }
 
        [Log]
        public void SetRowFontColor(int RowNum, int rgbColor)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetRowFontColor(RowNum, rgbColor);
        }
 
        [Log]
        public void SetRowFontSize(int RowNum, int FontSize)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetRowFontSize(RowNum, FontSize);
        }
 
        /// <summary>
        /// fontStyle is the COM BoFontStyle value, forwarded as is.
        /// </summary>
        [Log]
        public void SetRowFontStyle(int RowNum, SAPbouiCOM.BoFontStyle fontStyle)
        {
            (OriginalComObject as SAPbouiCOM.CommonSetting).SetRowFontStyle(RowNum, fontStyle);
        }
 

    }
}
