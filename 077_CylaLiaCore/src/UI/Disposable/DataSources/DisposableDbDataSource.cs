/*
 * Wraps an SAP Business One UI DBDataSource COM object and forwards each operation except Fields
 * to it by casting the base class's OriginalComObject back to SAPbouiCOM.DBDataSource. The
 * constructor wraps the COM object's fields collection in a DisposableDbDataSourceFields with this
 * object as its parent, then passes it to AddChildObject.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core.UI.Disposable.DataSources
{

    public class DisposableDbDataSource : Base.DisposableBase
    {
        /// <summary>
        /// Assigned once in the constructor, so Fields always returns that same wrapper.
        /// </summary>
        DisposableDbDataSourceFields _fields = null;

        public DisposableDbDataSourceFields Fields
        {
            get { return _fields; }
        }

        public int Offset
        {
            get { return (OriginalComObject as SAPbouiCOM.DBDataSource).Offset; }
            set { (OriginalComObject as SAPbouiCOM.DBDataSource).Offset = value; }
        }

        public int Size
        {
            get { return (OriginalComObject as SAPbouiCOM.DBDataSource).Size; }
        }

        public string TableName
        {
            get { return (OriginalComObject as SAPbouiCOM.DBDataSource).TableName; }
        }


        /// <summary>
        /// The base constructor runs first, so the cast at the next lines goes through
        /// OriginalComObject rather than the parameter.
        /// </summary>
        public DisposableDbDataSource(SAPbouiCOM.DBDataSource originalComObject, DisposableDbDataSources parentDbDataSources) : base(originalComObject, parentDbDataSources)
        {
            var x = (OriginalComObject as SAPbouiCOM.DBDataSource).Fields;
            _fields = new DisposableDbDataSourceFields(x, this);

            // The key is a fixed literal, so each instance registers its fields wrapper under the
            // same key.
            AddChildObject("3B4572D8-BFB9-48E4-A81C-DC4C7E6007B9", _fields);
        }

        public void Clear()
        {
            (OriginalComObject as SAPbouiCOM.DBDataSource).Clear();
        }

        public string GetValue(string Index, int RecordNumber)
        {
            return (OriginalComObject as SAPbouiCOM.DBDataSource).GetValue(Index, RecordNumber);
        }

        public void InsertRecord(int Position)
        {
            (OriginalComObject as SAPbouiCOM.DBDataSource).InsertRecord(Position);

        }

        /// <summary>
        /// With no conditions the query gets null; otherwise the wrapper's underlying Conditions
        /// COM object is passed.
        /// </summary>
        public void Query(Form.DisposableConditions Conds = null)
        {
            if (Conds == null)
                (OriginalComObject as SAPbouiCOM.DBDataSource).Query(null);
            else
                (OriginalComObject as SAPbouiCOM.DBDataSource).Query(Conds.OriginalComObject as SAPbouiCOM.Conditions);
        }

        public void RemoveRecord(int RecordNumber)
        {
            (OriginalComObject as SAPbouiCOM.DBDataSource).RemoveRecord(RecordNumber);
        }

        public void SetValue(string Index, int RecordNumber, string newVal)
        {
            (OriginalComObject as SAPbouiCOM.DBDataSource).SetValue(Index, RecordNumber, newVal);
        }
    }
}
