/*
 * Declares get-only contracts for a table definition: its name, an array of field descriptions,
 * and lists of foreign and primary keys.
 */
namespace CylaLia.LabelPrinting.Database
{
    #region using
    using System.Collections.Generic;
    using CylaLia.LabelPrinting.Database.PrintingDBStructure.Interfaces;
    #endregion

    public interface ITable
    {
        string TableName { get; }
        ITableField[] TableFields { get; }
        List<IForeignKey> ForeignKeys { get; }
        List<IPrimaryKey> PrimaryKeys { get; }
    }
    /// <summary>
    /// Each field keeps its type and default value as strings, alongside identity and key flags.
    /// </summary>
    public interface ITableField
    {
        string name { get; set; }
        string type { get; set; }
        string defaultvalue { get; set; }
        string description { get; set; }
        bool identity { get; set; }
        bool iskey { get; set; }
    }
}
