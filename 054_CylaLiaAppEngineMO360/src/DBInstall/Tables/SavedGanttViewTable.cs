/*
 * Defines the header table of a saved Gantt view, registered as CT_GR_SavedView, with its user
 * fields, one find column and the resources lines table as its child. CreateUDOTable gathers the
 * header fields, the find columns and the key list from the private builders. It wraps them in a
 * master-data table that allows archiving, closing, deletion, finding, logging and year transfer,
 * and refuses cancelling. SetChildTables ties in SavedGanttViewResourcesTable by class name, so
 * the two tables form a header with lines. The field names here reappear with a U_ prefix as
 * properties of ISavedGanttView.
 */
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MO360.DBInstall.Tables
{
    [TableInstall]
    public class SavedGanttViewTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_GR_SavedView";
        public const string TABLE_NAME = "CT_GR_OSVW";
        public const string TABLE_DESCRIPTION = "Saved Views";
        public const string ARCHIVE_TABLE_NAME = "CT_GR_ASVW";

        public SavedGanttViewTable(BaseLayer.Connection.IDIConnection connection) :
            base(connection)
        { 
        }

        protected override IUDOTable CreateUDOTable()
        {
            var fields = CreateFieldsForHeaderTable();
            var findCols = CreateFindColumnsList();
            // Keys come from CreateKeys, which returns an empty list, so the table is given no
            // keys here.
            return new UDOTable(fields, findCols, TABLE_NAME, TABLE_DESCRIPTION, BaseLayer.DI.BoUTBTableType.bott_MasterData, CreateKeys())
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BaseLayer.DI.BoYesNoEnum.tYES,
                CanCancel = BaseLayer.DI.BoYesNoEnum.tNO,
                CanClose = BaseLayer.DI.BoYesNoEnum.tYES,
                CanCreateDefaultForm = BaseLayer.DI.BoYesNoEnum.tYES,
                CanDelete = BaseLayer.DI.BoYesNoEnum.tYES,
                CanFind = BaseLayer.DI.BoYesNoEnum.tYES,
                CanLog = BaseLayer.DI.BoYesNoEnum.tYES,
                CanYearTransfer = BaseLayer.DI.BoYesNoEnum.tYES,
                ArchiveTableName = ARCHIVE_TABLE_NAME
            };
        }

        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            List<IUDOFindColumn> result = new List<IUDOFindColumn>();

            UDOFindColumn updatedByCol = new UDOFindColumn();
            // The alias names the UpdatedBy header field by its U_ form, the same name
            // ISavedGanttView uses for it, so searches list the last-updated-by value.
            updatedByCol.SetColumnAlias("U_UpdatedBy");
            updatedByCol.SetColumnDescription("Last Updated By");
            result.Add(updatedByCol);

            return result;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> fields = new List<IUDOField>();
            
            UDOTableField viewType = new UDOTableField();
            viewType.SetName("ViewType");
            viewType.SetDescription("View Type");
            viewType.SetType(BaseLayer.DI.BoFieldTypes.db_Alpha);
            viewType.SetEditSize(1);
            // Only R and M are accepted, each with its label. ViewTypeEnum maps Resource=1 to R
            // and ManufacturingOrder=2 to M, so the two lists must stay in step.
            viewType.ValidValuesMD = new Dictionary<string, string>() { {"R", "Resource" }, {"M", "ManufacturingOrder" } };
            fields.Add(viewType);

            UDOTableField updatedBy = new UDOTableField();
            updatedBy.SetName("UpdatedBy");
            updatedBy.SetDescription("Last Updated By");
            // Numeric with no edit size set, unlike the other numeric fields here, which are given
            // 11.
            updatedBy.SetType(BaseLayer.DI.BoFieldTypes.db_Numeric);
            fields.Add(updatedBy);

            UDOTableField refreshInterval = new UDOTableField();
            refreshInterval.SetName("RefreshInterval");
            refreshInterval.SetDescription("Refresh Interval");
            refreshInterval.SetType(BaseLayer.DI.BoFieldTypes.db_Numeric);
            refreshInterval.SetEditSize(11);
            fields.Add(refreshInterval);

            UDOTableField visibleTimeSpan = new UDOTableField();
            visibleTimeSpan.SetName("VisibleTimeSpan");
            visibleTimeSpan.SetDescription("Visible timespan");
            visibleTimeSpan.SetType(BaseLayer.DI.BoFieldTypes.db_Numeric);
            visibleTimeSpan.SetEditSize(11);
            fields.Add(visibleTimeSpan);

            UDOTableField numberOfRes = new UDOTableField();
            numberOfRes.SetName("NumberOfResources");
            numberOfRes.SetDescription("Number of Resources");
            numberOfRes.SetType(BaseLayer.DI.BoFieldTypes.db_Numeric);
            numberOfRes.SetEditSize(11);
            fields.Add(numberOfRes);


            UDOTableField allRes = new UDOTableField();
            allRes.SetName("AllResources");
            allRes.SetDescription("All Resources");
            allRes.SetType(BaseLayer.DI.BoFieldTypes.db_Alpha);
            allRes.SetEditSize(1);
            // A one-character flag limited to Y or N. YesNoType maps Yes=1 to Y and No=2 to N.
            allRes.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            fields.Add(allRes);

            return fields;
        }

        private List<IUDOTableKey> CreateKeys()
        {
            List<IUDOTableKey> keys = new List<IUDOTableKey>();

            return keys;
        }

        protected override void SetChildTables()
        {
            // The child is named through nameof, so renaming SavedGanttViewResourcesTable keeps
            // this entry correct.
            ChildTablesClasses.AddRange(new[]{
                nameof(SavedGanttViewResourcesTable)

            });
        }
    }
}
