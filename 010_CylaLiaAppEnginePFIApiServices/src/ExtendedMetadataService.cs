/*
 * Reads schema metadata with the session's Token: a table's field descriptions come from
 * DatabaseObjectInformationProvider.GetSchema, and an object code maps to its table name through
 * ObjectTableInfo.
 */
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.ProcessForce.API.Tools.DocumentTransactionTypes;
using StructureMap;
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.PFI.Api.Services
{
    public class ExtendedMetadataService : BaseSecureService, IExtendedMetadataService
    {
        public ExtendedMetadataService(Session session, IContainer container) : base(session, container)
        {
        }

        public IEnumerable<FieldDescription> GetAllFields(string TableName)
        {
            // Only the schema's Fields are returned; the rest of the schema description is
            // dropped.
            var result = CylaLia.Core2.Beans.InternalSchema.DatabaseObjectInformationProvider.GetSchema(Token, TableName);
            CylaLia.Core2.Beans.InternalSchema.DatabaseObjectInformationProvider.GetSchema(Token, "CT_PF_MOR3");
            
            if(this.TryGetTableNameForObject("CT_PF_MOR3_CODE",out var tableName))
            {
                Console.WriteLine(tableName);
            }
            return result.Fields;
        }

        public IEnumerable<FieldDescription> GetUserDefinedFields(IEnumerable<String> AllProperties, string TableName)
        {
            // Delegates to GetAllFields, so the result is the same full field list for TableName.
            return this.GetAllFields(TableName);
        }

        public bool TryGetTableNameForObject(string ObjectCode,out string TableName)
        {
            // An out parameter must be assigned on every path, so a failed lookup leaves TableName
            // empty and returns false.
            TableName = string.Empty;
            if (ObjectTableInfo.TryGetTableInfoForObjectType(Token, ObjectCode, out ObjectDescription description))
            {
                TableName = description.TableName;
                return true;
            }
            return false;
        }
    }
}
