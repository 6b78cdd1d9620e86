/*
 * Turns insert, update, delete and last-inserted requests for a UDOBean into statements from the
 * injected generator, then runs them through QueryManager under the caller's token. Write
 * operations run every generated statement and discard the results, while the last-inserted lookup
 * reads one value back. Every operation goes through CRUDGenerator, so it must be set first.
 */
#pragma warning disable 1591
#pragma warning disable 436
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Temporary;
using CylaLia.ProcessForce.API.Core.Temporary.DbObjectInfo;
using CylaLia.ProcessForce.API;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core;

namespace CylaLia.ProcessForce.API.Core.Temporary
{
    using global::PostSharp.Patterns.Diagnostics;
    using global::System;

    [Log]
    class DataLayerUdoManager : ICRUDOperations
    {
        public IDbObjectInfoGenerator<UDOInfo, UDOBean> CRUDGenerator;

        public DataLayerUdoManager(IDbObjectInfoGenerator<UDOInfo, UDOBean> statementGenerator)
        {
            CRUDGenerator = statementGenerator;
        }

        /// <summary>
        /// Runs the statements in order on one QueryManager, disposing each result without reading
        /// it, so these calls matter only for their side effects.
        /// </summary>
        internal void ExecuteQuery(string token, IDbObjectInfo dbObjectInfo)
        {
            var qm = new QueryManager();

            foreach (var statement in dbObjectInfo.Statements)
            {
                qm.CommandText = statement;
                using (var rec = qm.Execute(token))
                {
                }
            }
        }

        /// <summary>
        /// Returns from inside the loop, so only the first statement runs and only its first field
        /// is read; with no statements the result is null.
        /// </summary>
        internal string OpenQuery(string token, IDbObjectInfo dbObjectInfo)
        {
            var qm = new QueryManager();

            foreach (var statement in dbObjectInfo.Statements)
            {
                qm.CommandText = statement;
                using (var rec = qm.Execute(token))
                {
                    string result = rec.Fields.Item(0).Value.ToString();
                    return result;
                }
            }
            return null;
        }

        public void Insert(string token, UDOBean bean)
        {
            var dbInfo = CRUDGenerator.GenerateInsertStatements(bean.udoinformation, bean);
            ExecuteQuery(token, dbInfo);
        }

        public void Update(string token, UDOBean bean)
        {
            var dbInfo = CRUDGenerator.GenerateUpdateStatements(bean.udoinformation, bean);
            ExecuteQuery(token, dbInfo);
        }

        public void Delete(string token, UDOBean bean)
        {
            var dbInfo = CRUDGenerator.GenerateDeleteStatements(bean.udoinformation, bean);
            ExecuteQuery(token, dbInfo);
        }

        public object GetLastInserted(string token, UDOBean bean)
        {
            var dbInfo = CRUDGenerator.GenerateLastInsertedStatements(bean.udoinformation, bean);
            string result = OpenQuery(token, dbInfo);
            // For Document and NoObject beans the text is parsed to a number, so "42" returns the
            // int 42; any other type gets the string itself.
            var output = bean.DocumentType == UDOTypes.Document || bean.DocumentType == UDOTypes.NoObject ? (object)int.Parse(result) : result;
            return output;
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 436
