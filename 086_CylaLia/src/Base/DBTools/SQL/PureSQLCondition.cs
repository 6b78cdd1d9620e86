/*
 * Wraps a fixed SQL condition string and returns it unchanged from GetSQL wherever an
 * ISQLCondition is expected.
 */
using CylaLia.Tools.SQL;

namespace CylaLia.Base.DBTools.SQL
{
    public class PureSQLCondition : ISQLCondition
    {
        private string _sql;
        public PureSQLCondition(string sql)
        {
            _sql = sql;
        }
        public string GetSQL()
        {
            return _sql;
        }
    }
}
