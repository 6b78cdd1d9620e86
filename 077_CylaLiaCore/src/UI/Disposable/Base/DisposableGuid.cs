/*
 * Holds a fixed set of GUID-formatted string constants, one per named category such as child
 * objects, items, valid values, data sources, menus, choose-from-lists, data table parts, matrix
 * parts and grid parts. The class declares nothing besides these constants. Because it is
 * internal, only code in this assembly can refer to them.
 */
namespace CylaLia.Core.UI.Disposable.Base
{
    internal class DisposableGuid
    {
        /// <summary>
        /// Each value is a compile-time const, so the compiler copies the literal into every place
        /// that uses it; code built against an older value keeps that older text until it is
        /// rebuilt.
        /// </summary>
        public const string Child = "6F1E786F-A3F1-40E2-82F6-BF7A65A3C2BE";
        public const string Items = "F93D16B4-C8DB-4318-A2A2-83D3D6834289";
        public const string Specific = "6D59B8FC-28C8-4D28-910C-B79B1C9ECC9D";
        public const string ValidValues = "DC3F9D65-A00C-4046-BD3F-415B01BB42B5";
        public const string DataBind = "21350166-5336-47A3-98E4-D5ED4D797A09";
        public const string DataSources = "552DCD04-833E-479A-A673-BD8916B9A433";
        public const string Menu = "F8FD3ACA-890B-43DA-B022-5F0EF1EFAB83";
        public const string BusinessObject = "D6C1F284-D10E-49C1-89C8-90D158D38DD9";
        public const string DataBrowser = "47CB9829-74A5-4CEC-9A46-6298C915AF11";
        public const string ChooseFromLists = "FE7CC1B2-E482-4D92-960C-92BD03F098E8";
        public const string FormSettings = "97F07253-E02F-45A7-BFE1-CD074F886961";
        public const string ChooseFromListConditions = "AD6F76E6-EA5E-416C-8575-3F6E55C33113";
        public const string DbDataSources = "3FFE4080-DFB0-4E7C-A082-0FB577C06432";
        public const string DataTables = "3C91B88C-B3A5-4E27-B178-C4221F31FD16";
        public const string UserDataSources = "A96F1E06-F843-4B49-BFF7-5A95536B9539";
        public const string DbDataSourceFields = "3B4572D8-BFB9-48E4-A81C-DC4C7E6007B9";
        /// <summary>
        /// The three DataTable constants cover cells, columns and rows of a data table, in that
        /// order.
        /// </summary>
        public const string DataTableColumnCells = "6E439523-9732-4DAB-8300-17A57B7A3AA5";
        public const string DataTableColumns = "FC62629D-21C1-40F2-9D02-F56987003931";
        public const string DataTableRows = "2B20130E-3806-48DB-B0A5-FA3BE1686084";
        /// <summary>
        /// The five Matrix constants cover column cells, column title, column settings, column
        /// extended object and the column collection.
        /// </summary>
        public const string MatrixColumnCells = "D4638299-AA85-4005-BDC8-D10B0496E515";
        public const string MatrixColumnTitle = "880459C3-6173-4DBD-9A1D-83DBDAE08D80";
        public const string MatrixColumnSettings = "26731E3D-0F7E-467B-9568-FF2AE016A085";
        public const string MatrixColumnExtendedObject = "A5B91B35-91C1-454E-BDB7-A36A14AE2BFF";
        public const string MatrixColumns = "706B2AC5-FF5A-428A-A0AF-6BB6BDC32974";
        public const string CommonSettings = "6721B49B-652E-4056-96CE-1DE53DA12CD6";
        public const string CellPosition = "F9080314-172D-407D-9C5E-793E66D676E0";
        /// <summary>
        /// The Grid constants cover selected rows, column title, rows, row headers, columns and,
        /// further down, the grid's data table; SubMenus sits between them.
        /// </summary>
        public const string GridSelectedRows = "25B0198B-B147-40BB-BE6E-D4855A421692";
        public const string GridColumnTitle = "0D0003A4-3418-4C84-A78A-5CE9B87C522A";
        public const string GridRows = "467B864F-8ED1-4D46-8D41-79308603B152";
        public const string GridRowHeaders = "26D2CA41-53DD-48F9-B5D9-07133D3849C9";
        public const string GridColumns = "BD04EA3A-F998-41EF-9713-5982A9A2A0DE";
        public const string SubMenus = "042AF279-1775-4BCF-BE37-389DF2F597E2";
        public const string GridDataTable = "936F7721-D645-46A2-A203-4E3499A442FC";
    }
}
