/*
 * Turns a UDOBean into database work: each public method asks the injected generator for
 * statements built from the bean and its udoinformation, then runs them through a new QueryManager
 * under the caller's token. Insert, update and delete run every statement and drop the results,
 * while the last-inserted lookup reads one value back.
 */
using CylaLia.Core2.Beans.DataLayer.DbObjectInfo;
using CylaLia.Core2.Beans.DataLayer.DBOperations;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.Beans.DataLayer
{
    class DataLayerUdoManager : ICRUDOperations
    {
        public IDbObjectInfoGenerator<UDOInfo, UDOBean> CRUDGenerator;
        public DataLayerUdoManager(IDbObjectInfoGenerator<UDOInfo, UDOBean> statementGenerator)
        {
            CRUDGenerator = statementGenerator;
        }
        internal void ExecuteQuery(string token, IDbObjectInfo dbObjectInfo)
        {
            QueryManager queryManager = new QueryManager();
            // Statements run in the order the generator gives them, and each recordset is disposed
            // at once, so any rows they return are discarded.
            foreach (var statement in dbObjectInfo.Statements)
            {
                queryManager.CommandText = statement;
                using (var ctRecordset = queryManager.Execute(token))
                {
                };
            }
        }
        internal string OpenQuery(string token, IDbObjectInfo dbObjectInfo)
        {
            QueryManager queryManager = new QueryManager();
            // Only the first statement runs: the return inside the loop reads the first field of
            // its recordset, and null comes back when there are no statements.
            foreach (var statement in dbObjectInfo.Statements)
            {
                queryManager.CommandText = statement;
                using (var ctRecordset = queryManager.Execute(token))
                {
                    return ctRecordset.Fields.Item(0).Value.ToString();
                };
            }
            return null;
        }
        public void Insert(string token, UDOBean bean)
        {
            var statements = this.CRUDGenerator.GenerateInsertStatements(bean.udoinformation, bean);
            this.ExecuteQuery(token, statements);
        }

        public void Update(string token, UDOBean bean)
        {
            var statements = this.CRUDGenerator.GenerateUpdateStatements(bean.udoinformation, bean);
            this.ExecuteQuery(token, statements);
        }

        public void Delete(string token, UDOBean bean)
        {
            var statements = this.CRUDGenerator.GenerateDeleteStatements(bean.udoinformation, bean);
            this.ExecuteQuery(token, statements);
        }

        public object GetLastInserted(string token, UDOBean bean)
        {
            var statements = this.CRUDGenerator.GenerateLastInsertedStatements(bean.udoinformation, bean);
            var result = this.OpenQuery(token, statements);
            // For Document and NoObject the result is parsed to an int, so "42" becomes 42, while
            // other types keep the string; int.Parse throws on null or non-numeric text.
            if (bean.DocumentType == UDOTypes.Document || bean.DocumentType == UDOTypes.NoObject)
            {
                return int.Parse(result);
            }
            else
            {
                return result;
            }

        }
    }
}
