using System;

namespace CylaLia.Base.DBTools.SQL
{
    /// <summary>
    /// Represents a SQL field with an optional label for dynamic queries.
    /// </summary>
    public class SQLFieldInfo
    {
        /// <summary>
        /// The column name in the database.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// The display label for the field (optional).
        /// </summary>
        public String Label { get; set; }
    }
}
