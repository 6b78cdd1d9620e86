/*
 * Maps an object type code to its table and lines-table names.
 */
namespace CylaLia.Serialization.Tools
{
    public interface ICommonTools
    {
        string getTableNameForSAPObjectType(string objectTypeCode);
        string getLinesTableNameForSAPObjectType(string objectTypeCode);
    }
}
