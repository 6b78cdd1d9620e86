/*
 * Exposes one column of a MockRecordset's cached query result as an ICTField. The column
 * definition is fixed in the constructor, but the row is read from the recordset on each access,
 * so moving the recordset changes what Value and IsNull return.
 */
#pragma warning disable 1591
namespace CylaLia.Core.DI.Database.Mock
{
    using System;
    
    using SAPbobsCOM;

    internal class MockSQLField : ICTField
    {
        private MockRecordset Recordset { get; set; }
        private QueryCachedData.CollDefinition definition { get; set; }

        public MockSQLField(MockRecordset rec,int position)
        {
            Recordset = rec;
            // The position indexes the Definition list, while FieldID returns the definition's own
            // Position, which Value and IsNull use as the column index into each row.
            definition = rec._QueryData.Definition[position];
        }

        public string Description
        {
            get { return definition.ColName; }
        }

        public int FieldID
        {
            get { return definition.Position; }
        }

        public string Name
        {
            get { return definition.ColName; }
        }

        public int Size
        {
            get { return 0; }
        }

        public BoFieldTypes Type
        {
            get { throw new NotImplementedException(); }
        }

        public object Value
        {
            get {
                // If the recordset is past its last row or the cell is null, a default is returned
                // instead of converting.
                if (Recordset.CurrentPos == Recordset.RecordCount || Recordset._QueryData.Values[Recordset.CurrentPos][FieldID] == null)
                    return GetDefaultValue();
                return Convert.ChangeType(Recordset._QueryData.Values[Recordset.CurrentPos][FieldID],definition.ColumnType);
            }
            set { throw new NotImplementedException(); }
        }

        private object GetDefaultValue()
        {
            // Value types give their zero value (an int column gives 0), string columns an empty
            // string, and any other type null.
            if (definition.ColumnType.IsValueType)
            {
                return Activator.CreateInstance(definition.ColumnType);
            }
            else if (definition.ColumnType == typeof(string))
                return string.Empty;
            else
                return null;
        }

        public int SetNullValue()
        {
            throw new NotImplementedException();
        }

        public BoYesNoEnum IsNull()
        {
            return Recordset._QueryData.Values[Recordset.CurrentPos][FieldID] == null ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
        }
    }
}
#pragma warning restore 1591
