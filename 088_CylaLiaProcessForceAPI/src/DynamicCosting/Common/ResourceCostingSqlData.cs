/*
 * Builds an in-memory DataSet of six tables (live and archive variants of a header table, a costs
 * table and an overhead-costs table) and fills them with rows copied from entry objects. The
 * constructor records the database type and then builds every table schema before the DataSet
 * exists, so the numeric column types and the later row conversions agree. Rows are added through
 * three Create methods that pick their target table by a fixed position in the DataSet, with the
 * boolean argument choosing the archive copy. Archive rows get LogInst set to 1; live rows leave
 * it empty.
 */
using System;
using System.Data;
using System.Globalization;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    /// <summary>
    /// Holds one DataSet whose table positions are fixed by PrepareDataSet: 0 live header, 1 live
    /// costs, 2 archive header, 3 archive costs, 4 live overhead costs, 5 archive overhead costs.
    /// </summary>
    internal class ResourceCostingSqlData
    {
        /// <summary>
        /// The table fields are only used while the schema is built; once PrepareDataSet has run,
        /// the Create methods reach the tables through DatabaseDataSet by index.
        /// </summary>
        private DataTable HeaderDataTable;
        private DataTable CostsDataTable;
        private DataTable OverheadCostsDataTable;

        private DataTable ArchiveHeaderDataTable;
        private DataTable ArchiveCostsDataTable;
        private DataTable ArchiveOverheadCostsDataTable;

        /// <summary>
        /// Assigned once, inside PrepareDataSet during construction, and never replaced afterwards,
        /// so callers always see the same DataSet and its rows build up over repeated Create calls.
        /// </summary>
        public DataSet DatabaseDataSet { get; private set; }

        /// <summary>
        /// Read both when the columns are created and when each costs or overhead row is filled, so
        /// the column type and the stored value type always come from the same setting.
        /// </summary>
        private DatabaseType DatabaseConnectionType;

        /// <summary>
        /// The database type must be stored before PrepareData runs, because the Prepare methods
        /// read it to choose between double and decimal columns.
        /// </summary>
        public ResourceCostingSqlData(DatabaseType dbType) {
            this.DatabaseConnectionType = dbType;

            PrepareData();
        }

        /// <summary>
        /// Order matters: the three Prepare methods create the table objects that PrepareDataSet
        /// then adds, so PrepareDataSet has to run last or it would add null tables.
        /// </summary>
        private void PrepareData() {
            PrepareHeaderData();
            PrepareCostsData();
            PrepareOverheadCostsData();
            PrepareDataSet();
        }

        /// <summary>
        /// The order of these Add calls sets the table indexes used by CreateHeaderRow (0/2),
        /// CreateCostsRow (1/3) and CreateOverheadCostsRow (4/5); adding tables in a different
        /// order would send rows to the wrong table.
        /// </summary>
        private void PrepareDataSet() {
            DatabaseDataSet = new DataSet();
            DatabaseDataSet.Tables.Add(HeaderDataTable);
            DatabaseDataSet.Tables.Add(CostsDataTable);

            DatabaseDataSet.Tables.Add(ArchiveHeaderDataTable);
            DatabaseDataSet.Tables.Add(ArchiveCostsDataTable);

            DatabaseDataSet.Tables.Add(OverheadCostsDataTable);
            DatabaseDataSet.Tables.Add(ArchiveOverheadCostsDataTable);
        }

        /// <summary>
        /// The live and archive header tables get the same column list in the same order, so one
        /// entry can be copied into either of them by column name.
        /// </summary>
        private void PrepareHeaderData() {
            HeaderDataTable = new DataTable("ORCT");
            HeaderDataTable.Columns.Add("Code", typeof(String));
            HeaderDataTable.Columns.Add("Name", typeof(string));
            HeaderDataTable.Columns.Add("DocEntry", typeof(int));
            HeaderDataTable.Columns.Add("Canceled", typeof(string));
            HeaderDataTable.Columns.Add("Object", typeof(string));
            // LogInst exists in both header tables, but CreateHeaderRow fills it only for archive
            // rows, so live rows keep DBNull here.
            HeaderDataTable.Columns.Add("LogInst", typeof(int));
            HeaderDataTable.Columns.Add("UserSign", typeof(int));
            HeaderDataTable.Columns.Add("Transfered", typeof(string));
            HeaderDataTable.Columns.Add("CreateDate", typeof(DateTime));
            // CreateTime and UpdateTime are 16-bit integer columns, while CreateDate and
            // UpdateDate hold DateTime values.
            HeaderDataTable.Columns.Add("CreateTime", typeof(Int16));
            HeaderDataTable.Columns.Add("UpdateDate", typeof(DateTime));
            HeaderDataTable.Columns.Add("UpdateTime", typeof(Int16));
            HeaderDataTable.Columns.Add("DataSource", typeof(string));
            HeaderDataTable.Columns.Add("U_PFVersion", typeof(string));
            HeaderDataTable.Columns.Add("U_PFDBVersion", typeof(string));
            HeaderDataTable.Columns.Add("U_RscCode", typeof(string));
            HeaderDataTable.Columns.Add("U_CostCategoryCode", typeof(string));
            HeaderDataTable.Columns.Add("U_Sorting", typeof(string));

            ArchiveHeaderDataTable = new DataTable("ARCT");
            ArchiveHeaderDataTable.Columns.Add("Code", typeof(String));
            ArchiveHeaderDataTable.Columns.Add("Name", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("DocEntry", typeof(int));
            ArchiveHeaderDataTable.Columns.Add("Canceled", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("Object", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("LogInst", typeof(int));
            ArchiveHeaderDataTable.Columns.Add("UserSign", typeof(int));
            ArchiveHeaderDataTable.Columns.Add("Transfered", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("CreateDate", typeof(DateTime));
            ArchiveHeaderDataTable.Columns.Add("CreateTime", typeof(Int16));
            ArchiveHeaderDataTable.Columns.Add("UpdateDate", typeof(DateTime));
            ArchiveHeaderDataTable.Columns.Add("UpdateTime", typeof(Int16));
            ArchiveHeaderDataTable.Columns.Add("DataSource", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("U_PFVersion", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("U_PFDBVersion", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("U_RscCode", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("U_CostCategoryCode", typeof(string));
            ArchiveHeaderDataTable.Columns.Add("U_Sorting", typeof(string));
        }

        /// <summary>
        /// Builds the live and archive costs tables with identical columns; only the twelve amount
        /// columns change type with the database type.
        /// </summary>
        private void PrepareCostsData() {
            CostsDataTable = new DataTable("RCT1");
            CostsDataTable.Columns.Add("Code", typeof(String));
            CostsDataTable.Columns.Add("LineId", typeof(int));
            CostsDataTable.Columns.Add("Object", typeof(string));
            CostsDataTable.Columns.Add("LogInst", typeof(int));
            CostsDataTable.Columns.Add("U_LineNum", typeof(int));
            CostsDataTable.Columns.Add("U_CostType", typeof(string));

            // On Hana the amount columns are double; on any other database type they are decimal,
            // and CreateCostsRow converts the values to decimal to match.
            if (DatabaseConnectionType == DatabaseType.Hana) {
                CostsDataTable.Columns.Add("U_HourRate", typeof(double));
                CostsDataTable.Columns.Add("U_FixOH", typeof(double));
                CostsDataTable.Columns.Add("U_FixOHPrct", typeof(double));
                CostsDataTable.Columns.Add("U_FixOHPrctCost", typeof(double));
                CostsDataTable.Columns.Add("U_FixOHOther", typeof(double));
                CostsDataTable.Columns.Add("U_FixOHSubTotal", typeof(double));
                CostsDataTable.Columns.Add("U_VarOH", typeof(double));
                CostsDataTable.Columns.Add("U_VarOHPrct", typeof(double));
                CostsDataTable.Columns.Add("U_VarOHPrctCost", typeof(double));
                CostsDataTable.Columns.Add("U_VarOHOther", typeof(double));
                CostsDataTable.Columns.Add("U_VarOHSubTotal", typeof(double));
                CostsDataTable.Columns.Add("U_Total", typeof(double));
            } else {
                CostsDataTable.Columns.Add("U_HourRate", typeof(decimal));
                CostsDataTable.Columns.Add("U_FixOH", typeof(decimal));
                CostsDataTable.Columns.Add("U_FixOHPrct", typeof(decimal));
                CostsDataTable.Columns.Add("U_FixOHPrctCost", typeof(decimal));
                CostsDataTable.Columns.Add("U_FixOHOther", typeof(decimal));
                CostsDataTable.Columns.Add("U_FixOHSubTotal", typeof(decimal));
                CostsDataTable.Columns.Add("U_VarOH", typeof(decimal));
                CostsDataTable.Columns.Add("U_VarOHPrct", typeof(decimal));
                CostsDataTable.Columns.Add("U_VarOHPrctCost", typeof(decimal));
                CostsDataTable.Columns.Add("U_VarOHOther", typeof(decimal));
                CostsDataTable.Columns.Add("U_VarOHSubTotal", typeof(decimal));
                CostsDataTable.Columns.Add("U_Total", typeof(decimal));
            }

            // U_Remarks is added after the branch, so in both cases it is the last column of the
            // table.
            CostsDataTable.Columns.Add("U_Remarks", typeof(string));

            // The archive costs table repeats the live schema column for column, and the same Hana
            // check decides its amount types.
            ArchiveCostsDataTable = new DataTable("ARCT1");
            ArchiveCostsDataTable.Columns.Add("Code", typeof(String));
            ArchiveCostsDataTable.Columns.Add("LineId", typeof(int));
            ArchiveCostsDataTable.Columns.Add("Object", typeof(string));
            ArchiveCostsDataTable.Columns.Add("LogInst", typeof(int));
            ArchiveCostsDataTable.Columns.Add("U_LineNum", typeof(int));
            ArchiveCostsDataTable.Columns.Add("U_CostType", typeof(string));

            if (DatabaseConnectionType == DatabaseType.Hana) {
                ArchiveCostsDataTable.Columns.Add("U_HourRate", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_FixOH", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_FixOHPrct", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_FixOHPrctCost", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_FixOHOther", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_FixOHSubTotal", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_VarOH", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_VarOHPrct", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_VarOHPrctCost", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_VarOHOther", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_VarOHSubTotal", typeof(double));
                ArchiveCostsDataTable.Columns.Add("U_Total", typeof(double));
            } else {
                ArchiveCostsDataTable.Columns.Add("U_HourRate", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_FixOH", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_FixOHPrct", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_FixOHPrctCost", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_FixOHOther", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_FixOHSubTotal", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_VarOH", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_VarOHPrct", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_VarOHPrctCost", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_VarOHOther", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_VarOHSubTotal", typeof(decimal));
                ArchiveCostsDataTable.Columns.Add("U_Total", typeof(decimal));
            }

            ArchiveCostsDataTable.Columns.Add("U_Remarks", typeof(string));
        }

        /// <summary>
        /// Builds the live and archive overhead-costs tables; U_Value is the only numeric column
        /// whose type depends on the database type.
        /// </summary>
        private void PrepareOverheadCostsData() {
            OverheadCostsDataTable = new DataTable("RCT2");
            OverheadCostsDataTable.Columns.Add("Code", typeof(String));
            OverheadCostsDataTable.Columns.Add("LineId", typeof(int));
            OverheadCostsDataTable.Columns.Add("Object", typeof(string));
            OverheadCostsDataTable.Columns.Add("LogInst", typeof(int));

            OverheadCostsDataTable.Columns.Add("U_LineNum", typeof(int));
            OverheadCostsDataTable.Columns.Add("U_ResourceTimeType", typeof(string));
            OverheadCostsDataTable.Columns.Add("U_OverheadTypeCode", typeof(string));
            OverheadCostsDataTable.Columns.Add("U_OverheadTypeName", typeof(string));
            OverheadCostsDataTable.Columns.Add("U_OverheadType", typeof(string));
            OverheadCostsDataTable.Columns.Add("U_OverheadSubtype", typeof(string));
            // Same rule as the costs tables: double for Hana, decimal otherwise, matching the
            // conversion in CreateOverheadCostsRow.
            if (DatabaseConnectionType == DatabaseType.Hana) {
                OverheadCostsDataTable.Columns.Add("U_Value", typeof(double));
            } else {
                OverheadCostsDataTable.Columns.Add("U_Value", typeof(decimal));
            }

            ArchiveOverheadCostsDataTable = new DataTable("ARCT2");
            ArchiveOverheadCostsDataTable.Columns.Add("Code", typeof(String));
            ArchiveOverheadCostsDataTable.Columns.Add("LineId", typeof(int));
            ArchiveOverheadCostsDataTable.Columns.Add("Object", typeof(string));
            ArchiveOverheadCostsDataTable.Columns.Add("LogInst", typeof(int));

            ArchiveOverheadCostsDataTable.Columns.Add("U_LineNum", typeof(int));
            ArchiveOverheadCostsDataTable.Columns.Add("U_ResourceTimeType", typeof(string));
            ArchiveOverheadCostsDataTable.Columns.Add("U_OverheadTypeCode", typeof(string));
            ArchiveOverheadCostsDataTable.Columns.Add("U_OverheadTypeName", typeof(string));
            ArchiveOverheadCostsDataTable.Columns.Add("U_OverheadType", typeof(string));
            ArchiveOverheadCostsDataTable.Columns.Add("U_OverheadSubtype", typeof(string));
            if (DatabaseConnectionType == DatabaseType.Hana) {
                ArchiveOverheadCostsDataTable.Columns.Add("U_Value", typeof(double));
            } else {
                ArchiveOverheadCostsDataTable.Columns.Add("U_Value", typeof(decimal));
            }
        }

        /// <summary>
        /// Copies one header entry into a new row of table 2 (archive) or table 0 (live), chosen by
        /// archiveTable, and adds that row at the end.
        /// </summary>
        public void CreateHeaderRow(bool archiveTable, ResourceHeaderEntry entry) {
            // NewRow returns a row with the table's schema that is not yet part of the table; it
            // only becomes part of the table at the Rows.Add call at the end.
            DataRow newrow = archiveTable ? DatabaseDataSet.Tables[2].NewRow() : DatabaseDataSet.Tables[0].NewRow();

            newrow.SetField("Code", entry.Code);
            newrow.SetField("Name", entry.Name);
            newrow.SetField("DocEntry", entry.DocEntry);
            newrow.SetField("Canceled", entry.Canceled);
            newrow.SetField("Object", entry.Object);
            // Archive rows always get LogInst 1; the entry's own fields do not supply this value.
            if (archiveTable) {
                newrow.SetField("LogInst", 1);
            }
            newrow.SetField("UserSign", entry.UserSign);
            newrow.SetField("Transfered", entry.Transfered);
            newrow.SetField("CreateDate", entry.CreateDate);
            newrow.SetField("CreateTime", entry.CreateTime);
            newrow.SetField("UpdateDate", entry.UpdateDate);
            newrow.SetField("UpdateTime", entry.UpdateTime);
            newrow.SetField("DataSource", entry.DataSource);

            newrow.SetField("U_PFVersion", entry.U_PFVersion);
            newrow.SetField("U_PFDBVersion", entry.U_PFDBVersion);
            newrow.SetField("U_RscCode", entry.U_RscCode);
            newrow.SetField("U_CostCategoryCode", entry.U_CostCategoryCode);
            newrow.SetField("U_Sorting", entry.U_Sorting);

            // The row is added only after all fields are set, so an exception from any SetField
            // call leaves the table without a partly filled row.
            if (archiveTable) {
                DatabaseDataSet.Tables[2].Rows.Add(newrow);
            } else {
                DatabaseDataSet.Tables[0].Rows.Add(newrow);
            }
        }

        /// <summary>
        /// Copies one costs entry into table 3 (archive) or table 1 (live), changing the amount
        /// values to match the column types chosen for the database type.
        /// </summary>
        public void CreateCostsRow(bool archiveTable, ResourceCostsEntry entry) {
            DataRow newrow = archiveTable ? DatabaseDataSet.Tables[3].NewRow() : DatabaseDataSet.Tables[1].NewRow();

            newrow.SetField("Code", entry.Code);
            newrow.SetField("LineId", entry.LineId);
            newrow.SetField("Object", entry.Object);
            // As with headers, only archive costs rows get LogInst 1.
            if (archiveTable) {
                newrow.SetField("LogInst", 1);
            }

            newrow.SetField("U_LineNum", entry.U_LineNum);
            newrow.SetField("U_CostType", entry.U_CostType);

            // On Hana the entry values are written as they are into double columns.
            if (DatabaseConnectionType == DatabaseType.Hana) {
                newrow.SetField("U_HourRate", entry.U_HourRate);
                newrow.SetField("U_FixOH", entry.U_FixOH);
                newrow.SetField("U_FixOHPrct", entry.U_FixOHPrct);
                newrow.SetField("U_FixOHPrctCost", entry.U_FixOHPrctCost);
                newrow.SetField("U_FixOHOther", entry.U_FixOHOther);
                newrow.SetField("U_FixOHSubTotal", entry.U_FixOHSubTotal);
                newrow.SetField("U_VarOH", entry.U_VarOH);
                newrow.SetField("U_VarOHPrct", entry.U_VarOHPrct);
                newrow.SetField("U_VarOHPrctCost", entry.U_VarOHPrctCost);
                newrow.SetField("U_VarOHOther", entry.U_VarOHOther);
                newrow.SetField("U_VarOHSubTotal", entry.U_VarOHSubTotal);
                newrow.SetField("U_Total", entry.U_Total);
            } else {
                newrow.SetField("U_HourRate", Convert.ToDecimal(entry.U_HourRate, CultureInfo.InvariantCulture));
                newrow.SetField("U_FixOH", Convert.ToDecimal(entry.U_FixOH, CultureInfo.InvariantCulture));
                newrow.SetField("U_FixOHPrct", Convert.ToDecimal(entry.U_FixOHPrct, CultureInfo.InvariantCulture));
                newrow.SetField("U_FixOHPrctCost", Convert.ToDecimal(entry.U_FixOHPrctCost, CultureInfo.InvariantCulture));
                newrow.SetField("U_FixOHOther", Convert.ToDecimal(entry.U_FixOHOther, CultureInfo.InvariantCulture));
                newrow.SetField("U_FixOHSubTotal", Convert.ToDecimal(entry.U_FixOHSubTotal, CultureInfo.InvariantCulture));
                newrow.SetField("U_VarOH", Convert.ToDecimal(entry.U_VarOH, CultureInfo.InvariantCulture));
                newrow.SetField("U_VarOHPrct", Convert.ToDecimal(entry.U_VarOHPrct, CultureInfo.InvariantCulture));
                newrow.SetField("U_VarOHPrctCost", Convert.ToDecimal(entry.U_VarOHPrctCost, CultureInfo.InvariantCulture));
                newrow.SetField("U_VarOHOther", Convert.ToDecimal(entry.U_VarOHOther, CultureInfo.InvariantCulture));
                newrow.SetField("U_VarOHSubTotal", Convert.ToDecimal(entry.U_VarOHSubTotal, CultureInfo.InvariantCulture));
                newrow.SetField("U_Total", Convert.ToDecimal(entry.U_Total, CultureInfo.InvariantCulture));
            }

            // Remarks are copied without conversion in both branches.
            newrow.SetField("U_Remarks", entry.U_Remarks);

            // The table index here must match the one used for NewRow above: 3 for archive and 1
            // for live.
            if (archiveTable) {
                DatabaseDataSet.Tables[3].Rows.Add(newrow);
            } else {
                DatabaseDataSet.Tables[1].Rows.Add(newrow);
            }
        }

        /// <summary>
        /// Copies one overhead-costs entry into table 5 (archive) or table 4 (live), converting
        /// U_Value the same way CreateCostsRow converts amounts.
        /// </summary>
        public void CreateOverheadCostsRow(bool archiveTable, ResourceOverheadCostsEntry entry) {
            DataRow newrow = archiveTable ? DatabaseDataSet.Tables[5].NewRow() : DatabaseDataSet.Tables[4].NewRow();

            newrow.SetField("Code", entry.Code);
            newrow.SetField("LineId", entry.LineId);
            newrow.SetField("Object", entry.Object);

            // Archive overhead rows always get LogInst 1; live rows leave it empty.
            if (archiveTable) {
                newrow.SetField("LogInst", 1);
            }

            newrow.SetField("U_LineNum", entry.U_LineNum);
            newrow.SetField("U_ResourceTimeType", entry.U_ResourceTimeType);
            newrow.SetField("U_OverheadTypeCode", entry.U_OverheadTypeCode);
            newrow.SetField("U_OverheadTypeName", entry.U_OverheadTypeName);
            newrow.SetField("U_OverheadType", entry.U_OverheadType);
            newrow.SetField("U_OverheadSubtype", entry.U_OverheadSubtype);

            // U_Value is the only field whose handling depends on the database type: it is written
            // as it is on Hana and converted to decimal with the invariant culture otherwise.
            if (DatabaseConnectionType == DatabaseType.Hana) {
                newrow.SetField("U_Value", entry.U_Value);
            } else {
                newrow.SetField("U_Value", Convert.ToDecimal(entry.U_Value, CultureInfo.InvariantCulture));
            }

            // Adds the finished row to the same table it was created from; any exception earlier
            // in the method means nothing is added.
            if (archiveTable) {
                DatabaseDataSet.Tables[5].Rows.Add(newrow);
            } else {
                DatabaseDataSet.Tables[4].Rows.Add(newrow);
            }
        }
    }
}
