namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// Each find column is an alias plus a description, listed through IUDOTable.UDOFindColumns.
    /// </summary>
    public interface IUDOFindColumn
    {
        /// <summary>
        /// Sets alias of the findcolumn.
        /// </summary>
        /// <param name="columnAlias">Ailas of this FindColumn</param>
        void SetColumnAlias(string columnAlias);

        /// <summary>
        /// Gets alias of the findcolumn.
        /// </summary>
        string GetColumnAlias();

        /// <summary>
        /// Sets description of this find column.
        /// </summary>
        /// <param name="columnDescription">Description of this FindColumn</param>
        void SetColumnDescription(string columnDescription);

        /// <summary>
        /// Gets description of this find column.
        /// </summary>
        /// <returns>Description of FindColumn</returns>
        string GetColumnDescription();
    }
}
