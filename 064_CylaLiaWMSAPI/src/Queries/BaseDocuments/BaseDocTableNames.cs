/*
 * Internal holder pairing a BoObjectTypes document type with its base, lines, expenses,
 * line-expenses and special-lines table names, plus ADDITIONAL_PF_COLUMNS, all strings.
 */
using CylaLia.BaseLayer.DI;

namespace CylaLia.WMS.API.Queries.BaseDocuments
{
    class BaseDocTableNames
    {
        public BoObjectTypes BaseDocumentType { get; set; }
        public string BASE_TABLE { get; set; }
        public string TABLE_LINES { get; set; }
        public string TABLE_EXPENSES { get; set; }
        public string TABLE_LINE_EXPENSES { get; set; }
        public string TABLE_SPECIAL_LINES { get; set; }
        public string ADDITIONAL_PF_COLUMNS { get; set; }
    }
}
