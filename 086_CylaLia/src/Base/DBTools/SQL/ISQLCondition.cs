/*
 * Contract for an object that renders itself as an SQL condition string through GetSQL.
 */
namespace CylaLia.Base.DBTools.SQL
{
    public interface ISQLCondition
    {
        string GetSQL();
    }
}
