/*
 * Declares the COM-imported grid column interface that extends IGridColumn. It adds per-row text
 * access, choose-from-list and linked-object strings, link and picker actions, and a column
 * settings object. It first restates every IGridColumn member under the same dispatch IDs, then
 * adds its own under IDs from 101 upward. Every member is marked InternalCall, so no managed code
 * runs or checks arguments before the call reaches the COM server.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [TypeIdentifier]
    [Guid("D0021469-018F-4718-BFB2-94523A6C5A56")]
    [ComImport]
    public interface IEditTextColumn : IGridColumn
    {
        /// <summary>
        /// From here through Click the members mirror IGridColumn one for one, in the same order
        /// and with the same DispIds. A COM-imported interface in .NET does not inherit its base
        /// interface's slots, so these must stay restated here and in step with IGridColumn.
        /// </summary>
        [DispId(1)]
        ColumnTitle TitleObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// As in IGridColumn, UniqueID has no setter, so a column's identifier can be read but not
        /// changed through this interface.
        /// </summary>
        [DispId(3)]
        string UniqueID { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(4)]
        BoGridColumnType Type { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        bool Editable { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [param: In]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(7)]
        int Width { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(8)]
        string Description { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(9)]
        bool RightJustified { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(10)]
        bool AffectsFormMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [param: In] [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(11)]
        int ForeColor { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(12)]
        int BackColor { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(13)]
        int TextStyle { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(14)]
        int FontSize { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void Click([In] int rowIndex, [In] bool doubleClick = false, [In] int ModifiersMask = 0);

        /// <summary>
        /// ChooseFromListUID, ChooseFromListAlias and LinkedObjectType are plain BSTR properties
        /// whose values are sent as given.
        /// </summary>
        [DispId(101)]
        string ChooseFromListUID { [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(102)]
        string ChooseFromListAlias { [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(103)]
        string LinkedObjectType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(103)] set; }

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText([In] int rowIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        void SetText([In] int rowIndex, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        void PressLink([In] int rowIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void ClickPicker([In] int rowIndex);

        /// <summary>
        /// PickerType has only a getter, so the picker type can be queried here but not set through
        /// this interface.
        /// </summary>
        [DispId(114)]
        BoPickerType PickerType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)] get; }

        /// <summary>
        /// The settings object comes back as a COM interface reference, which the runtime wraps for
        /// managed use.
        /// </summary>
        [DispId(120)]
        ColumnSetting ColumnSetting
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
