/*
 * Declares the COM interface for a grid column shown as a combo box. It redeclares the general
 * column members under dispatch IDs 1 and 3 to 15, then adds combo members from ID 100 up: allowed
 * values, display type, per-row selection, column settings and expand type. Nothing is stored on
 * the managed side; every read and write goes straight to the COM object. Per-row selection is
 * read with GetSelectedValue and written with SetSelectedValue, and both are keyed by the same row
 * index.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    /// <summary>
    /// A ComImport interface gets no vtable slots from its base IGridColumn, so each member below
    /// is declared again here. That keeps slot order and dispatch IDs lined up with the COM type,
    /// so do not drop or reorder them.
    /// </summary>
    [ComImport]
    [Guid("85ACCB19-F239-478D-9386-41B3132B55F2")]
    [TypeIdentifier]
    public interface IComboBoxColumn : IGridColumn
    {
        [DispId(1)]
        ColumnTitle TitleObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(3)]
        string UniqueID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(4)]
        BoGridColumnType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        bool Editable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }

        [DispId(6)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }

        [DispId(7)]
        int Width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        [DispId(8)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(9)]
        bool RightJustified
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }

        [DispId(10)]
        bool AffectsFormMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// ForeColor, BackColor, TextStyle and FontSize pass through as plain ints, and the
        /// interface applies no range or unit checks of its own.
        /// </summary>
        [DispId(11)]
        int ForeColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }

        [DispId(12)]
        int BackColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        [DispId(13)]
        int TextStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        int FontSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// doubleClick defaults to false and ModifiersMask to 0, so a call with only rowIndex sends
        /// a single click with no mask bits set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void Click([In] int rowIndex, [Optional][DefaultParameterValue(false)][In] bool doubleClick, [Optional][DefaultParameterValue(0)][In] int ModifiersMask);

        /// <summary>
        /// ValidValues uses dispatch ID 100 here but 1 on IComboBox, so late-bound callers must not
        /// assume the same IDs across the two interfaces.
        /// </summary>
        [DispId(100)]
        ValidValues ValidValues
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(101)]
        BoComboDisplayType DisplayType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns the ValidValue chosen in the given row. SetSelectedValue is its counterpart and
        /// takes the same row index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ValidValue GetSelectedValue([In] int rowIndex);

        /// <summary>
        /// newVal is marshalled as a COM interface pointer, so it must be a ValidValue object
        /// rather than a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        void SetSelectedValue([In] int rowIndex, [In][MarshalAs(UnmanagedType.Interface)] ValidValue newVal);

        [DispId(120)]
        ColumnSetting ColumnSetting
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(121)]
        BoExpandType ExpandType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In]
            set;
        }
    }
}
