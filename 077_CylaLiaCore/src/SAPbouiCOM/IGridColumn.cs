/*
 * Declares the COM-imported base interface for a grid column. It exposes a title object and a
 * read-only identifier, plus settable type, editability, visibility, width, description,
 * alignment, form-mode, color, text-style and font-size properties. A Click call acts on a given
 * row. Each member is routed to the COM server by its DispId, and IEditTextColumn restates this
 * same list with the same IDs, so a change here needs the matching change there.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace SAPbouiCOM
{
    [ComImport]
    [TypeIdentifier]
    [Guid("305E659A-A164-4FC9-B1BD-F772823E9A2D")]
    public interface IGridColumn
    {
        /// <summary>
        /// The dispatch IDs in use are 1 and then 3 through 15; ID 2 is not assigned to any member.
        /// </summary>
        [DispId(1)]
        ColumnTitle TitleObject { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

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

        /// <summary>
        /// ForeColor, BackColor, TextStyle and FontSize are plain integers passed straight through
        /// to the server.
        /// </summary>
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
    }
}
