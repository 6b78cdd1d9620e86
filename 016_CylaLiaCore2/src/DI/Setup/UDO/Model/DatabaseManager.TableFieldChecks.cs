/*
 * Works out whether a user-defined table's field definitions differ from a database table
 * description, and writes one line per needed change into a caller-supplied StringBuilder.
 * CheckTableUpdateNeedNew walks each UDO field, matches it to a database field by alias, and uses
 * CheckIfFieldTypeIsSame to decide whether the size, valid-value and mandatory checks apply. The
 * default-value methods loop over the same fields and hand each one to a per-field comparer. Every
 * method keeps scanning after a difference, so the log lists all differences, not just the first.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.UDO.Model.Representation;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    #region Aspects mapping

    [Log]

    #endregion
    public partial class DatabaseManager
    {
        #region Update Meta Data

        #region CheckTableUpdateNeeded

        private bool CheckTableUpdateNeedNew(TableRepresentation databaseTable, IUDOTable table, ref StringBuilder logMessage)
        {
            List<string> fieldinsert = new List<string>();

            foreach (var item in table.UDOFields)
            {
                string fieldname = item.GetName();

                // A null databaseTable makes every field count as missing. Otherwise the first
                // database field whose AliasID equals the UDO field name is used.
                var field = databaseTable == null ? null : databaseTable.Fields.FirstOrDefault(p => p.AliasID == fieldname);

                if (field == null)
                {
                    fieldinsert.Add(fieldname);
                    logMessage.AppendLine(string.Format("- \"{0}\" field needs to be added to the \"{1}\" table.", fieldname, table.Name));
                    continue;
                }

                // When the stored type differs from the wanted type, the size, valid-value and
                // mandatory checks are skipped and nothing is logged for that field.
                if (CheckIfFieldTypeIsSame(item, field))
                {
                    if (item.GetType() == BoFieldTypes.db_Alpha)
                    {
                        // Only a stored size smaller than the wanted size is flagged; a larger
                        // stored size is accepted.
                        if (field.EditSize < item.GetEditSize())
                        {
                            fieldinsert.Add(fieldname);
                            logMessage.AppendLine(string.Format("- The size of \"{0}\" field needs to be updated in \"{1}\" table.", fieldname, table.Name));
                        }
                        var changed = false;
                        var toRemove = new List<string>();
                        // A key counts as present when it equals some database FldValue; any key
                        // not found there marks the field as changed.
                        foreach (var validValue in item.ValidValuesMD)
                        {
                            if (field.ValidValues.Any(vKey => validValue.Key.Equals(vKey.FldValue))) 
                            {
                                toRemove.Add(validValue.Key);
                            }
                            else
                            {
                                changed = true;
                            }
                        }
                        
                        // When at least one key is new, the keys already in the database are
                        // removed from item.ValidValuesMD, leaving only the new keys on the UDO
                        // field. When no key is new, the dictionary is left as it was.
                        if (changed)
                        {
                            foreach (var tRemove in toRemove)
                            {
                                item.ValidValuesMD.Remove(tRemove);
                            }
                        }

                        if (changed)
                        {
                            fieldinsert.Add(fieldname);
                            logMessage.AppendLine(string.Format("- Valid Values change for \"{0}\" field needs to be updated in \"{1}\" table.", fieldname, table.Name));
                        }
                    }
                    else if (item.GetType() == BoFieldTypes.db_Numeric)
                    {
                        int sizeid = field.SizeID;
                        // The wanted edit size is bucketed: 4 gives 6 and 10 gives 11. A stored
                        // SizeID of 6 against a wanted 11 is flagged.
                        int tsize = (item.GetEditSize() <= 6) ? 6 : 11;
                        if (sizeid < tsize)
                        {
                            fieldinsert.Add(fieldname);
                            logMessage.AppendLine(string.Format("- The size of \"{0}\" field needs to be updated in \"{1}\" table.", fieldname, table.Name));
                        }
                    }

                    // NotNull is mapped onto the yes/no enum so it can be compared directly with
                    // the field's Mandatory setting.
                    BoYesNoEnum tablemandatory = (field.NotNull) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;

                    if (tablemandatory != item.Mandatory)
                    {
                        fieldinsert.Add(fieldname);
                        logMessage.AppendLine(string.Format("- Mandatory settings of \"{0}\" field needs to be updated in \"{1}\" table.", fieldname, table.Name));
                    }
                }

            }

            // A field name can be added more than once; only a non-empty list matters for the
            // result.
            if (fieldinsert.Count > 0) return true;

            return false;
        }

        private bool CheckIfFieldTypeIsSame(IUDOField item, FieldRepresentation field)
        {
            bool status = false;

            // The letter codes A, M, D, N and B pair with alpha, memo, date, numeric and float.
            // Any other code or pairing returns false.
            if (((field.TypeID == "A") && item.GetType() == BoFieldTypes.db_Alpha) ||
                ((field.TypeID == "M") && item.GetType() == BoFieldTypes.db_Memo) ||
                ((field.TypeID == "D") && item.GetType() == BoFieldTypes.db_Date) ||
                ((field.TypeID == "N") && item.GetType() == BoFieldTypes.db_Numeric) ||
                ((field.TypeID == "B") && item.GetType() == BoFieldTypes.db_Float)
                ) status = true;

            return status;
        }

        #endregion CheckTableUpdateNeeded

        #region TableFieldsDefaultValueChanged

        /// <summary>
        /// Checks each field by table and field name alone, without a table description, and
        /// reports true if any default value differs.
        /// </summary>
        private bool TableFieldsDefaultValueChanged(IUDOTable udoTable, ref StringBuilder logMessage)
        {
            bool isChanged = false;

            foreach (var field in udoTable.UDOFields)
            {
                if (this.TableFieldDefaultValueChanged(udoTable.Name, field.GetName(), field.DefaultValue))
                {
                    isChanged = true;
                    logMessage.AppendLine(string.Format("- The default value of \"{0}\" field needs to be updated in \"{1}\" table.", field.GetName(), udoTable.Name));
                }
            }
            return isChanged;
        }

        /// <summary>
        /// Same loop as TableFieldsDefaultValueChanged, but dbTable is passed to each per-field
        /// comparison.
        /// </summary>
        private bool TableFieldsDefaultValueChangedNew(TableRepresentation dbTable, IUDOTable udoTable, ref StringBuilder logMessage)
        {
            bool isChanged = false;

            foreach (var udoField in udoTable.UDOFields)
            {
                if (this.TableFieldDefaultValueChangedNew(dbTable, udoTable.Name, udoField.GetName(), udoField.DefaultValue))
                {
                    isChanged = true;
                    logMessage.AppendLine(string.Format("- The default value of \"{0}\" field needs to be updated in \"{1}\" table.", udoField.GetName(), udoTable.Name));
                }
            }
            return isChanged;
        }

        #endregion TableFieldsDefaultValueChanged

        #endregion Update Meta Data
    }
}
