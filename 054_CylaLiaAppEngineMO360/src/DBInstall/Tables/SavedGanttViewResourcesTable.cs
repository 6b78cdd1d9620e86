/*
 * Defines the one-column lines table that holds the resource codes of a saved Gantt view,
 * registered as CT_GR_SavedViewResources with logging and archiving on. CreateUDOTable builds the
 * table description from the field list that DefineChildFields returns. SetChildTables adds
 * nothing, since this table has no children of its own. SavedGanttViewTable names this class as
 * its child.
 */
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MO360.DBInstall.Tables
{
    [TableInstall]
    public class SavedGanttViewResourcesTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_GR_SavedViewResources";
        public const string TABLE_NAME = "CT_GR_SVW1";
        public const string TABLE_DESCRIPTION = "Saved Views Resources";
        public const string ARCHIVE_TABLE_NAME = "CT_GR_ASVW1";

        public SavedGanttViewResourcesTable(BaseLayer.Connection.IDIConnection connection) :
            base(connection)
        { }

        protected override IUDOTable CreateUDOTable()
        {
            // Uses the MasterDataLines table type, which fits its role as the child table listed
            // by SavedGanttViewTable.
            var table = new UDOTable(DefineChildFields(), TABLE_NAME, TABLE_DESCRIPTION,
                BaseLayer.DI.BoUTBTableType.bott_MasterDataLines) 
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                CanLog = BaseLayer.DI.BoYesNoEnum.tYES,
                CanArchive = BaseLayer.DI.BoYesNoEnum.tYES
            };
            return table;
        }

        protected override void SetChildTables() { }

        private List<IUDOField> DefineChildFields()
        {
            List<IUDOField> fields = new List<IUDOField>();
            
            UDOTableField resource = new UDOTableField();
            resource.SetName("RscCode");
            resource.SetDescription("RscCode");
            // RscCode is an alpha field of at most 20 characters, surfaced as U_RscCode on
            // ISavedGanttViewResources.
            resource.SetType(BaseLayer.DI.BoFieldTypes.db_Alpha);
            resource.SetEditSize(20);
            fields.Add(resource);

            return fields;
        }
    }
}
