/*
 * Declares the COM interface that formats rows and cells: back color, font style, font color, font
 * size, editability, merged cells and separator lines. It also covers arrow-key navigation, a
 * fixed-column count and a bulk update from XML. Row setters take only RowNum and apply to the
 * whole row, while cell getters and setters take RowNum and colNum together. Colors travel as
 * plain ints, and every call goes straight to the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    /// <summary>
    /// Slot order follows declaration order, so the Get and Set pairs below must stay in this
    /// sequence to match the COM type.
    /// </summary>
    [ComImport]
    [Guid("17017944-3626-4FDF-B627-24C65C7664CA")]
    [TypeIdentifier]
    public interface ICommonSetting
    {
        /// <summary>
        /// The row setters have no matching row getters. The state they set can only be read back
        /// per cell, through the GetCell methods that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SetRowBackColor([In] int RowNum, [In] int rgbColor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetRowEditable([In] int RowNum, [In] bool bEditableFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SetRowFontStyle([In] int RowNum, [In] BoFontStyle fontStyle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetRowFontColor([In] int RowNum, [In] int rgbColor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SetRowFontSize([In] int RowNum, [In] int FontSize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        int GetCellBackColor([In] int RowNum, [In] int colNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void SetCellBackColor([In] int RowNum, [In] int colNum, [In] int rgbColor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        bool GetCellEditable([In] int RowNum, [In] int colNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void SetCellEditable([In] int RowNum, [In] int colNum, [In] bool bEditableFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        BoFontStyle GetCellFontStyle([In] int RowNum, [In] int colNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetCellFontStyle([In] int RowNum, [In] int colNum, [In] BoFontStyle fontStyle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        int GetCellFontColor([In] int RowNum, [In] int colNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void SetCellFontColor([In] int RowNum, [In] int colNum, [In] int rgbColor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        int GetCellFontSize([In] int RowNum, [In] int colNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void SetCellFontSize([In] int RowNum, [In] int colNum, [In] int FontSize);

        /// <summary>
        /// bMerge defaults to true, so leaving it out sends true for the merge flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void MergeCell([In] int RowNum, [In] int startCol, [Optional][DefaultParameterValue(true)][In] bool bMerge);

        /// <summary>
        /// bDraw likewise defaults to true. color is a plain int, like the rgbColor arguments
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void SeparateLine([In] int RowNum, [In] int color, [In] BoSeparateLineType separateLineType, [Optional][DefaultParameterValue(true)][In] bool bDraw);

        [DispId(18)]
        bool EnableArrowKey
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        /// <summary>
        /// The interface itself enforces no bound on FixedColumnsCount; the int goes to the COM
        /// object as given.
        /// </summary>
        [DispId(19)]
        int FixedColumnsCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }

        /// <summary>
        /// The XML travels as one BSTR, and its expected format is set by the COM side, not by this
        /// declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void UpdateFromXML([In][MarshalAs(UnmanagedType.BStr)] string xml);
    }
}
