/*
 * Creates and updates user-defined tables through the connection selected by Token. Registration
 * creates the table, reconnects, adds fields and keys, then registers the object only when
 * CallRegisterUDO accepts the table type. The static representation is shared by every instance.
 */
using System.Collections.Generic;
using System.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    [Log]
    public partial class DatabaseManager
    {
        /// <summary>
        /// Static, so all instances read and write the same representation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static DbRepresentation databaseRepresentation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string token;

        internal static DbRepresentation DatabaseRepresentation { get => databaseRepresentation; set => databaseRepresentation = value; }

        public Company Company
        {
            // Resolved on each read from the current Token, so Token must be set before use.
            get { return ConnectionHolder.GetCompany(this.Token); }
        }

        public string Token { get => token; set => token = value; }

        public void RegisterUDO(IUDOTable udoTable)
        {

            var fields = udoTable.UDOFields;
            CreateTableInDatabase(udoTable.Name, udoTable.Description, udoTable.Type);
            // Runs after the table is created and before its fields are added.
            ConnectionManager.GetConnection(Token).ReconnectDI();
            AddFieldsToTable(fields, udoTable.Name);
            UpdateTableKeys(udoTable);
            var tableType = udoTable.Type;
            if (CallRegisterUDO(tableType))
            {
                Register(udoTable, tableType);
            }
        }

        public void UpdateUDO(IUDOTable udoTable)
        {
            var tableType = udoTable.Type;
            if (CallRegisterUDO(tableType))
            {
                Update(udoTable, tableType);
            }
        }
        public void UpdateTable(IUDOTable udoTable)
        {

            var fields = new List<IUDOField>();
            // Two lists come back: the returned fields are added as new, while those placed in
            // `fields` by ref are updated.
            var fieldsForUpdate = GetFieldsForUpdate(udoTable,ref fields);
            AddFieldsToTable(fieldsForUpdate, udoTable.Name);
            UpdateFieldsInTable(fields, udoTable.Name);
        }
        internal void UpdateTableFieldsDefaultValue(IUDOTable udoTable)
        {

            var fields = GetFieldsForUpdateDefaultValue(udoTable);
            UpdateFieldsDefaultValue(fields, udoTable.Name);
        }
    }
}
