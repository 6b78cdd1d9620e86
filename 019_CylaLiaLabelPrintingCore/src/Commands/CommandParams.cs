/*
 * Holds a table name and a database type string that defaults to "SQL".
 */
namespace CylaLia.LabelPrinting.Core.Commands
{
    public class CommandParams
    {
        public string TableName;
        public string dbType = "SQL";
    }
}
