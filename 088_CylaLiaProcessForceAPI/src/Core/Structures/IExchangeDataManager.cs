/*
 * Internal, cloneable contract for moving field values between a FieldRepresentation and a data
 * source. It reads a current or an original value, writes a value back, and adds or deletes rows
 * by position, with the current row held in RowIndex and a new-row flag.
 */
using System;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    interface IExchangeDataManager : ICloneable
    {
        //pobieramy wartosci
        object GetDataFromDbDataSource(FieldRepresentation field);
        string DBDataSourceName { get; }
        string GetOriginalDataFromDataSource(FieldRepresentation field);

        void SetDataToDbDataSource(FieldRepresentation field);
        //settery i gettery
        object DBDataSource { get; set; }
        int RowIndex { get; set; }
        //flaga czy to nowa linia
        bool NewRow { get; set; }
        void DeleteRow(int pos);
        void AddRow(int pos);
        object GetDataSource();
        string GetMode();
        object GetExtendedObject();
        void GetAllData();
    }
}
