/*
 * Builds an IDbObjectInfo of statements for insert, update, delete and last-inserted lookups from
 * a UDOInfo and its matching UDOBean type.
 */
using CylaLia.Core2.Beans.InternalSchema;

namespace CylaLia.Core2.Beans.DataLayer.DbObjectInfo
{
    internal interface IDbObjectInfoGenerator<T, B>
        where T : UDOInfo
        where B : UDOBean
    {
        IDbObjectInfo GenerateInsertStatements(T udoinfo, B bean);
        IDbObjectInfo GenerateUpdateStatements(T udoinfo, B bean);
        IDbObjectInfo GenerateDeleteStatements(T udoinfo, B bean);
        IDbObjectInfo GenerateLastInsertedStatements(T udoinfo, B bean);
    }
}
