/*
 * Reloads a UDO's header row from its database table into this object, looking it up by DocEntry
 * for documents or Code otherwise. When NewMechanism is false, column values are copied by
 * reflection onto writable properties in udoinformation.usedProperties. When it is true, each
 * returned column that FieldDictionary knows is stored through SetValueWithoutHandling, converting
 * TimeSpan, time and enum fields first. Either path returns false when no row matches and true
 * otherwise, disposing the recordset in a finally block.
 */
using System;
using System.Linq;
using System.Reflection;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        [Log]
        public bool RefreshHeaderData()
        {
            bool result = false;

            if (!NewMechanism)
            {
                var query = new QueryManager();

                var keyField = DocumentType == UDOTypes.Document ? "DocEntry" : "Code";

                query.CommandText = $"select * from \"@{TableName}\" where \"{keyField}\"= @Key";
                // The key is bound as a parameter, while the table name is interpolated into the
                // SQL text.
                query.AddParameter("Key", GetKeyValue());

                var rs = query.Execute(Token);
                try
                {
                    // Returning here still runs the finally block, so the recordset is disposed.
                    if (rs.RecordCount == 0)
                    {
                        return false;
                    }

                    for (var i = 0; i < udoinformation.usedProperties.Count; i++)
                    {
                        var engFieldInfo = udoinformation.usedProperties[i];
                        var fieldName = engFieldInfo.Name;
                        if (engFieldInfo.CanWrite)
                        {
                            var fieldValue = rs.Fields.Item(fieldName);
                            // A property with no matching column is left unchanged.
                            if (fieldValue == null)
                            {
                                continue;
                            }

                            var name = fieldValue.Name;
                            var value = fieldValue.Value;
                            var type = engFieldInfo.PropertyType;

                            // Only properties without custom attributes are assigned, and the raw
                            // column value is passed with no type conversion.
                            if (engFieldInfo.GetCustomAttributes(false).Count() == 0)
                            {
                                engFieldInfo.SetValue(this, value, null);
                                continue;
                            }
                        }
                    }
                }
                finally
                {
                    rs?.Dispose();
                }

                result = true;
                return true;
            }

            // ================================
            // Refresh Header Data
            // ================================
            var query1 = new QueryManager();

            var keyField1 = DocumentType == UDOTypes.Document ? "DocEntry" : "Code";

            query1.CommandText = $"select * from \"@{TableName}\" where \"{keyField1}\"= @Key";
            query1.AddParameter("Key", GetKeyValue());

            var rs1 = query1.Execute(Token);
            try
            {
                if (rs1.RecordCount == 0)
                {
                    return false;
                }

                // This path walks the recordset's columns rather than the class's properties.
                for (var i = 0; i < rs1.Fields.Count; i++)
                {
                    var fieldValue = rs1.Fields.Item(i);
                    var fieldName = fieldValue.Name;

                    // Columns with no FieldDictionary entry are ignored.
                    if (!FieldDictionary.ContainsKey(fieldName))
                    {
                        continue;
                    }

                    var field = FieldDictionary[fieldName];

                    if (field.TypeOfProperty == typeof(TimeSpan))
                    {
                        // TimeSpan fields are stored as whole seconds, and a null or empty value
                        // becomes 0. For example, "90" converts to 90 and then to 1 minute 30
                        // seconds. InvariantCulture keeps the parse independent of the current
                        // locale.
                        var sValue = (int)Convert.ChangeType(
                            fieldValue.Value == null || string.IsNullOrEmpty(fieldValue.Value.ToString()) ? "0" : fieldValue.Value,
                            typeof(int),
                            System.Globalization.CultureInfo.InvariantCulture);

                        FieldDictionary.SetValueWithoutHandling(fieldName, TimeSpan.FromSeconds(sValue));

                        continue;
                    }

                    if (field.TypeOfProperty.IsEnum || field.IsTime)
                    {
                        // IsTime is checked first, so a time field goes to ConvertToDateTime even
                        // when its property type is an enum.
                        if (field.IsTime)
                        {
                            FieldDictionary.SetValueWithoutHandling(fieldName, ConvertToDateTime(fieldValue.Value));
                        }
                        else
                        {
                            // EnumType.getValue maps the stored column value to a numeric value,
                            // and Enum.ToObject turns that into a member of the property's enum
                            // type.
                            FieldDictionary.SetValueWithoutHandling(
                                fieldName,
                                Convert.ChangeType(
                                    Enum.ToObject(field.TypeOfProperty, field.FieldInformation.EnumType.getValue(fieldValue.Value)),
                                    field.TypeOfProperty));
                        }

                        continue;
                    }

                    // All other field types are stored exactly as the recordset returns them.
                    FieldDictionary.SetValueWithoutHandling(fieldName, fieldValue.Value);
                }
            }
            finally
            {
                rs1?.Dispose();
            }

            result = true;
            return result;
        }
    }
}
