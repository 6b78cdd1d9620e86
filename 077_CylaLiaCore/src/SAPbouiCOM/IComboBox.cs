/*
 * Declares the COM interface for a combo box item, so managed code can read its allowed values,
 * current selection, bound data and displayed value, and can change the selection, focus, tab
 * order and expand type. Each member is carried out by the COM object behind the interface. The
 * attributes only say how each call is marshalled and which dispatch ID it carries.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    /// <summary>
    /// The Guid must match the COM interface identifier exactly. TypeIdentifier lets the runtime
    /// treat this declaration as equivalent to any other with the same GUID. Declaration order sets
    /// the vtable slots, so members must not be reordered or inserted in between.
    /// </summary>
    [ComImport]
    [Guid("BB08FCAE-635E-4CE9-B95F-909C77B1924D")]
    [TypeIdentifier]
    public interface IComboBox
    {
        [DispId(1)]
        ValidValues ValidValues
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        ValidValue Selected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Index is marshalled as a VARIANT, so callers may pass a number or a string. When
        /// SearchKey is left out, psk_ByValue is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Select([In][MarshalAs(UnmanagedType.Struct)] object Index, [Optional][DefaultParameterValue(BoSearchKey.psk_ByValue)][In] BoSearchKey SearchKey);

        [DispId(50)]
        DataBind DataBind
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes the same VARIANT index and the same default search key as Select.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void SelectExclusive([In][MarshalAs(UnmanagedType.Struct)] object Index, [Optional][DefaultParameterValue(BoSearchKey.psk_ByValue)][In] BoSearchKey SearchKey);

        [DispId(52)]
        bool Active
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }

        [DispId(53)]
        int TabOrder
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }

        /// <summary>
        /// Value has no setter here, so through this interface the selection changes only by Select
        /// or SelectExclusive.
        /// </summary>
        [DispId(54)]
        string Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(55)]
        BoExpandType ExpandType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }
    }
}
