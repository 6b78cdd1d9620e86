/*
 * Builds IDbObjectInfo statement sets for insert, update, delete and last-inserted lookup from a
 * UDOInfo and a UDOBean. The constraints limit T and B to those types or their subclasses.
 */
using CylaLia.ProcessForce.API.Core.InternalShema;

namespace CylaLia.ProcessForce.API.Core.Temporary.DbObjectInfo
{
    internal interface IDbObjectInfoGenerator<T,B> where T : UDOInfo where B:UDOBean
    {
        IDbObjectInfo GenerateInsertStatements(T udoinfo, B bean);
        IDbObjectInfo GenerateUpdateStatements(T udoinfo, B bean);
        IDbObjectInfo GenerateDeleteStatements(T udoinfo, B bean);
        IDbObjectInfo GenerateLastInsertedStatements(T udoinfo, B bean);
    }
}
