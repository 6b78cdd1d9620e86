/*
 * Moves field values between beans and a named database data source, tracking a row index and a
 * new-row flag. It reads current and original field data, writes field data back, adds and deletes
 * rows at a position, and exposes the data source, mode and extended object; it is also cloneable.
 */
using System;
using CylaLia.Core2.Beans.DataLayer.UDOXmlStructure;

namespace CylaLia.Core2.Beans.Structures
{
    public interface IExchangeDataManager : ICloneable
    {
        string DBDataSourceName { get; }
        object DBDataSource { get; set; }
        int RowIndex { get; set; }
        bool NewRow { get; set; }

        object GetDataFromDbDataSource(FieldRepresentation field); 
        string GetOriginalDataFromDataSource(FieldRepresentation field);
        void SetDataToDbDataSource(FieldRepresentation field);
        void DeleteRow(int pos);
        void AddRow(int pos);
        object GetDataSource();
        string GetMode();
        object GetExtendedObject();
    }
}
