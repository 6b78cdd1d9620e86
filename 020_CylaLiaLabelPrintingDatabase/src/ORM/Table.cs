using System.Collections.Generic;
using CylaLia.LabelPrinting.Database.PrintingDBStructure.Interfaces;

namespace CylaLia.LabelPrinting.Database.ORM
{
    /// <summary>A service table definition: its name, its columns and its keys.</summary>
    public abstract class Table : ITable
    {
        public string TableName { get; protected set; }
        public ITableField[] TableFields { get; protected set; }
        public List<IForeignKey> ForeignKeys { get; } = new List<IForeignKey>();
        public List<IPrimaryKey> PrimaryKeys { get; } = new List<IPrimaryKey>();
    }

    /// <summary>One column of a service table: name, SQL type, default (as SQL text) and description.</summary>
    public class TableField : ITableField
    {
        public string name { get; set; }
        public string type { get; set; }
        public string defaultvalue { get; set; }
        public string description { get; set; }
        public bool identity { get; set; }
        public bool iskey { get; set; }
    }
}
