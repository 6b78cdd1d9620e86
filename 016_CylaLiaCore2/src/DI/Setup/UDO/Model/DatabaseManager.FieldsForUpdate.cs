/*
 * Compares a UDO table definition with the field and key metadata stored in the database to decide
 * what must be created or altered. GetKeyIndex looks up a key's id by table and key name,
 * returning -1 when no row exists. GetFieldsForUpdate queries each declared field by table and
 * alias. Fields with no stored row are returned as new. Existing fields whose size, valid values
 * or not-null flag differ are appended to the caller's list with FieldID filled in. Both methods
 * rely on the surrounding class's Token for every query.
 */
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns the stored KeyId converted to int, so a row whose KeyId is "3" gives 3. The
        /// record set is cleaned on both the empty path and the found path.
        /// </summary>
        private int GetKeyIndex(IUDOTableKey key)
        {
            int result = 0;
            try
            {
                QueryManager query = new QueryManager();
                query.SimpleTableName = "OUKD";
                query.SetSimpleResultFields(new string[] { "KeyId" });
                query.SetSimpleWhereFields(new string[] { "TableName", "KeyName" });
                // The table name is passed with "@" prepended, the same way the field queries
                // below look tables up, while the key name is passed unchanged.
                var rs = query.ExecuteSimpleParameters(Token, new object[] { "@" + key.TableName, key.Keyname });

                if (rs.RecordCount == 0 )
                {
                    rs.CleanMemory();
                    return -1;
                }

                var r = rs.Fields.Item("KeyId").Value.ToString();
                rs.CleanMemory();

                result = Convert.ToInt32(r);
                
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }
       
        /// <summary>
        /// Returns the fields that have no stored row and therefore need creating. Existing fields
        /// that need a change are appended to listToExtendLength instead. A field that fails
        /// several checks is appended once per check, so that list can hold the same field more
        /// than once.
        /// </summary>
        private List<IUDOField> GetFieldsForUpdate(IUDOTable table, ref List<IUDOField> listToExtendLength)
        {
            var resultList = new List<IUDOField>();
            try
            {
                // Both query managers are built once and reused for every field, with only their
                // parameters changing on each call.
                QueryManager queryManagerField = new QueryManager();
                queryManagerField.SimpleTableName = "CUFD";
                queryManagerField.SetSimpleResultFields(new string[] { "TypeID", "EditSize", "FieldID", "SizeID", "NotNull" });
                queryManagerField.SetSimpleWhereFields(new string[] { "TableID", "AliasID" });

                QueryManager queryManagerValidValues = new QueryManager();
                queryManagerValidValues.SimpleTableName = "UFD1";
                queryManagerValidValues.SetSimpleResultFields(new string[] { "FieldID", "FldValue" });
                queryManagerValidValues.SetSimpleWhereFields(new string[] { "TableID", "FieldID" });

                foreach (IUDOField field in table.UDOFields)
                {
                    // Non-key fields get the full set of checks. Primary key fields, handled in
                    // the else branch, skip the valid value check and the alpha size check.
                    if (!field.IsPrimaryKey())
                    {
                        string aliasId = field.GetName();

                        var fieldCT = queryManagerField.ExecuteSimpleParameters(Token, new object[] { "@" + table.Name, aliasId });
                        if (fieldCT.RecordCount == 0)
                        {
                            resultList.Add(field);
                            continue;
                        }

                        //RecordCount == 0 -->Field don't exist
                        if (field.GetType() == CylaLia.BaseLayer.DI.BoFieldTypes.db_Memo)
                        {
                            //ft_Text
                            //sprawdzamy edit size
                            int sizeText = fieldCT.Fields.Item("EditSize").Value;

                            // A memo field is flagged only when the stored edit size is smaller
                            // than the declared one. A larger stored size is left as it is.
                            if (sizeText < field.GetEditSize())
                            {
                                listToExtendLength.Add(field);
                                field.FieldID = fieldCT.Fields.Item("FieldID").Value;
                            }

                            int fieldID = fieldCT.Fields.Item("FieldID").Value;
                            var validvalueCT = queryManagerValidValues.ExecuteSimpleParameters(Token,
                                new object[] { "@" + table.Name, (object)fieldID });

                            var validValues = new List<string>();

                            // Reads FldValue from the current row and then advances, so
                            // RecordCount values are collected in row order.
                            for (int i = 0; i < validvalueCT.RecordCount; i++)
                            {
                                validValues.Add(validvalueCT.Fields.Item("FldValue").Value);
                                validvalueCT.MoveNext();
                            }



                            var isDifferent = false;

                            var currentValues = new List<string>();
                            var validValdValue = field.ValidValuesMD;

                            foreach (var validValue in validValdValue)
                            {
                                // Only a declared key that is missing from the stored values sets
                                // isDifferent. Stored values absent from the declaration never
                                // flag the field, and neither does an empty ValidValuesMD.
                                if (!validValues.Any(vKey => validValue.Key.Equals(vKey)))
                                {
                                    isDifferent = true;
                                    continue;
                                }

                                currentValues.Add(validValue.Key);
                            }



                            if (isDifferent)
                            {
                                listToExtendLength.Add(field);
                                field.FieldID = fieldCT.Fields.Item("FieldID").Value;
                            }
                        }

                        if (field.GetType() == CylaLia.BaseLayer.DI.BoFieldTypes.db_Alpha)
                        {
                            int sizeShortText = fieldCT.Fields.Item("SizeID").Value;
                            // Declared sizes map to two thresholds: an edit size of 4 gives 6, and
                            // an edit size of 10 gives 11. A stored SizeID of 6 with an edit size
                            // of 10 is below 11, so the field is flagged.
                            var sizeint = field.GetEditSize() <= 6 ? 6 : 11;

                            if (sizeShortText < sizeint)
                            {
                                listToExtendLength.Add(field);
                                field.FieldID = fieldCT.Fields.Item("FieldID").Value;
                            }
                        }
                        // Mandatory is converted to the Y or N form held in the NotNull column so
                        // the two can be compared as strings. A mismatch in either direction flags
                        // the field.
                        var isNotNull = field.Mandatory == CylaLia.BaseLayer.DI.BoYesNoEnum.tYES ? "Y" : "N";
                        string NotNull = fieldCT.Fields.Item("NotNull").Value;
                        if (NotNull != isNotNull)
                        {
                            listToExtendLength.Add(field);
                            field.FieldID = fieldCT.Fields.Item("FieldID").Value;
                           
                        }
                    }
                    else//dla primary key
                    {
                        string aliasId = field.GetName();
                        var fieldCT = queryManagerField.ExecuteSimpleParameters(Token, new object[] { "@" + table.Name, aliasId });
                        if (fieldCT.RecordCount == 0)
                        {
                            resultList.Add(field);
                            continue;
                        }
                        //RecordCount == 0 -->Field don't exist
                        if (field.GetType() == CylaLia.BaseLayer.DI.BoFieldTypes.db_Memo)
                        {
                            //ft_Text
                            //sprawdzamy edit size
                            int sizeText = fieldCT.Fields.Item("EditSize").Value;
                            
                            if (sizeText < field.GetEditSize())
                            {
                                listToExtendLength.Add(field);
                                field.FieldID = fieldCT.Fields.Item("FieldID").Value;
                            }

                        }

                        var isNotNull = field.Mandatory == CylaLia.BaseLayer.DI.BoYesNoEnum.tYES ? "Y" : "N";
                        string NotNull = fieldCT.Fields.Item("NotNull").Value;
                        if (NotNull != isNotNull)
                        {
                            listToExtendLength.Add(field);
                            field.FieldID = fieldCT.Fields.Item("FieldID").Value;

                        }
                    }

                }

                // Releases the record set each query manager currently holds, if one exists, once
                // after the loop rather than after each field.
                queryManagerField.RecordSet?.CleanMemory();
                queryManagerValidValues.RecordSet?.CleanMemory();
            }
            catch (Exception)
            {
                throw;
            }

            return resultList;
        }
    }
}
