/*
 * Wraps an SAP Business One UI DataTable COM object so that it can be used through the
 * DisposableBase hierarchy. The constructor reads the table's Columns and Rows collections once,
 * wraps each in its own disposable type, and registers both as children of this wrapper. Every
 * other member casts OriginalComObject back to SAPbouiCOM.DataTable and forwards the call
 * unchanged. Callers that work with columns or rows therefore go through the stored child wrappers
 * rather than the raw COM collections.
 */
using System;
using CylaLia.Core.UI.Disposable.Base;


namespace CylaLia.Core.UI.Disposable.DataSources
{
    /// <summary>
    /// The PostSharp Log aspect is multicast onto every public method of this class, so each
    /// forwarded call is traced.
    /// </summary>
    [PostSharp.Patterns.Diagnostics.Log(AttributeTargetElements = PostSharp.Extensibility.MulticastTargets.Method, AttributeTargetMemberAttributes = PostSharp.Extensibility.MulticastAttributes.Public)]
    public class DisposableDataTable : DisposableBase
    {
        #region Variables

        private DisposableDataTableColumns _columns = null;
        private DisposableDataTableRows _rows = null;
        #endregion

        #region Constructor
        public DisposableDataTable(SAPbouiCOM.DataTable originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
            #region Original Instance Initialization
            // Both collections are fetched right after the base constructor has stored the COM
            // object, because they are needed to build the child wrappers.
            SAPbouiCOM.DataColumns columnsOrgOb = (this.OriginalComObject as SAPbouiCOM.DataTable).Columns;
            SAPbouiCOM.DataRows rowsOrgOb = (this.OriginalComObject as SAPbouiCOM.DataTable).Rows;
            #endregion

            #region Disposable Object Constructor

            _columns = new DisposableDataTableColumns(columnsOrgOb, this);
            _rows = new DisposableDataTableRows(rowsOrgOb, this);

            // Each child is registered under its own fixed GUID key, so the columns and rows
            // wrappers are kept as separate entries on this parent.
            AddChildObject("FC62629D-21C1-40F2-9D02-F56987003931", _columns);
            AddChildObject("2B20130E-3806-48DB-B0A5-FA3BE1686084", _rows);
            #endregion
        }
        #endregion

        #region Disposable Properties
        /// <summary>
        /// Returns the single wrapper built in the constructor; repeated reads do not create new
        /// wrappers.
        /// </summary>
        public DisposableDataTableColumns Columns
        {
            get { return this._columns; }
        }

        public DisposableDataTableRows Rows
        {
            get { return this._rows; }
        }

        public bool IsEmpty
        {
            get { return (this.OriginalComObject as SAPbouiCOM.DataTable).IsEmpty; }
        }

        public string UniqueID
        {
            get { return (this.OriginalComObject as SAPbouiCOM.DataTable).UniqueID; }
        }
        #endregion
        #region Disposable Methods
        public void Clear()
        {
            (this.OriginalComObject as SAPbouiCOM.DataTable).Clear();
        }

        /// <summary>
        /// Unwraps the source to its underlying COM DataTable, because the COM CopyFrom takes a raw
        /// table and not a wrapper.
        /// </summary>
        public void CopyFrom(DisposableDataTable iSource)
        {
            (this.OriginalComObject as SAPbouiCOM.DataTable).CopyFrom(iSource.OriginalComObject as SAPbouiCOM.DataTable);
        }

        public void ExecuteQuery(string Query)
        {
            (this.OriginalComObject as SAPbouiCOM.DataTable).ExecuteQuery(Query);
        }

        public string GetAsXML()
        {
            return (this.OriginalComObject as SAPbouiCOM.DataTable).GetAsXML();
        }

        public string GetSchema()
        {
            return (this.OriginalComObject as SAPbouiCOM.DataTable).GetSchema();
        }

        /// <summary>
        /// Returns an untyped object, so the caller must cast it to the column's actual type.
        /// </summary>
        public object GetValue(string Column, int rowIndex)
        {
            return (this.OriginalComObject as SAPbouiCOM.DataTable).GetValue(Column, rowIndex);
        }

        public void LoadFromXML(string xml)
        {
            (this.OriginalComObject as SAPbouiCOM.DataTable).LoadFromXML( xml);
        }

        public void LoadSerializedXML(SAPbouiCOM.BoDataTableXmlSelect dataTableXmlSelect, string xml)
        {
            (this.OriginalComObject as SAPbouiCOM.DataTable).LoadSerializedXML( dataTableXmlSelect,  xml);
        }

        public string SerializeAsXML(SAPbouiCOM.BoDataTableXmlSelect dataTableXmlSelect)
        {
            return (this.OriginalComObject as SAPbouiCOM.DataTable).SerializeAsXML( dataTableXmlSelect);
        }

        public void SetValue(string Column, int rowIndex, object Value)
        {
            (this.OriginalComObject as SAPbouiCOM.DataTable).SetValue( Column,  rowIndex,  Value);
        }

        #endregion
    }
}
