using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.Tools;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools.DocumentTransactionTypes
{
    /// <summary>
    /// The table of an object type and the fields of its key.
    /// </summary>
    public class ObjectDescription
    {
        public string ObjectType { get; set; }

        public ObjectOriginEnum Origin { get; set; }

        public string TableName { get; set; }

        public List<string> TablePrimaryKeyFields { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// Finds the table of an object type: a SAP object type number (as "13" or "202"), or the code of
    /// a user-defined object such as ProcessForce's.
    /// </summary>
    public static class ObjectTableInfo
    {
        /// <summary>
        /// Returns false with description left null when objectType is blank, matches no SAP type
        /// and no user-defined object, or the user-defined object has no table name.
        /// </summary>
        public static bool TryGetTableInfoForObjectType(string token, string objectType, out ObjectDescription description)
        {
            description = null;
            if (string.IsNullOrWhiteSpace(objectType))
                return false;

            int sapObjectType;
            CylaLia.BaseLayer.DI.SapObjDescription sapDescription;
            // A numeric type is tried as a SAP object first. A number SAP does not know falls
            // through to the user-defined lookup.
            if (int.TryParse(objectType, out sapObjectType)
                && SAPObjectInfo.TryGetTableInfoForSAPObjType((CylaLia.BaseLayer.DI.BoObjectTypes)sapObjectType, out sapDescription))
            {
                // The key field list is a new list, so changes to it leave the SAP description
                // untouched.
                description = new ObjectDescription
                {
                    ObjectType = objectType,
                    Origin = ObjectOriginEnum.SAP,
                    TableName = sapDescription.TableName,
                    TablePrimaryKeyFields = new List<string>(sapDescription.TablePrimaryKeyFields),
                    Description = sapDescription.ObjectType.ToString()
                };
                return true;
            }

            // A user-defined object: master data is keyed by Code, documents (type 3) by DocEntry.
            var query = new QueryManager { SimpleTableName = "OUDO" };
            query.SetSimpleResultFields("TableName", "TYPE", "Name");
            query.SetSimpleWhereFields("Code");
            using (CTRecordset record = query.ExecuteSimpleParameters(token, objectType))
            {
                // Only the first matching row is read.
                if (record.RecordCount == 0)
                    return false;
                string tableName = Convert.ToString(record.Fields.Item("TableName").Value).Trim();
                if (string.IsNullOrEmpty(tableName))
                    return false;
                bool isDocument = Convert.ToString(record.Fields.Item("TYPE").Value).Trim() == "3";
                description = new ObjectDescription
                {
                    ObjectType = objectType,
                    Origin = ObjectOriginEnum.PF,
                    TableName = "@" + tableName,
                    TablePrimaryKeyFields = new List<string> { isDocument ? "DocEntry" : "Code" },
                    Description = Convert.ToString(record.Fields.Item("Name").Value)
                };
                return true;
            }
        }
    }
}
