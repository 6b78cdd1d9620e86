/*
 * Contract for metadata lookups: a table's field descriptions, a variant taking a property list,
 * and a Try-pattern mapping from object code to table name.
 */
using CylaLia.Core2.Beans.InternalSchema;
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.PFI.Api.Services
{
    public interface IExtendedMetadataService
    {
        IEnumerable<FieldDescription> GetAllFields(string TableName);
        IEnumerable<FieldDescription> GetUserDefinedFields(IEnumerable<String> AllProperties, string TableName);

        bool TryGetTableNameForObject(string ObjectCode,out string TableName);
    }
}
