/*
 * Cascades Clone through the child beans and reloads the bean's header row from its database table
 * into FieldDictionary. RefreshHeaderData runs a parameterized select keyed on DocEntry for
 * document beans or Code otherwise, using the bean's Token. It copies each returned column into
 * the dictionary, converting the value by the target property's type. The recordset is disposed in
 * a finally block, so it is released on every exit path.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.DI.Database;
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Diagnostics;
using System.Data.SqlClient;

namespace CylaLia.Core2.Beans
{
    using FieldRepresentation = FieldRepresentation;
    using FieldInformation = FieldInformation;
    using CTQueryManager = QueryManager;
    using CTCommandBehavior = CommandBehavior;
    using Microsoft.CSharp.RuntimeBinder;
    using CylaLia.Core2.DI.Attributes;
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        /// <summary>
        /// The base version does nothing to this bean itself; it only forwards Clone to each entry
        /// in Childs.
        /// </summary>
        public virtual void Clone()
        {
            foreach (var item in Childs)
            {
                item.Value.Clone();
            }
        }
       
        public bool RefreshHeaderData()
        {
            CTQueryManager QM = new CTQueryManager();
            string keyName = this.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
            QM.CommandText = $"select * from \"@{TableName}\" where \"{keyName}\"= @Key";
            if (this.DocumentType == UDOTypes.Document)
            {
                int docKey = 0;
                // A non-numeric key leaves docKey at 0, so the query then looks up DocEntry 0.
                int.TryParse(GetKey(), out docKey);
                QM.AddParameter("Key", docKey);
            }
            else QM.AddParameter("Key", this.GetKey());
            var rs = QM.Execute(Token);
            try
            {
                // No matching row returns false; the finally block still disposes the recordset.
                if (rs.RecordCount == 0) return false;
                for (int i = 0; i < rs.Fields.Count; i++)
                {
                    var field = rs.Fields.Item(i);
                    var name = field.Name;
                    // Columns without a dictionary entry are ignored.
                    if (!FieldDictionary.ContainsKey(name)) continue;
                    var fieldRepresentation = FieldDictionary[name];
                    if (fieldRepresentation.TypeOfProperty == typeof(TimeSpan))
                    {
                        // An empty value counts as 0 seconds; for example, "90" becomes TimeSpan
                        // 00:01:30.
                        int time = (int)Convert.ChangeType(string.IsNullOrEmpty(field.Value) ? "0" : field.Value, typeof(int), CultureInfo.InvariantCulture);
                        FieldDictionary.SetValueWithoutHandling(name, TimeSpan.FromSeconds(time));
                    }
                    else if (fieldRepresentation.TypeOfProperty.IsEnum || fieldRepresentation.IsTime)
                    {
                        if (fieldRepresentation.IsTime)
                        {
                            FieldDictionary.SetValueWithoutHandling(name, ConvertToDateTime(field.Value));
                        }
                        else
                        {
                            // The stored value is mapped through the field's EnumType before being
                            // turned into the enum type.
                            FieldDictionary.SetValueWithoutHandling(name,
                                Convert.ChangeType(Enum.ToObject(fieldRepresentation.TypeOfProperty, fieldRepresentation.FieldInformation.EnumType.getValue(field.Value)),
                                    fieldRepresentation.TypeOfProperty));
                        }
                    }
                    else FieldDictionary.SetValueWithoutHandling(name, field.Value);
                }
            }
            finally
            {
                if (rs != null) ((IDisposable) rs).Dispose();
            }

            return true;
        }
    }
}
