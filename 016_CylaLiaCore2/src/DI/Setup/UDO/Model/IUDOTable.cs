using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// IUDOTable is one UDO table tree. ChildTables holds IUDOTable again, so the structure nests
    /// and any code walking it has to recurse.
    /// </summary>
    public interface IUDOTable
    {
        /// <summary>
        /// Authorizations of the UDO
        /// </summary>
        AuthorizationUDO Authorizations { get; set; }

        /// <summary>
        /// Report type of the UDO
        /// </summary>
        ReportTypeUDO ReportType { get; set; }

        /// <summary>
        /// Instructs 'ArchiveNonDeleted' Property for UDO
        /// </summary>
        BoYesNoEnum CanArchive { get; set; }

        /// <summary>
        /// Instructs 'CanCancel' Property for UDO
        /// </summary>
        BoYesNoEnum CanCancel { get; set; }

        /// <summary>
        /// Instructs 'CanClose' Property for UDO
        /// </summary>
        BoYesNoEnum CanClose { get; set; }

        /// <summary>
        /// Instructs 'CanCreateDefaultForm' Property for UDO
        /// </summary>
        BoYesNoEnum CanCreateDefaultForm { get; set; }

        /// <summary>
        /// Instructs 'CanDelete' Property for UDO
        /// </summary>
        BoYesNoEnum CanDelete { get; set; }

        /// <summary>
        /// Instructs 'CanFind' Property for UDO
        /// </summary>
        BoYesNoEnum CanFind { get; set; }

        /// <summary>
        /// Instructs 'CanLog' Property for UDO
        /// </summary>
        BoYesNoEnum CanLog { get; set; }

        /// <summary>
        /// Instructs 'CanYearTransfer' Property for UDO
        /// </summary>
        BoYesNoEnum CanYearTransfer { get; set; }

        /// <summary>
        /// Instructs 'MangeSeries' Property for UDO
        /// </summary>
        BoYesNoEnum ManageSeries { get; set; }

        /// <summary>
        /// A List of child tables
        /// </summary>
        List<IUDOTable> ChildTables { get; set; }

        /// <summary>
        /// A List of Table Keys
        /// </summary>
        List<IUDOTableKey> Keys { get; set; }

        /// <summary>
        /// Describes the Table using this property
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Returns true if the table has child tables
        /// </summary>
        bool HasChildTables();

        /// <summary>
        /// Returns true if the table has find columns
        /// </summary>
        bool HasFindColumns();

        /// <summary>
        /// Returns true if the table has keys
        /// </summary>
        bool HasKeys();

        /// <summary>
        /// A string label with an arhive table's name. TableName should not contain prefixes like 'U_' or '@'
        /// </summary>
        string ArchiveTableName { get; set; }

        /// <summary>
        /// A string label with this tables name. TableName should not contain prefixes like 'U_' or '@'
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The code of the registered UDO
        /// </summary>
        string RegisteredUDOCode { get; set; }

        /// <summary>
        /// A description/name for registered UDO
        /// </summary>
        string RegisteredUDOName { get; set; }

        /// <summary>
        /// Any field has to have a type. The types are:
        /// bott_Document, bott_DocumentLines, bott_DocumentLinesView, bott_DocumentView,
        /// bott_MasterData, bott_MasterDataLines, bott_MasterDataLinesView, bott_MasterDataView,
        /// bott_NoObject, bott_NoObjectAutoName, bott_NoObject_Manualname
        /// </summary>
        BoUTBTableType Type { get; set; }

        /// <summary>
        /// The list of fields in this Table
        /// </summary>
        List<IUDOField> UDOFields { get; set; }

        /// <summary>
        /// A list of this table's UDO's find columns for a find form
        /// </summary>
        List<IUDOFindColumn> UDOFindColumns { get; set; }
    }
}
