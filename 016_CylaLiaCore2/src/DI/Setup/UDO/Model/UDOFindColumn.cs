/*
 * Stores a column alias and a column description behind setter and getter pairs, with PostSharp's
 * Log aspect applied to the class.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    [Log]
    public class UDOFindColumn : IUDOFindColumn
    {
        /// <summary>
        /// Both fields stay null until their setters run, and either setter can overwrite its value
        /// at any time.
        /// </summary>
        private string ColumnAlias;
        private string ColumnDescription;

        public void SetColumnAlias(string columnAlias)
        {
            this.ColumnAlias = columnAlias;
        }

        public string GetColumnAlias()
        {
            return this.ColumnAlias;
        }

        public void SetColumnDescription(string columnDescription)
        {
            this.ColumnDescription = columnDescription;
        }

        public string GetColumnDescription()
        {
            return this.ColumnDescription;
        }
    }
}
