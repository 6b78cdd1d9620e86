/*
 * Reads the user-defined field definitions of one table from the CUFD system table and turns each
 * row into a TableCustomField, then fills that field's valid values from the UFD1 rows that share
 * its table and field ID. Two private lookups map the one-letter type and edit-type codes stored
 * in CUFD to the DI field type and subtype enums. Each recordset is walked row by row with
 * MoveNext and released with CleanMemory after reading.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO.Model;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Tools
{
    [Log("detailed")]
    public class UDFTools
    {
        /// <summary>
        /// Any code not listed, including null, falls back to st_None; here "B" means link, while
        /// the same letter means float in getFieldType.
        /// </summary>
        private static BaseLayer.DI.BoFldSubTypes GetSubType(string str)
        {
            switch (str)
            {
                case "Q": return BaseLayer.DI.BoFldSubTypes.st_Quantity;
                case "%": return BaseLayer.DI.BoFldSubTypes.st_Percentage;
                case "P": return BaseLayer.DI.BoFldSubTypes.st_Price;
                case "T": return BaseLayer.DI.BoFldSubTypes.st_Time;
                case "B": return BaseLayer.DI.BoFldSubTypes.st_Link;
                case "R": return BaseLayer.DI.BoFldSubTypes.st_Rate;
                case "I": return BaseLayer.DI.BoFldSubTypes.st_Image;
                default: return BaseLayer.DI.BoFldSubTypes.st_None;
            }
        }

        /// <summary>
        /// Any code not listed, including null, becomes db_Alpha, so an unrecognised type is
        /// treated as text.
        /// </summary>
        private static BaseLayer.DI.BoFieldTypes getFieldType(string str)
        {
            switch (str)
            {
                case "A": return BaseLayer.DI.BoFieldTypes.db_Alpha;
                case "D": return BaseLayer.DI.BoFieldTypes.db_Date;
                case "B": return BaseLayer.DI.BoFieldTypes.db_Float;
                case "N": return BaseLayer.DI.BoFieldTypes.db_Numeric;
                case "M": return BaseLayer.DI.BoFieldTypes.db_Memo;
                default: return BaseLayer.DI.BoFieldTypes.db_Alpha;
            }
        }

        public static List<ICustomField> GetUDFFromSystemTable(string Token, string tableName)
        {
            try
            {
                var resultCustomFiealds = new List<ICustomField>();

                var q = new QueryManager();
                q.SimpleTableName = "CUFD";
                // FieldID is fetched so that each field's valid values can be looked up in UFD1.
                q.SetSimpleResultFields("TableID", "AliasID", "Descr", "TypeID", "EditType", "SizeID", "EditSize", "FieldID");
                q.SetSimpleWhereFields("TableID");
                var rs = q.ExecuteSimpleParameters(Token, tableName);
                // These field objects are taken once before the loop and read again on every row
                // as the recordset advances.
                var AliasID = rs.Fields.Item("AliasID");
                var FieldID = rs.Fields.Item("FieldID");
                var Descr = rs.Fields.Item("Descr");
                var TypeID = rs.Fields.Item("TypeID");
                var EditType = rs.Fields.Item("EditType");
                var EditSize = rs.Fields.Item("EditSize");
                while (!rs.EoF)
                {
                    ICustomField cf = new TableCustomField();
                    cf.SetDescription(Descr.Value.ToString());
                    cf.SetName(AliasID.Value.ToString());
                    cf.SetType(getFieldType(TypeID.Value));
                    cf.SetSubType(GetSubType(EditType.Value));
                    cf.SetEditSize(EditSize.Value);
                    var q2 = new QueryManager();
                    q2.SimpleTableName = "UFD1";
                    q2.SetSimpleResultFields("Descr", "FldValue");
                    q2.SetSimpleWhereFields("TableID", "FieldID");

                    // Parameters follow the order of the where fields, so tableName binds to
                    // TableID and the current row's FieldID binds to FieldID.
                    CTRecordset rs2 = q2.ExecuteSimpleParameters(Token, tableName, FieldID.Value);

                    if (rs2.RecordCount > 0)
                    {
                        for (int i = 0; i < rs2.RecordCount; i++)
                        {
                            // Column 1 is FldValue and column 0 is Descr, following the result
                            // field order, so a row with Descr "Yes" and FldValue "Y" adds the
                            // pair ("Y", "Yes").
                            string val = rs2.Fields.Item(1).Value;
                            string key = rs2.Fields.Item(0).Value;
                            cf.ValidValuesMD.Add(val, key);
                            rs2.MoveNext();
                        }
                    }
                    rs2.CleanMemory();
                    resultCustomFiealds.Add(cf);
                    rs.MoveNext();
                }
                rs.CleanMemory();
                return resultCustomFiealds;
            }
            catch (Exception ex)
            {
                // Rethrows with the same message and keeps the original exception as
                // InnerException.
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
