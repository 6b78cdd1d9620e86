/*
 * Builds an in-memory DataSet of fourteen tables and fills it one row per call from entry objects.
 * Seven are working tables (OITC, ITC1, ITC2, ITC3, ITC5, ITC6, ITC7), and each has an archive
 * copy with the same column list. The constructor stores the database type and runs PrepareData,
 * which defines every table's columns and then adds the tables in a fixed order. That order puts
 * each working table at index 0 to 6 and its archive copy seven places later. Numeric columns are
 * Double for SQL and Decimal otherwise, and each row method converts values to match. Archive rows
 * also take a LogInst from RollOverManager.NextLogInstValues.
 */
using System;
using System.Data;
using System.Globalization;
using CylaLia.Core.Connection;
using DatabaseType = CylaLia.Core.Connection.DatabaseType;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver;



namespace CylaLia.ProcessForce.API.DynamicCosting.Common

{
    /// <summary>
    /// Only shapes and fills DataTables; no database connection appears here. The column schema is
    /// fixed at construction by the database type, so one instance serves one type, and the row
    /// methods read the same field to choose their value handling. No primary key, unique
    /// constraint or relation is declared on any table. Duplicate Code and LineId pairs are
    /// therefore accepted, and nothing inside the DataSet links a line row to its header row.
    /// </summary>
    internal class ItemCostingSqlData

    {

        /// <summary>
        /// Assigned only by PrepareDataSet, which runs once during construction, and never replaced
        /// afterwards because the setter is private. Rows added by the Create methods accumulate
        /// here and nothing in this class removes or clears them, so an instance reused for several
        /// entries keeps every earlier row. Callers that index Tables directly must follow the
        /// order set in PrepareDataSet.
        /// </summary>
        public DataSet DatabaseDataSet { get; private set; }

        /// <summary>
        /// Positions of the tables in DatabaseDataSet (see PrepareDataSet): the live header at 0 and
        /// its archive copy seven places later.
        /// </summary>
        public enum TableEnum
        {
            /// <summary>
            /// Index 0 is OITC, the first table PrepareDataSet adds. CreateHeaderRow uses the
            /// literal 0 rather than this member, so the two must be kept equal by hand.
            /// </summary>
            THeader = 0,
            /// <summary>
            /// AITC sits at 7 because seven working tables are added before it, so the offset
            /// equals their count. Adding a working table ahead of the archive block would shift
            /// this value and every literal archive index from 7 to 13 used by the row methods.
            /// </summary>
            LogTHeader = 7
        }



        /// <summary>
        /// Working tables, built by the Prepare methods and placed at DataSet indices 0 to 6 in the
        /// order header, costing details, coproducts, scraps, decimal rolled costs, overhead costs,
        /// costed BOM lines. These fields stay null until their Prepare method runs, which is why
        /// PrepareDataSet must come last.
        /// </summary>
        private DataTable HeaderDataTable;

        private DataTable CostingDetailsDataTable;

        private DataTable CoproductsDataTable;

        private DataTable ScrapsDataTable;

        private DataTable DecimalRolledCostsDataTable;

        private DataTable OverheadCostsDataTable;

        private DataTable CostedBomLinesDataTable;





        /// <summary>
        /// Archive copies at indices 7 to 13, in the same order as the working tables. Each is
        /// built in the same Prepare method as its working table with the same columns, so a row
        /// shaped for one fits the other. The row methods differ between the two only in the table
        /// index and in whether LogInst is set.
        /// </summary>
        private DataTable ArchiveHeaderDataTable;

        private DataTable ArchiveCostingDetailsDataTable;

        private DataTable ArchiveCoproductsDataTable;

        private DataTable ArchiveScrapsDataTable;

        private DataTable ArchiveDecimalRolledCostsDataTable;

        private DataTable ArchiveOverheadCostsDataTable;

        private DataTable ArchiveCostedBomLinesDataTable;



        /// <summary>
        /// Read by every Prepare method to pick Double or Decimal for numeric columns, and by every
        /// row method to pick matching value handling. It is assigned before PrepareData runs.
        /// Reading it any earlier would see default(DatabaseType) instead of the caller's type.
        /// </summary>
        private DatabaseType DatabaseConnectionType;



        /// <summary>
        /// Builds the full, empty schema at once, so DatabaseDataSet is ready for the row methods
        /// as soon as construction returns. The database type cannot be changed later; a different
        /// type needs a new instance.
        /// </summary>
        public ItemCostingSqlData(DatabaseType dbType)

        {

            // Must precede PrepareData, because every column type choice in the Prepare methods
            // reads this field.
            DatabaseConnectionType = dbType;

            PrepareData();

        }



        /// <summary>
        /// Runs the seven Prepare methods, each creating one working table and its archive copy,
        /// then assembles the DataSet. The seven table-building calls touch only their own fields
        /// and the database type, so their relative order does not matter. PrepareDataSet is
        /// different: it must run after all of them.
        /// </summary>
        private void PrepareData()

        {

            PrepareHeaderData();

            PrepareCostingDetailsData();

            PrepareCoproductsData();

            PrepareScrapsData();

            PrepareDecimalRolledCostsData();

            PrepareOverheadCostsData();

            PrepareCostedBomLinesData();

            // Must follow the seven calls above, since it reads the table fields they set. Moved
            // earlier, it would pass null tables to Tables.Add, which throws
            // ArgumentNullException.
            PrepareDataSet();

        }



        /// <summary>
        /// Fixes the table order that every row method relies on. Position in Tables comes purely
        /// from the order of the Add calls, and the row methods reach tables by number, not by
        /// name. A DataTable can belong to only one DataSet, so running this a second time would
        /// fail when it re-adds tables owned by the first DataSet.
        /// </summary>
        private void PrepareDataSet()

        {

            // Table names inside one DataSet must be unique. The fourteen names used here all
            // differ, so each Add below succeeds.
            DatabaseDataSet = new DataSet();



            DatabaseDataSet.Tables.Add(HeaderDataTable);

            DatabaseDataSet.Tables.Add(CostingDetailsDataTable);

            DatabaseDataSet.Tables.Add(CoproductsDataTable);

            DatabaseDataSet.Tables.Add(ScrapsDataTable);

            DatabaseDataSet.Tables.Add(DecimalRolledCostsDataTable);

            DatabaseDataSet.Tables.Add(OverheadCostsDataTable);

            DatabaseDataSet.Tables.Add(CostedBomLinesDataTable);

            // Indices 7 to 13 are the archive copies in the same order, so every archive index is
            // its working index plus seven; for example, scraps at 3 has its archive at 10.
            DatabaseDataSet.Tables.Add(ArchiveHeaderDataTable);

            DatabaseDataSet.Tables.Add(ArchiveCostingDetailsDataTable);

            DatabaseDataSet.Tables.Add(ArchiveCoproductsDataTable);

            DatabaseDataSet.Tables.Add(ArchiveScrapsDataTable);

            DatabaseDataSet.Tables.Add(ArchiveDecimalRolledCostsDataTable);

            DatabaseDataSet.Tables.Add(ArchiveOverheadCostsDataTable);

            DatabaseDataSet.Tables.Add(ArchiveCostedBomLinesDataTable);



        }



        /// <summary>
        /// Defines the header table OITC and its archive AITC with 21 identical columns. LogInst
        /// exists in both, but CreateHeaderRow fills it only for archive rows. In working rows it
        /// stays DBNull, because no default value is set. U_OptCostBatchSize is the only numeric
        /// column here whose type depends on the database type; the integer and date columns are
        /// fixed.
        /// </summary>
        private void PrepareHeaderData()

        {

            // The table name identifies the table to code that reads DatabaseDataSet by name; the
            // row methods in this class ignore it and use indices.
            HeaderDataTable = new DataTable("OITC");

            HeaderDataTable.Columns.Add("Code", typeof(String));

            HeaderDataTable.Columns.Add("Name", typeof(String));

            HeaderDataTable.Columns.Add("DocEntry", typeof(Int32));

            HeaderDataTable.Columns.Add("Canceled", typeof(String));

            HeaderDataTable.Columns.Add("Object", typeof(string));

            HeaderDataTable.Columns.Add("LogInst", typeof(Int32));

            HeaderDataTable.Columns.Add("UserSign", typeof(Int32));

            HeaderDataTable.Columns.Add("Transfered", typeof(String));

            HeaderDataTable.Columns.Add("CreateDate", typeof(DateTime));

            // CreateTime and UpdateTime are 16-bit integers, unlike the Int32 DocEntry and
            // UserSign, so only values from -32768 to 32767 fit these columns.
            HeaderDataTable.Columns.Add("CreateTime", typeof(short));

            HeaderDataTable.Columns.Add("UpdateDate", typeof(DateTime));

            HeaderDataTable.Columns.Add("UpdateTime", typeof(short));

            HeaderDataTable.Columns.Add("DataSource", typeof(String));

            HeaderDataTable.Columns.Add("U_PFVersion", typeof(String));

            HeaderDataTable.Columns.Add("U_PFDBVersion", typeof(String));

            HeaderDataTable.Columns.Add("U_ItemCode", typeof(String));

            HeaderDataTable.Columns.Add("U_RevCode", typeof(String));

            HeaderDataTable.Columns.Add("U_CostCategoryCode", typeof(String));

            HeaderDataTable.Columns.Add("U_Sorting", typeof(String));

            // For SQL the batch size is held as Double, and any other database type gets Decimal.
            // CreateHeaderRow repeats the same test on the same field, so the branch it takes
            // always matches this column's type.
            if (DatabaseConnectionType == DatabaseType.SQL)

                HeaderDataTable.Columns.Add("U_OptCostBatchSize", typeof(Double));

            else

                HeaderDataTable.Columns.Add("U_OptCostBatchSize", typeof(Decimal));

            HeaderDataTable.Columns.Add("U_SavedCostedBomConf", typeof(String));



            // The archive header repeats every OITC column in the same order, including the same
            // Double or Decimal choice. That lets CreateHeaderRow fill either table with one code
            // path.
            ArchiveHeaderDataTable = new DataTable("AITC");

            ArchiveHeaderDataTable.Columns.Add("Code", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("Name", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("DocEntry", typeof(Int32));

            ArchiveHeaderDataTable.Columns.Add("Canceled", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("Object", typeof(string));

            ArchiveHeaderDataTable.Columns.Add("LogInst", typeof(Int32));

            ArchiveHeaderDataTable.Columns.Add("UserSign", typeof(Int32));

            ArchiveHeaderDataTable.Columns.Add("Transfered", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("CreateDate", typeof(DateTime));

            ArchiveHeaderDataTable.Columns.Add("CreateTime", typeof(short));

            ArchiveHeaderDataTable.Columns.Add("UpdateDate", typeof(DateTime));

            ArchiveHeaderDataTable.Columns.Add("UpdateTime", typeof(short));

            ArchiveHeaderDataTable.Columns.Add("DataSource", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("U_PFVersion", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("U_PFDBVersion", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("U_ItemCode", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("U_RevCode", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("U_CostCategoryCode", typeof(String));

            ArchiveHeaderDataTable.Columns.Add("U_Sorting", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

                ArchiveHeaderDataTable.Columns.Add("U_OptCostBatchSize", typeof(Double));

            else

                ArchiveHeaderDataTable.Columns.Add("U_OptCostBatchSize", typeof(Decimal));

            ArchiveHeaderDataTable.Columns.Add("U_SavedCostedBomConf", typeof(String));



        }



        /// <summary>
        /// Defines ITC1 and its archive AITC1: key and descriptive columns, thirteen cost columns
        /// typed by database type, then U_Remarks. The thirteen columns have the same names in both
        /// branches; only their .NET type differs. A column renamed in one branch must also be
        /// renamed in the other and in CreateCostingDetailsRow, or SetField there throws
        /// ArgumentException for an unknown column.
        /// </summary>
        private void PrepareCostingDetailsData()

        {

            CostingDetailsDataTable = new DataTable("ITC1");

            CostingDetailsDataTable.Columns.Add("Code", typeof(String));

            CostingDetailsDataTable.Columns.Add("LineId", typeof(Int32));

            CostingDetailsDataTable.Columns.Add("Object", typeof(string));

            CostingDetailsDataTable.Columns.Add("LogInst", typeof(Int32));

            CostingDetailsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            CostingDetailsDataTable.Columns.Add("U_Use", typeof(String));

            CostingDetailsDataTable.Columns.Add("U_WhsCode", typeof(String));

            CostingDetailsDataTable.Columns.Add("U_Type", typeof(String));

            CostingDetailsDataTable.Columns.Add("U_PriceList", typeof(String));

            // SQL gets Double for all thirteen cost columns; any other type gets Decimal for all
            // of them.
            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                CostingDetailsDataTable.Columns.Add("U_WhenZero", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_ItemCost", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_FixOH", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_FixOHPrct", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_FixOHPrctCost", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_FixOHOther", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_FixOHSubTotal", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_VarOH", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_VarOHPrct", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_VarOHPrctCost", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_VarOHOther", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_VarOHSubTotal", typeof(Double));

                CostingDetailsDataTable.Columns.Add("U_Total", typeof(Double));

            }

            else

            {

                CostingDetailsDataTable.Columns.Add("U_WhenZero", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_ItemCost", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_FixOH", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_FixOHPrct", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_FixOHPrctCost", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_FixOHOther", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_FixOHSubTotal", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_VarOH", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_VarOHPrct", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_VarOHPrctCost", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_VarOHOther", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_VarOHSubTotal", typeof(Decimal));

                CostingDetailsDataTable.Columns.Add("U_Total", typeof(Decimal));

            }

            // Added after the branch, so it comes last in both variants and the column order is
            // the same for SQL and non-SQL schemas.
            CostingDetailsDataTable.Columns.Add("U_Remarks", typeof(String));



            // Archive twin of ITC1 with the same thirteen cost columns and the same type choice;
            // CreateCostingDetailsRow reaches it at index 8.
            ArchiveCostingDetailsDataTable = new DataTable("AITC1");

            ArchiveCostingDetailsDataTable.Columns.Add("Code", typeof(String));

            ArchiveCostingDetailsDataTable.Columns.Add("LineId", typeof(Int32));

            ArchiveCostingDetailsDataTable.Columns.Add("Object", typeof(string));

            ArchiveCostingDetailsDataTable.Columns.Add("LogInst", typeof(Int32));

            ArchiveCostingDetailsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            ArchiveCostingDetailsDataTable.Columns.Add("U_Use", typeof(String));

            ArchiveCostingDetailsDataTable.Columns.Add("U_WhsCode", typeof(String));

            ArchiveCostingDetailsDataTable.Columns.Add("U_Type", typeof(String));

            ArchiveCostingDetailsDataTable.Columns.Add("U_PriceList", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                ArchiveCostingDetailsDataTable.Columns.Add("U_WhenZero", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_ItemCost", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOH", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOHPrct", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOHPrctCost", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOHOther", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOHSubTotal", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOH", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOHPrct", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOHPrctCost", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOHOther", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOHSubTotal", typeof(Double));

                ArchiveCostingDetailsDataTable.Columns.Add("U_Total", typeof(Double));

            }

            else

            {

                ArchiveCostingDetailsDataTable.Columns.Add("U_WhenZero", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_ItemCost", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOH", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOHPrct", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOHPrctCost", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOHOther", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_FixOHSubTotal", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOH", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOHPrct", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOHPrctCost", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOHOther", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_VarOHSubTotal", typeof(Decimal));

                ArchiveCostingDetailsDataTable.Columns.Add("U_Total", typeof(Decimal));

            }

            ArchiveCostingDetailsDataTable.Columns.Add("U_Remarks", typeof(String));

        }



        /// <summary>
        /// Defines ITC2 and AITC2. The column list, including the thirteen numeric columns between
        /// U_PriceList and U_Remarks, is identical to the scrap tables in PrepareScrapsData. As a
        /// result, the coproduct and scrap row methods set the same columns.
        /// </summary>
        private void PrepareCoproductsData()

        {

            CoproductsDataTable = new DataTable("ITC2");

            CoproductsDataTable.Columns.Add("Code", typeof(String));

            CoproductsDataTable.Columns.Add("LineId", typeof(Int32));

            CoproductsDataTable.Columns.Add("Object", typeof(string));

            CoproductsDataTable.Columns.Add("LogInst", typeof(Int32));

            CoproductsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            CoproductsDataTable.Columns.Add("U_Use", typeof(String));

            CoproductsDataTable.Columns.Add("U_WhsCode", typeof(String));

            // U_SequenceNo is Int32 here, while the column of the same name in the costed BOM line
            // tables is String, so values written to each must suit that table's type.
            CoproductsDataTable.Columns.Add("U_SequenceNo", typeof(Int32));

            CoproductsDataTable.Columns.Add("U_ItemCode", typeof(String));

            CoproductsDataTable.Columns.Add("U_Type", typeof(String));

            CoproductsDataTable.Columns.Add("U_PriceList", typeof(String));

            // SQL gets Double for each of the thirteen numeric columns; any other database type
            // gets Decimal.
            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                CoproductsDataTable.Columns.Add("U_WhenZero", typeof(Double));

                CoproductsDataTable.Columns.Add("U_ItemCost", typeof(Double));

                CoproductsDataTable.Columns.Add("U_ItemCostPrct", typeof(Double));

                CoproductsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(Double));

                CoproductsDataTable.Columns.Add("U_RscCost", typeof(Double));

                CoproductsDataTable.Columns.Add("U_RscCostPrct", typeof(Double));

                CoproductsDataTable.Columns.Add("U_RscCostPrctValue", typeof(Double));

                CoproductsDataTable.Columns.Add("U_FixOH", typeof(Double));

                CoproductsDataTable.Columns.Add("U_FixOHPrct", typeof(Double));

                CoproductsDataTable.Columns.Add("U_FixOHPrctValue", typeof(Double));

                CoproductsDataTable.Columns.Add("U_VarOH", typeof(Double));

                CoproductsDataTable.Columns.Add("U_VarOHPrct", typeof(Double));

                CoproductsDataTable.Columns.Add("U_VarOHPrctValue", typeof(Double));

            }

            else

            {

                CoproductsDataTable.Columns.Add("U_WhenZero", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_ItemCost", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_ItemCostPrct", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_RscCost", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_RscCostPrct", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_RscCostPrctValue", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_FixOH", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_FixOHPrct", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_FixOHPrctValue", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_VarOH", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_VarOHPrct", typeof(Decimal));

                CoproductsDataTable.Columns.Add("U_VarOHPrctValue", typeof(Decimal));

            }

            CoproductsDataTable.Columns.Add("U_Remarks", typeof(String));



            // Archive twin of ITC2, reached at index 9 by CreateCoproductRow.
            ArchiveCoproductsDataTable = new DataTable("AITC2");

            ArchiveCoproductsDataTable.Columns.Add("Code", typeof(String));

            ArchiveCoproductsDataTable.Columns.Add("LineId", typeof(Int32));

            ArchiveCoproductsDataTable.Columns.Add("Object", typeof(string));

            ArchiveCoproductsDataTable.Columns.Add("LogInst", typeof(Int32));

            ArchiveCoproductsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            ArchiveCoproductsDataTable.Columns.Add("U_Use", typeof(String));

            ArchiveCoproductsDataTable.Columns.Add("U_WhsCode", typeof(String));

            ArchiveCoproductsDataTable.Columns.Add("U_SequenceNo", typeof(Int32));

            ArchiveCoproductsDataTable.Columns.Add("U_ItemCode", typeof(String));

            ArchiveCoproductsDataTable.Columns.Add("U_Type", typeof(String));

            ArchiveCoproductsDataTable.Columns.Add("U_PriceList", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                ArchiveCoproductsDataTable.Columns.Add("U_WhenZero", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_ItemCost", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_ItemCostPrct", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_RscCost", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_RscCostPrct", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_RscCostPrctValue", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_FixOH", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_FixOHPrct", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_FixOHPrctValue", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_VarOH", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_VarOHPrct", typeof(Double));

                ArchiveCoproductsDataTable.Columns.Add("U_VarOHPrctValue", typeof(Double));

            }

            else

            {

                ArchiveCoproductsDataTable.Columns.Add("U_WhenZero", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_ItemCost", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_ItemCostPrct", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_RscCost", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_RscCostPrct", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_RscCostPrctValue", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_FixOH", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_FixOHPrct", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_FixOHPrctValue", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_VarOH", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_VarOHPrct", typeof(Decimal));

                ArchiveCoproductsDataTable.Columns.Add("U_VarOHPrctValue", typeof(Decimal));

            }

            ArchiveCoproductsDataTable.Columns.Add("U_Remarks", typeof(String));

        }



        /// <summary>
        /// Defines ITC3 and AITC3 with the same columns and type choices as the coproduct tables;
        /// only the table names differ.
        /// </summary>
        private void PrepareScrapsData()

        {

            ScrapsDataTable = new DataTable("ITC3");

            ScrapsDataTable.Columns.Add("Code", typeof(String));

            ScrapsDataTable.Columns.Add("LineId", typeof(Int32));

            ScrapsDataTable.Columns.Add("Object", typeof(string));

            ScrapsDataTable.Columns.Add("LogInst", typeof(Int32));

            ScrapsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            ScrapsDataTable.Columns.Add("U_Use", typeof(String));

            ScrapsDataTable.Columns.Add("U_WhsCode", typeof(String));

            ScrapsDataTable.Columns.Add("U_SequenceNo", typeof(Int32));

            ScrapsDataTable.Columns.Add("U_ItemCode", typeof(String));

            ScrapsDataTable.Columns.Add("U_Type", typeof(String));

            ScrapsDataTable.Columns.Add("U_PriceList", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                ScrapsDataTable.Columns.Add("U_WhenZero", typeof(Double));

                ScrapsDataTable.Columns.Add("U_ItemCost", typeof(Double));

                ScrapsDataTable.Columns.Add("U_ItemCostPrct", typeof(Double));

                ScrapsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(Double));

                ScrapsDataTable.Columns.Add("U_RscCost", typeof(Double));

                ScrapsDataTable.Columns.Add("U_RscCostPrct", typeof(Double));

                ScrapsDataTable.Columns.Add("U_RscCostPrctValue", typeof(Double));

                ScrapsDataTable.Columns.Add("U_FixOH", typeof(Double));

                ScrapsDataTable.Columns.Add("U_FixOHPrct", typeof(Double));

                ScrapsDataTable.Columns.Add("U_FixOHPrctValue", typeof(Double));

                ScrapsDataTable.Columns.Add("U_VarOH", typeof(Double));

                ScrapsDataTable.Columns.Add("U_VarOHPrct", typeof(Double));

                ScrapsDataTable.Columns.Add("U_VarOHPrctValue", typeof(Double));

            }

            else

            {

                ScrapsDataTable.Columns.Add("U_WhenZero", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_ItemCost", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_ItemCostPrct", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_RscCost", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_RscCostPrct", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_RscCostPrctValue", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_FixOH", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_FixOHPrct", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_FixOHPrctValue", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_VarOH", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_VarOHPrct", typeof(Decimal));

                ScrapsDataTable.Columns.Add("U_VarOHPrctValue", typeof(Decimal));

            }

            ScrapsDataTable.Columns.Add("U_Remarks", typeof(String));



            // Archive twin of ITC3, reached at index 10 by CreateScrapRow.
            ArchiveScrapsDataTable = new DataTable("AITC3");

            ArchiveScrapsDataTable.Columns.Add("Code", typeof(String));

            ArchiveScrapsDataTable.Columns.Add("LineId", typeof(Int32));

            ArchiveScrapsDataTable.Columns.Add("Object", typeof(string));

            ArchiveScrapsDataTable.Columns.Add("LogInst", typeof(Int32));

            ArchiveScrapsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            ArchiveScrapsDataTable.Columns.Add("U_Use", typeof(String));

            ArchiveScrapsDataTable.Columns.Add("U_WhsCode", typeof(String));

            ArchiveScrapsDataTable.Columns.Add("U_SequenceNo", typeof(Int32));

            ArchiveScrapsDataTable.Columns.Add("U_ItemCode", typeof(String));

            ArchiveScrapsDataTable.Columns.Add("U_Type", typeof(String));

            ArchiveScrapsDataTable.Columns.Add("U_PriceList", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                ArchiveScrapsDataTable.Columns.Add("U_WhenZero", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_ItemCost", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_ItemCostPrct", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_RscCost", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_RscCostPrct", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_RscCostPrctValue", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_FixOH", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_FixOHPrct", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_FixOHPrctValue", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_VarOH", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_VarOHPrct", typeof(Double));

                ArchiveScrapsDataTable.Columns.Add("U_VarOHPrctValue", typeof(Double));

            }

            else

            {

                ArchiveScrapsDataTable.Columns.Add("U_WhenZero", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_ItemCost", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_ItemCostPrct", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_ItemCostPrctValue", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_RscCost", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_RscCostPrct", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_RscCostPrctValue", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_FixOH", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_FixOHPrct", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_FixOHPrctValue", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_VarOH", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_VarOHPrct", typeof(Decimal));

                ArchiveScrapsDataTable.Columns.Add("U_VarOHPrctValue", typeof(Decimal));

            }

            ArchiveScrapsDataTable.Columns.Add("U_Remarks", typeof(String));

        }



        /// <summary>
        /// Defines ITC5 and AITC5. Unlike the other line tables, every cost column here is a String
        /// for both database types. There are twenty of them: groups ATL, LL, CA and TC, each with
        /// Material, Resources, FixOH, VarOH and Total. No branch on the database type appears, and
        /// CreateRolledCostsPrecisionRow stores the entry values without conversion.
        /// </summary>
        private void PrepareDecimalRolledCostsData()

        {

            DecimalRolledCostsDataTable = new DataTable("ITC5");

            DecimalRolledCostsDataTable.Columns.Add("Code", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("LineId", typeof(Int32));

            DecimalRolledCostsDataTable.Columns.Add("Object", typeof(string));

            DecimalRolledCostsDataTable.Columns.Add("LogInst", typeof(Int32));

            DecimalRolledCostsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            DecimalRolledCostsDataTable.Columns.Add("U_Use", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_RtgCode", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_WhsCode", typeof(String));

            // String, not numeric: whatever the entry supplies is stored as text, and no Decimal
            // conversion is applied for non-SQL databases.
            DecimalRolledCostsDataTable.Columns.Add("U_ATLMaterial", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_ATLResources", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_ATLFixOH", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_ATLVarOH", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_ATLTotal", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_LLMaterial", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_LLResources", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_LLFixOH", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_LLVarOH", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_LLTotal", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_CAMaterial", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_CAResources", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_CAFixOH", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_CAVarOH", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_CATotal", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_TCMaterial", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_TCResources", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_TCFixOH", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_TCVarOH", typeof(String));

            DecimalRolledCostsDataTable.Columns.Add("U_TCTotal", typeof(String));



            // Archive twin of ITC5 at index 11, with the same twenty String cost columns.
            ArchiveDecimalRolledCostsDataTable = new DataTable("AITC5");

            ArchiveDecimalRolledCostsDataTable.Columns.Add("Code", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("LineId", typeof(Int32));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("Object", typeof(string));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("LogInst", typeof(Int32));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_Use", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_RtgCode", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_WhsCode", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_ATLMaterial", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_ATLResources", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_ATLFixOH", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_ATLVarOH", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_ATLTotal", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_LLMaterial", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_LLResources", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_LLFixOH", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_LLVarOH", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_LLTotal", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_CAMaterial", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_CAResources", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_CAFixOH", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_CAVarOH", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_CATotal", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_TCMaterial", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_TCResources", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_TCFixOH", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_TCVarOH", typeof(String));

            ArchiveDecimalRolledCostsDataTable.Columns.Add("U_TCTotal", typeof(String));

        }



        /// <summary>
        /// Defines ITC6 and AITC6: line keys, warehouse, four overhead descriptor strings and one
        /// numeric U_Value typed by database type. These tables have no U_Use, U_Type or U_Remarks
        /// column, so CreateOverheadCostsRow sets none of them.
        /// </summary>
        private void PrepareOverheadCostsData()

        {

            OverheadCostsDataTable = new DataTable("ITC6");

            OverheadCostsDataTable.Columns.Add("Code", typeof(String));

            OverheadCostsDataTable.Columns.Add("LineId", typeof(Int32));

            OverheadCostsDataTable.Columns.Add("Object", typeof(string));

            OverheadCostsDataTable.Columns.Add("LogInst", typeof(Int32));

            OverheadCostsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            OverheadCostsDataTable.Columns.Add("U_WhsCode", typeof(String));

            OverheadCostsDataTable.Columns.Add("U_OverheadTypeCode", typeof(String));

            OverheadCostsDataTable.Columns.Add("U_OverheadTypeName", typeof(String));

            OverheadCostsDataTable.Columns.Add("U_OverheadType", typeof(String));

            OverheadCostsDataTable.Columns.Add("U_OverheadSubtype", typeof(String));

            // U_Value is the only non-integer number in this table: Double for SQL, Decimal
            // otherwise.
            if (DatabaseConnectionType == DatabaseType.SQL)

                OverheadCostsDataTable.Columns.Add("U_Value", typeof(Double));

            else

                OverheadCostsDataTable.Columns.Add("U_Value", typeof(Decimal));



            // Archive twin of ITC6 at index 12, with the same U_Value type choice.
            ArchiveOverheadCostsDataTable = new DataTable("AITC6");

            ArchiveOverheadCostsDataTable.Columns.Add("Code", typeof(String));

            ArchiveOverheadCostsDataTable.Columns.Add("LineId", typeof(Int32));

            ArchiveOverheadCostsDataTable.Columns.Add("Object", typeof(string));

            ArchiveOverheadCostsDataTable.Columns.Add("LogInst", typeof(Int32));

            ArchiveOverheadCostsDataTable.Columns.Add("U_LineNum", typeof(Int32));

            ArchiveOverheadCostsDataTable.Columns.Add("U_WhsCode", typeof(String));

            ArchiveOverheadCostsDataTable.Columns.Add("U_OverheadTypeCode", typeof(String));

            ArchiveOverheadCostsDataTable.Columns.Add("U_OverheadTypeName", typeof(String));

            ArchiveOverheadCostsDataTable.Columns.Add("U_OverheadType", typeof(String));

            ArchiveOverheadCostsDataTable.Columns.Add("U_OverheadSubtype", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

                ArchiveOverheadCostsDataTable.Columns.Add("U_Value", typeof(Double));

            else

                ArchiveOverheadCostsDataTable.Columns.Add("U_Value", typeof(Decimal));





        }



        /// <summary>
        /// Defines ITC7 and AITC7, the widest pair. They hold identifying and hierarchy columns, a
        /// quantity, resource time fields, costing settings and twenty numeric ATL, LL, CA and TC
        /// cost columns ending in Ex. Three places choose Double or Decimal by database type:
        /// U_QuantityEx, U_RscTimeQty and the twenty-column block. Unlike the other line tables,
        /// these have no U_Remarks column.
        /// </summary>
        private void PrepareCostedBomLinesData()

        {

            CostedBomLinesDataTable = new DataTable("ITC7");

            CostedBomLinesDataTable.Columns.Add("Code", typeof(String));

            CostedBomLinesDataTable.Columns.Add("LineId", typeof(Int32));

            CostedBomLinesDataTable.Columns.Add("Object", typeof(string));

            CostedBomLinesDataTable.Columns.Add("LogInst", typeof(Int32));

            CostedBomLinesDataTable.Columns.Add("U_LineNum", typeof(Int32));

            // U_LineLevel is Int16, and CreateCostedBomLinesRow converts the entry value with
            // Convert.ToInt16 before storing it.
            CostedBomLinesDataTable.Columns.Add("U_LineLevel", typeof(Int16));

            CostedBomLinesDataTable.Columns.Add("U_LineType", typeof(String));

            // U_Guid, U_ParentGuid and U_ParentBomGuid are plain strings. Nothing in this table
            // checks that a parent GUID matches another row's U_Guid.
            CostedBomLinesDataTable.Columns.Add("U_Guid", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_ParentGuid", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_ParentBomGuid", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_BomCode", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_ParentBomCode", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_BomItemType", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_BomLineNo", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_ItemCode", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_RtgCode", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_RtgLineNo", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_OprCode", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_OprLineNo", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_SequenceNo", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_RscCode", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_RevCode", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_WhsCode", typeof(String));

            // Quantity column typed by database type like the cost block below; the row method
            // tests the type again at the same point.
            if (DatabaseConnectionType == DatabaseType.SQL)

                CostedBomLinesDataTable.Columns.Add("U_QuantityEx", typeof(Double));

            else

                CostedBomLinesDataTable.Columns.Add("U_QuantityEx", typeof(Decimal));

            CostedBomLinesDataTable.Columns.Add("U_InventoryUoM", typeof(String));

            // U_RscTime, U_RscTimeInSec and U_RscTimeRate stay String for every database type,
            // while U_RscTimeQty between them is numeric.
            CostedBomLinesDataTable.Columns.Add("U_RscTime", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_RscTimeInSec", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

                CostedBomLinesDataTable.Columns.Add("U_RscTimeQty", typeof(Double));

            else

                CostedBomLinesDataTable.Columns.Add("U_RscTimeQty", typeof(Decimal));

            CostedBomLinesDataTable.Columns.Add("U_RscTimeRate", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_CostingType", typeof(String));

            CostedBomLinesDataTable.Columns.Add("U_CostingPriceListId", typeof(String));

            // Twenty Ex cost columns: Double for SQL, Decimal otherwise. Their names mirror the
            // String columns of ITC5 plus an Ex suffix, but here the values are numeric.
            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                CostedBomLinesDataTable.Columns.Add("U_ATLMaterialEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_ATLResourcesEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_ATLFixOHEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_ATLVarOHEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_ATLTotalEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_LLMaterialEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_LLResourcesEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_LLFixOHEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_LLVarOHEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_LLTotalEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_CAMaterialEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_CAResourcesEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_CAFixOHEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_CAVarOHEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_CATotalEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_TCMaterialEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_TCResourcesEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_TCFixOHEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_TCVarOHEx", typeof(Double));

                CostedBomLinesDataTable.Columns.Add("U_TCTotalEx", typeof(Double));

            }

            else

            {

                CostedBomLinesDataTable.Columns.Add("U_ATLMaterialEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_ATLResourcesEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_ATLFixOHEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_ATLVarOHEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_ATLTotalEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_LLMaterialEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_LLResourcesEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_LLFixOHEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_LLVarOHEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_LLTotalEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_CAMaterialEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_CAResourcesEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_CAFixOHEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_CAVarOHEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_CATotalEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_TCMaterialEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_TCResourcesEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_TCFixOHEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_TCVarOHEx", typeof(Decimal));

                CostedBomLinesDataTable.Columns.Add("U_TCTotalEx", typeof(Decimal));

            }





            // Archive twin of ITC7 at index 13, with the same column order and the same three type
            // choices.
            ArchiveCostedBomLinesDataTable = new DataTable("AITC7");

            ArchiveCostedBomLinesDataTable.Columns.Add("Code", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("LineId", typeof(Int32));

            ArchiveCostedBomLinesDataTable.Columns.Add("Object", typeof(string));

            ArchiveCostedBomLinesDataTable.Columns.Add("LogInst", typeof(Int32));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_LineNum", typeof(Int32));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_LineLevel", typeof(Int16));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_LineType", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_Guid", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_ParentGuid", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_ParentBomGuid", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_BomCode", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_ParentBomCode", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_BomItemType", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_BomLineNo", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_ItemCode", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_RtgCode", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_RtgLineNo", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_OprCode", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_OprLineNo", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_SequenceNo", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_RscCode", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_RevCode", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_WhsCode", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

                ArchiveCostedBomLinesDataTable.Columns.Add("U_QuantityEx", typeof(Double));

            else

                ArchiveCostedBomLinesDataTable.Columns.Add("U_QuantityEx", typeof(Decimal));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_InventoryUoM", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_RscTime", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_RscTimeInSec", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

                ArchiveCostedBomLinesDataTable.Columns.Add("U_RscTimeQty", typeof(Double));

            else

                ArchiveCostedBomLinesDataTable.Columns.Add("U_RscTimeQty", typeof(Decimal));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_RscTimeRate", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_CostingType", typeof(String));

            ArchiveCostedBomLinesDataTable.Columns.Add("U_CostingPriceListId", typeof(String));

            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLMaterialEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLResourcesEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLFixOHEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLVarOHEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLTotalEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLMaterialEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLResourcesEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLFixOHEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLVarOHEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLTotalEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CAMaterialEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CAResourcesEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CAFixOHEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CAVarOHEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CATotalEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCMaterialEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCResourcesEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCFixOHEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCVarOHEx", typeof(Double));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCTotalEx", typeof(Double));

            }

            else

            {

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLMaterialEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLResourcesEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLFixOHEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLVarOHEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_ATLTotalEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLMaterialEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLResourcesEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLFixOHEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLVarOHEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_LLTotalEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CAMaterialEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CAResourcesEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CAFixOHEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CAVarOHEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_CATotalEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCMaterialEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCResourcesEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCFixOHEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCVarOHEx", typeof(Decimal));

                ArchiveCostedBomLinesDataTable.Columns.Add("U_TCTotalEx", typeof(Decimal));

            }



        }



        /// <summary>
        /// Copies one HeaderEntry into a new row of OITC (index 0), or of AITC (index 7) when
        /// archiveTable is true. NewRow gives the row the table's columns, SetField fills it field
        /// by field, and Rows.Add attaches it at the end. Until that Add, the row is detached and
        /// invisible to readers of DatabaseDataSet. SetField stores a null reference as DBNull.
        /// </summary>
        public void CreateHeaderRow(bool archiveTable, HeaderEntry entry)

        {

            // The same boolean picks the table here and again at the end. Both places use the
            // literals 7 and 0, which must match the Add order in PrepareDataSet.
            DataRow row = archiveTable ? DatabaseDataSet.Tables[7].NewRow() : DatabaseDataSet.Tables[0].NewRow();

            row.SetField("Code", entry.Code);

            row.SetField("Name", entry.Name);

            row.SetField("DocEntry", entry.DocEntry);

            row.SetField("Canceled", entry.Canceled);

            row.SetField("Object", entry.Object);

            // LogInst is written only for archive rows; a working-table row leaves it DBNull.
            if (archiveTable)

            {

                // The value comes from the shared RollOverManager.NextLogInstValues, looked up by
                // the header's Code. If it maps Code "A1" to 4, the archive row gets LogInst 4; a
                // Code not in it gets 1. The line row methods do the same lookup with the line's
                // Code. Archive lines whose Code matches the header's therefore get the same
                // LogInst while the map is unchanged.
                if (RollOverManager.NextLogInstValues.ContainsKey(entry.Code))
                    row.SetField("LogInst", RollOverManager.NextLogInstValues[entry.Code]);
                else
                    row.SetField("LogInst", 1);

            }

            // These copy straight through. Their column types decide what values the row accepts:
            // Int32 for UserSign, DateTime for the dates, Int16 for the times and String for the
            // rest.
            row.SetField("UserSign", entry.UserSign);

            row.SetField("Transfered", entry.Transfered);

            row.SetField("CreateDate", entry.CreateDate);

            row.SetField("CreateTime", entry.CreateTime);

            row.SetField("UpdateDate", entry.UpdateDate);

            row.SetField("UpdateTime", entry.UpdateTime);

            row.SetField("DataSource", entry.DataSource);

            row.SetField("U_PFVersion", entry.U_PFVersion);

            row.SetField("U_PFDBVersion", entry.U_PFDBVersion);

            row.SetField("U_ItemCode", entry.U_ItemCode);

            row.SetField("U_RevCode", entry.U_RevCode);

            row.SetField("U_CostCategoryCode", entry.U_CostCategoryCode);

            row.SetField("U_Sorting", entry.U_Sorting);

            // For SQL the batch size goes unchanged into the Double column. Otherwise
            // Convert.ToDecimal with the invariant culture is applied. If the value is a string
            // such as "2.5", it parses as 2.5 even where the current culture writes decimals with
            // a comma. If it is null, the result is 0.
            if (DatabaseConnectionType == DatabaseType.SQL)

                row.SetField("U_OptCostBatchSize", entry.U_OptCostBatchSize);

            else

                row.SetField("U_OptCostBatchSize", Convert.ToDecimal(entry.U_OptCostBatchSize, CultureInfo.InvariantCulture));

            // Stored as given; a null becomes DBNull.
            row.SetField("U_SavedCostedBomConf", entry.U_SavedCostedBomConf);



            // Only here does the row join its table. If any SetField or conversion above throws,
            // nothing is added.
            if (archiveTable)

                DatabaseDataSet.Tables[7].Rows.Add(row);

            else

                DatabaseDataSet.Tables[0].Rows.Add(row);

        }



        /// <summary>
        /// Copies one CostingDetailsEntry into ITC1 (index 1) or its archive AITC1 (index 8),
        /// following the same NewRow, SetField, Rows.Add sequence as CreateHeaderRow. Apart from
        /// the LogInst rule, the only branching is in how the thirteen cost values are stored.
        /// </summary>
        public void CreateCostingDetailsRow(bool archiveTable, CostingDetailsEntry entry)

        {

            // Index 8 is the archive twin of index 1; the same two literals recur in the Add step
            // at the end.
            DataRow row = archiveTable ? DatabaseDataSet.Tables[8].NewRow() : DatabaseDataSet.Tables[1].NewRow();

            row.SetField("Code", entry.Code);

            row.SetField("LineId", entry.LineId);

            row.SetField("Object", entry.Object);

            // Archive rows take LogInst from RollOverManager.NextLogInstValues by this line's
            // Code, or 1 when the Code is absent; working rows leave it DBNull.
            if (archiveTable)

            {

                if (RollOverManager.NextLogInstValues.ContainsKey(entry.Code))
                    row.SetField("LogInst", RollOverManager.NextLogInstValues[entry.Code]);
                else
                    row.SetField("LogInst", 1);

            }

            row.SetField("U_LineNum", entry.U_LineNum);

            row.SetField("U_Use", entry.U_Use);

            row.SetField("U_WhsCode", entry.U_WhsCode);

            row.SetField("U_Type", entry.U_Type);

            row.SetField("U_PriceList", entry.U_PriceList);

            // SQL: the thirteen values go into the Double columns as they are.
            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                row.SetField("U_WhenZero", entry.U_WhenZero);

                row.SetField("U_ItemCost", entry.U_ItemCost);

                row.SetField("U_FixOH", entry.U_FixOH);

                row.SetField("U_FixOHPrct", entry.U_FixOHPrct);

                row.SetField("U_FixOHPrctCost", entry.U_FixOHPrctCost);

                row.SetField("U_FixOHOther", entry.U_FixOHOther);

                row.SetField("U_FixOHSubTotal", entry.U_FixOHSubTotal);

                row.SetField("U_VarOH", entry.U_VarOH);

                row.SetField("U_VarOHPrct", entry.U_VarOHPrct);

                row.SetField("U_VarOHPrctCost", entry.U_VarOHPrctCost);

                row.SetField("U_VarOHOther", entry.U_VarOHOther);

                row.SetField("U_VarOHSubTotal", entry.U_VarOHSubTotal);

                row.SetField("U_Total", entry.U_Total);

            }

            else

            {

                // Non-SQL: each value passes through Convert.ToDecimal with the invariant culture
                // before it is stored. A string "0.25" becomes 0.25m whatever the current culture,
                // and a null becomes 0. A double NaN or infinity makes the conversion throw
                // OverflowException, which stops the method before the row is added.
                row.SetField("U_WhenZero", Convert.ToDecimal(entry.U_WhenZero, CultureInfo.InvariantCulture));

                row.SetField("U_ItemCost", Convert.ToDecimal(entry.U_ItemCost, CultureInfo.InvariantCulture));

                row.SetField("U_FixOH", Convert.ToDecimal(entry.U_FixOH, CultureInfo.InvariantCulture));

                row.SetField("U_FixOHPrct", Convert.ToDecimal(entry.U_FixOHPrct, CultureInfo.InvariantCulture));

                row.SetField("U_FixOHPrctCost", Convert.ToDecimal(entry.U_FixOHPrctCost, CultureInfo.InvariantCulture));

                row.SetField("U_FixOHOther", Convert.ToDecimal(entry.U_FixOHOther, CultureInfo.InvariantCulture));

                row.SetField("U_FixOHSubTotal", Convert.ToDecimal(entry.U_FixOHSubTotal, CultureInfo.InvariantCulture));

                row.SetField("U_VarOH", Convert.ToDecimal(entry.U_VarOH, CultureInfo.InvariantCulture));

                row.SetField("U_VarOHPrct", Convert.ToDecimal(entry.U_VarOHPrct, CultureInfo.InvariantCulture));

                row.SetField("U_VarOHPrctCost", Convert.ToDecimal(entry.U_VarOHPrctCost, CultureInfo.InvariantCulture));

                row.SetField("U_VarOHOther", Convert.ToDecimal(entry.U_VarOHOther, CultureInfo.InvariantCulture));

                row.SetField("U_VarOHSubTotal", Convert.ToDecimal(entry.U_VarOHSubTotal, CultureInfo.InvariantCulture));

                row.SetField("U_Total", Convert.ToDecimal(entry.U_Total, CultureInfo.InvariantCulture));

            }

            // U_Remarks is a String column for every database type and is stored unchanged, with
            // null becoming DBNull.
            row.SetField("U_Remarks", entry.U_Remarks);



            // The row is attached only now, so an exception in any conversion above leaves both
            // tables unchanged.
            if (archiveTable)

                DatabaseDataSet.Tables[8].Rows.Add(row);

            else

                DatabaseDataSet.Tables[1].Rows.Add(row);

        }



        /// <summary>
        /// Copies one CoproductEntry into ITC2 (index 2) or AITC2 (index 9). It matches
        /// CreateScrapRow field for field, except that U_Use passes through Convert.ToChar here.
        /// </summary>
        public void CreateCoproductRow(bool archiveTable, CoproductEntry entry)

        {

            DataRow row = archiveTable ? DatabaseDataSet.Tables[9].NewRow() : DatabaseDataSet.Tables[2].NewRow();

            row.SetField("Code", entry.Code);

            row.SetField("LineId", entry.LineId);

            row.SetField("Object", entry.Object);

            // Archive-only LogInst from the shared map by Code, defaulting to 1 when the Code is
            // not present.
            if (archiveTable)

            {

                if (RollOverManager.NextLogInstValues.ContainsKey(entry.Code))
                    row.SetField("LogInst", RollOverManager.NextLogInstValues[entry.Code]);
                else
                    row.SetField("LogInst", 1);



            }

            row.SetField("U_LineNum", entry.U_LineNum);

            // U_Use goes through Convert.ToChar before it is stored. If the entry value is a
            // string, it must be exactly one character long. An empty or longer string makes
            // Convert.ToChar throw FormatException, and the row is never added.
            row.SetField("U_Use", Convert.ToChar(entry.U_Use));

            row.SetField("U_WhsCode", entry.U_WhsCode);

            // U_SequenceNo targets an Int32 column in this table.
            row.SetField("U_SequenceNo", entry.U_SequenceNo);

            row.SetField("U_ItemCode", entry.U_ItemCode);

            row.SetField("U_Type", entry.U_Type);

            row.SetField("U_PriceList", entry.U_PriceList);

            // SQL stores the thirteen values unchanged in the Double columns; the else branch
            // converts each one to Decimal.
            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                row.SetField("U_WhenZero", entry.U_WhenZero);

                row.SetField("U_ItemCost", entry.U_ItemCost);

                row.SetField("U_ItemCostPrct", entry.U_ItemCostPrct);

                row.SetField("U_ItemCostPrctValue", entry.U_ItemCostPrctValue);

                row.SetField("U_RscCost", entry.U_RscCost);

                row.SetField("U_RscCostPrct", entry.U_RscCostPrct);

                row.SetField("U_RscCostPrctValue", entry.U_RscCostPrctValue);

                row.SetField("U_FixOH", entry.U_FixOH);

                row.SetField("U_FixOHPrct", entry.U_FixOHPrct);

                row.SetField("U_FixOHPrctValue", entry.U_FixOHPrctValue);

                row.SetField("U_VarOH", entry.U_VarOH);

                row.SetField("U_VarOHPrct", entry.U_VarOHPrct);

                row.SetField("U_VarOHPrctValue", entry.U_VarOHPrctValue);

            }

            else

            {

                // Invariant-culture Convert.ToDecimal on each value, as in
                // CreateCostingDetailsRow. A string "12.5" gives 12.5m under any current culture,
                // and a null gives 0.
                row.SetField("U_WhenZero", Convert.ToDecimal(entry.U_WhenZero, CultureInfo.InvariantCulture));

                row.SetField("U_ItemCost", Convert.ToDecimal(entry.U_ItemCost, CultureInfo.InvariantCulture));

                row.SetField("U_ItemCostPrct", Convert.ToDecimal(entry.U_ItemCostPrct, CultureInfo.InvariantCulture));

                row.SetField("U_ItemCostPrctValue", Convert.ToDecimal(entry.U_ItemCostPrctValue, CultureInfo.InvariantCulture));

                row.SetField("U_RscCost", Convert.ToDecimal(entry.U_RscCost, CultureInfo.InvariantCulture));

                row.SetField("U_RscCostPrct", Convert.ToDecimal(entry.U_RscCostPrct, CultureInfo.InvariantCulture));

                row.SetField("U_RscCostPrctValue", Convert.ToDecimal(entry.U_RscCostPrctValue, CultureInfo.InvariantCulture));

                row.SetField("U_FixOH", Convert.ToDecimal(entry.U_FixOH, CultureInfo.InvariantCulture));

                row.SetField("U_FixOHPrct", Convert.ToDecimal(entry.U_FixOHPrct, CultureInfo.InvariantCulture));

                row.SetField("U_FixOHPrctValue", Convert.ToDecimal(entry.U_FixOHPrctValue, CultureInfo.InvariantCulture));

                row.SetField("U_VarOH", Convert.ToDecimal(entry.U_VarOH, CultureInfo.InvariantCulture));

                row.SetField("U_VarOHPrct", Convert.ToDecimal(entry.U_VarOHPrct, CultureInfo.InvariantCulture));

                row.SetField("U_VarOHPrctValue", Convert.ToDecimal(entry.U_VarOHPrctValue, CultureInfo.InvariantCulture));

            }

            row.SetField("U_Remarks", entry.U_Remarks);



            // Attached only after every field is set; a failed conversion above adds nothing.
            if (archiveTable)

                DatabaseDataSet.Tables[9].Rows.Add(row);

            else

                DatabaseDataSet.Tables[2].Rows.Add(row);

        }



        /// <summary>
        /// Copies one ScrapEntry into ITC3 (index 3) or AITC3 (index 10). The steps and the Double
        /// or Decimal handling match CreateCoproductRow. U_Use, however, is stored as given,
        /// without Convert.ToChar.
        /// </summary>
        public void CreateScrapRow(bool archiveTable, ScrapEntry entry)

        {

            DataRow row = archiveTable ? DatabaseDataSet.Tables[10].NewRow() : DatabaseDataSet.Tables[3].NewRow();

            row.SetField("Code", entry.Code);

            row.SetField("LineId", entry.LineId);

            row.SetField("Object", entry.Object);

            // LogInst is set for archive rows only, from the shared map by Code, or 1 when the
            // Code is absent.
            if (archiveTable)

            {

                if (RollOverManager.NextLogInstValues.ContainsKey(entry.Code))
                    row.SetField("LogInst", RollOverManager.NextLogInstValues[entry.Code]);
                else
                    row.SetField("LogInst", 1);



            }

            row.SetField("U_LineNum", entry.U_LineNum);

            // Stored as given, so no single-character requirement applies here, unlike
            // CreateCoproductRow.
            row.SetField("U_Use", entry.U_Use);

            row.SetField("U_WhsCode", entry.U_WhsCode);

            row.SetField("U_SequenceNo", entry.U_SequenceNo);

            row.SetField("U_ItemCode", entry.U_ItemCode);

            row.SetField("U_Type", entry.U_Type);

            row.SetField("U_PriceList", entry.U_PriceList);

            // Thirteen numeric values: unchanged for SQL, converted with Convert.ToDecimal under
            // the invariant culture for any other type.
            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                row.SetField("U_WhenZero", entry.U_WhenZero);

                row.SetField("U_ItemCost", entry.U_ItemCost);

                row.SetField("U_ItemCostPrct", entry.U_ItemCostPrct);

                row.SetField("U_ItemCostPrctValue", entry.U_ItemCostPrctValue);

                row.SetField("U_RscCost", entry.U_RscCost);

                row.SetField("U_RscCostPrct", entry.U_RscCostPrct);

                row.SetField("U_RscCostPrctValue", entry.U_RscCostPrctValue);

                row.SetField("U_FixOH", entry.U_FixOH);

                row.SetField("U_FixOHPrct", entry.U_FixOHPrct);

                row.SetField("U_FixOHPrctValue", entry.U_FixOHPrctValue);

                row.SetField("U_VarOH", entry.U_VarOH);

                row.SetField("U_VarOHPrct", entry.U_VarOHPrct);

                row.SetField("U_VarOHPrctValue", entry.U_VarOHPrctValue);

            }

            else

            {

                // Each conversion in this branch throws FormatException if a string value does not
                // parse as a number, for example "n/a". The row is then not added.
                row.SetField("U_WhenZero", Convert.ToDecimal(entry.U_WhenZero, CultureInfo.InvariantCulture));

                row.SetField("U_ItemCost", Convert.ToDecimal(entry.U_ItemCost, CultureInfo.InvariantCulture));

                row.SetField("U_ItemCostPrct", Convert.ToDecimal(entry.U_ItemCostPrct, CultureInfo.InvariantCulture));

                row.SetField("U_ItemCostPrctValue", Convert.ToDecimal(entry.U_ItemCostPrctValue, CultureInfo.InvariantCulture));

                row.SetField("U_RscCost", Convert.ToDecimal(entry.U_RscCost, CultureInfo.InvariantCulture));

                row.SetField("U_RscCostPrct", Convert.ToDecimal(entry.U_RscCostPrct, CultureInfo.InvariantCulture));

                row.SetField("U_RscCostPrctValue", Convert.ToDecimal(entry.U_RscCostPrctValue, CultureInfo.InvariantCulture));

                row.SetField("U_FixOH", Convert.ToDecimal(entry.U_FixOH, CultureInfo.InvariantCulture));

                row.SetField("U_FixOHPrct", Convert.ToDecimal(entry.U_FixOHPrct, CultureInfo.InvariantCulture));

                row.SetField("U_FixOHPrctValue", Convert.ToDecimal(entry.U_FixOHPrctValue, CultureInfo.InvariantCulture));

                row.SetField("U_VarOH", Convert.ToDecimal(entry.U_VarOH, CultureInfo.InvariantCulture));

                row.SetField("U_VarOHPrct", Convert.ToDecimal(entry.U_VarOHPrct, CultureInfo.InvariantCulture));

                row.SetField("U_VarOHPrctValue", Convert.ToDecimal(entry.U_VarOHPrctValue, CultureInfo.InvariantCulture));

            }

            row.SetField("U_Remarks", entry.U_Remarks);



            // Index 10 for the archive, 3 for the working table, matching the NewRow call above. A
            // row from one table's NewRow cannot be added to another table, so the two choices
            // must agree.
            if (archiveTable)

                DatabaseDataSet.Tables[10].Rows.Add(row);

            else

                DatabaseDataSet.Tables[3].Rows.Add(row);

        }



        /// <summary>
        /// Copies one RolledCostsPrecisionEntry into ITC5 (index 4) or AITC5 (index 11). All twenty
        /// cost fields go into String columns. Unlike the other line methods, there is no test of
        /// the database type and no Decimal conversion: values are stored as the entry holds them,
        /// with null becoming DBNull.
        /// </summary>
        public void CreateRolledCostsPrecisionRow(bool archiveTable, RolledCostsPrecisionEntry entry)

        {

            DataRow row = archiveTable ? DatabaseDataSet.Tables[11].NewRow() : DatabaseDataSet.Tables[4].NewRow();

            row.SetField("Code", entry.Code);

            row.SetField("LineId", entry.LineId);

            row.SetField("Object", entry.Object);

            // Archive rows only: LogInst from the shared map by Code, or 1 when the Code is
            // absent.
            if (archiveTable)

            {

                if (RollOverManager.NextLogInstValues.ContainsKey(entry.Code))
                    row.SetField("LogInst", RollOverManager.NextLogInstValues[entry.Code]);
                else
                    row.SetField("LogInst", 1);


            }

            row.SetField("U_LineNum", entry.U_LineNum);

            row.SetField("U_Use", entry.U_Use);

            row.SetField("U_RtgCode", entry.U_RtgCode);

            row.SetField("U_WhsCode", entry.U_WhsCode);

            // The ATL group comes first, then LL, CA and TC, each with Material, Resources, FixOH,
            // VarOH and Total. Columns are addressed by name, so the order of these calls does not
            // affect where values land.
            row.SetField("U_ATLMaterial", entry.U_ATLMaterial);

            row.SetField("U_ATLResources", entry.U_ATLResources);

            row.SetField("U_ATLFixOH", entry.U_ATLFixOH);

            row.SetField("U_ATLVarOH", entry.U_ATLVarOH);

            row.SetField("U_ATLTotal", entry.U_ATLTotal);

            row.SetField("U_LLMaterial", entry.U_LLMaterial);

            row.SetField("U_LLResources", entry.U_LLResources);

            row.SetField("U_LLFixOH", entry.U_LLFixOH);

            row.SetField("U_LLVarOH", entry.U_LLVarOH);

            row.SetField("U_LLTotal", entry.U_LLTotal);

            row.SetField("U_CAMaterial", entry.U_CAMaterial);

            row.SetField("U_CAResources", entry.U_CAResources);

            row.SetField("U_CAFixOH", entry.U_CAFixOH);

            row.SetField("U_CAVarOH", entry.U_CAVarOH);

            row.SetField("U_CATotal", entry.U_CATotal);

            row.SetField("U_TCMaterial", entry.U_TCMaterial);

            row.SetField("U_TCResources", entry.U_TCResources);

            row.SetField("U_TCFixOH", entry.U_TCFixOH);

            row.SetField("U_TCVarOH", entry.U_TCVarOH);

            row.SetField("U_TCTotal", entry.U_TCTotal);



            // Index 11 or 4, matching the NewRow call at the top.
            if (archiveTable)

                DatabaseDataSet.Tables[11].Rows.Add(row);

            else

                DatabaseDataSet.Tables[4].Rows.Add(row);

        }



        /// <summary>
        /// Copies one OverheadCostsEntry into ITC6 (index 5) or AITC6 (index 12). U_Value is the
        /// only value converted for non-SQL databases; the descriptor fields are strings stored
        /// unchanged.
        /// </summary>
        public void CreateOverheadCostsRow(bool archiveTable, OverheadCostsEntry entry)

        {

            DataRow row = archiveTable ? DatabaseDataSet.Tables[12].NewRow() : DatabaseDataSet.Tables[5].NewRow();

            row.SetField("Code", entry.Code);

            row.SetField("LineId", entry.LineId);

            row.SetField("Object", entry.Object);

            // Archive-only LogInst from the shared map by Code, or 1 when the Code is absent.
            if (archiveTable)

            {

                if (RollOverManager.NextLogInstValues.ContainsKey(entry.Code))
                    row.SetField("LogInst", RollOverManager.NextLogInstValues[entry.Code]);
                else
                    row.SetField("LogInst", 1);


            }

            row.SetField("U_LineNum", entry.U_LineNum);

            row.SetField("U_WhsCode", entry.U_WhsCode);

            row.SetField("U_OverheadTypeCode", entry.U_OverheadTypeCode);

            row.SetField("U_OverheadTypeName", entry.U_OverheadTypeName);

            row.SetField("U_OverheadType", entry.U_OverheadType);

            row.SetField("U_OverheadSubtype", entry.U_OverheadSubtype);

            // SQL keeps U_Value as given for the Double column. Otherwise Convert.ToDecimal with
            // the invariant culture is applied: a string "7.5" becomes 7.5m whatever the current
            // culture, and a null becomes 0.
            if (DatabaseConnectionType == DatabaseType.SQL)

                row.SetField("U_Value", entry.U_Value);

            else

                row.SetField("U_Value", Convert.ToDecimal(entry.U_Value, CultureInfo.InvariantCulture));



            // Index 12 or 5, matching the NewRow call above.
            if (archiveTable)

                DatabaseDataSet.Tables[12].Rows.Add(row);

            else

                DatabaseDataSet.Tables[5].Rows.Add(row);

        }



        /// <summary>
        /// Copies one CostedBomLineEntry into ITC7 (index 6) or AITC7 (index 13). U_LineLevel is
        /// converted to Int16 for every database type. For non-SQL types, U_QuantityEx,
        /// U_RscTimeQty and the twenty Ex cost values are also converted to Decimal with the
        /// invariant culture. Unlike the other line methods, this one has no U_Remarks to set.
        /// </summary>
        public void CreateCostedBomLinesRow(bool archiveTable, CostedBomLineEntry entry)

        {

            DataRow row = archiveTable ? DatabaseDataSet.Tables[13].NewRow() : DatabaseDataSet.Tables[6].NewRow();

            row.SetField("Code", entry.Code);

            row.SetField("LineId", entry.LineId);

            row.SetField("Object", entry.Object);

            // Archive rows only: LogInst from RollOverManager.NextLogInstValues by Code, falling
            // back to 1.
            if (archiveTable)

            {

                if (RollOverManager.NextLogInstValues.ContainsKey(entry.Code))
                    row.SetField("LogInst", RollOverManager.NextLogInstValues[entry.Code]);
                else
                    row.SetField("LogInst", 1);

            }

            row.SetField("U_LineNum", entry.U_LineNum);

            // Convert.ToInt16 runs for every database type so the value fits the Int16 column; 5
            // or "5" become 5. If the value is a string, it is parsed with the current culture,
            // since no format provider is passed. Anything outside -32768 to 32767 throws
            // OverflowException.
            row.SetField("U_LineLevel", Convert.ToInt16(entry.U_LineLevel));

            row.SetField("U_LineType", entry.U_LineType);

            // The GUID fields are stored as text without any check of their format or of a
            // matching parent row.
            row.SetField("U_Guid", entry.U_Guid);

            row.SetField("U_ParentGuid", entry.U_ParentGuid);

            row.SetField("U_ParentBomGuid", entry.U_ParentBomGuid);

            row.SetField("U_BomCode", entry.U_BomCode);

            row.SetField("U_ParentBomCode", entry.U_ParentBomCode);

            row.SetField("U_BomItemType", entry.U_BomItemType);

            row.SetField("U_BomLineNo", entry.U_BomLineNo);

            row.SetField("U_ItemCode", entry.U_ItemCode);

            row.SetField("U_RtgCode", entry.U_RtgCode);

            row.SetField("U_RtgLineNo", entry.U_RtgLineNo);

            row.SetField("U_OprCode", entry.U_OprCode);

            row.SetField("U_OprLineNo", entry.U_OprLineNo);

            // U_SequenceNo is a String column here, unlike the Int32 column of the same name in
            // the coproduct and scrap tables.
            row.SetField("U_SequenceNo", entry.U_SequenceNo);

            row.SetField("U_RscCode", entry.U_RscCode);

            row.SetField("U_RevCode", entry.U_RevCode);

            row.SetField("U_WhsCode", entry.U_WhsCode);

            // Quantity: unchanged for SQL, and an invariant-culture Decimal otherwise, so "1.5"
            // becomes 1.5m.
            if (DatabaseConnectionType == DatabaseType.SQL)

                row.SetField("U_QuantityEx", entry.U_QuantityEx);

            else

                row.SetField("U_QuantityEx", Convert.ToDecimal(entry.U_QuantityEx, CultureInfo.InvariantCulture));

            row.SetField("U_InventoryUoM", entry.U_InventoryUoM);

            // U_RscTime and U_RscTimeInSec are String columns for every database type and are
            // stored without conversion.
            row.SetField("U_RscTime", entry.U_RscTime);

            row.SetField("U_RscTimeInSec", entry.U_RscTimeInSec);

            // Same Double or Decimal split as the quantity, while the columns around it stay
            // String.
            if (DatabaseConnectionType == DatabaseType.SQL)

                row.SetField("U_RscTimeQty", entry.U_RscTimeQty);

            else

                row.SetField("U_RscTimeQty", Convert.ToDecimal(entry.U_RscTimeQty, CultureInfo.InvariantCulture));

            row.SetField("U_RscTimeRate", entry.U_RscTimeRate);

            row.SetField("U_CostingType", entry.U_CostingType);

            row.SetField("U_CostingPriceListId", entry.U_CostingPriceListId);

            // SQL: the twenty Ex values go into the Double columns unchanged.
            if (DatabaseConnectionType == DatabaseType.SQL)

            {

                row.SetField("U_ATLMaterialEx", entry.U_ATLMaterialEx);

                row.SetField("U_ATLResourcesEx", entry.U_ATLResourcesEx);

                row.SetField("U_ATLFixOHEx", entry.U_ATLFixOHEx);

                row.SetField("U_ATLVarOHEx", entry.U_ATLVarOHEx);

                row.SetField("U_ATLTotalEx", entry.U_ATLTotalEx);

                row.SetField("U_LLMaterialEx", entry.U_LLMaterialEx);

                row.SetField("U_LLResourcesEx", entry.U_LLResourcesEx);

                row.SetField("U_LLFixOHEx", entry.U_LLFixOHEx);

                row.SetField("U_LLVarOHEx", entry.U_LLVarOHEx);

                row.SetField("U_LLTotalEx", entry.U_LLTotalEx);

                row.SetField("U_CAMaterialEx", entry.U_CAMaterialEx);

                row.SetField("U_CAResourcesEx", entry.U_CAResourcesEx);

                row.SetField("U_CAFixOHEx", entry.U_CAFixOHEx);

                row.SetField("U_CAVarOHEx", entry.U_CAVarOHEx);

                row.SetField("U_CATotalEx", entry.U_CATotalEx);

                row.SetField("U_TCMaterialEx", entry.U_TCMaterialEx);

                row.SetField("U_TCResourcesEx", entry.U_TCResourcesEx);

                row.SetField("U_TCFixOHEx", entry.U_TCFixOHEx);

                row.SetField("U_TCVarOHEx", entry.U_TCVarOHEx);

                row.SetField("U_TCTotalEx", entry.U_TCTotalEx);

            }

            else

            {

                // Non-SQL: each Ex value becomes a Decimal through the invariant culture. A null
                // gives 0, and a non-numeric string throws FormatException, so one bad value
                // leaves the whole row unadded.
                row.SetField("U_ATLMaterialEx", Convert.ToDecimal(entry.U_ATLMaterialEx, CultureInfo.InvariantCulture));

                row.SetField("U_ATLResourcesEx", Convert.ToDecimal(entry.U_ATLResourcesEx, CultureInfo.InvariantCulture));

                row.SetField("U_ATLFixOHEx", Convert.ToDecimal(entry.U_ATLFixOHEx, CultureInfo.InvariantCulture));

                row.SetField("U_ATLVarOHEx", Convert.ToDecimal(entry.U_ATLVarOHEx, CultureInfo.InvariantCulture));

                row.SetField("U_ATLTotalEx", Convert.ToDecimal(entry.U_ATLTotalEx, CultureInfo.InvariantCulture));

                row.SetField("U_LLMaterialEx", Convert.ToDecimal(entry.U_LLMaterialEx, CultureInfo.InvariantCulture));

                row.SetField("U_LLResourcesEx", Convert.ToDecimal(entry.U_LLResourcesEx, CultureInfo.InvariantCulture));

                row.SetField("U_LLFixOHEx", Convert.ToDecimal(entry.U_LLFixOHEx, CultureInfo.InvariantCulture));

                row.SetField("U_LLVarOHEx", Convert.ToDecimal(entry.U_LLVarOHEx, CultureInfo.InvariantCulture));

                row.SetField("U_LLTotalEx", Convert.ToDecimal(entry.U_LLTotalEx, CultureInfo.InvariantCulture));

                row.SetField("U_CAMaterialEx", Convert.ToDecimal(entry.U_CAMaterialEx, CultureInfo.InvariantCulture));

                row.SetField("U_CAResourcesEx", Convert.ToDecimal(entry.U_CAResourcesEx, CultureInfo.InvariantCulture));

                row.SetField("U_CAFixOHEx", Convert.ToDecimal(entry.U_CAFixOHEx, CultureInfo.InvariantCulture));

                row.SetField("U_CAVarOHEx", Convert.ToDecimal(entry.U_CAVarOHEx, CultureInfo.InvariantCulture));

                row.SetField("U_CATotalEx", Convert.ToDecimal(entry.U_CATotalEx, CultureInfo.InvariantCulture));

                row.SetField("U_TCMaterialEx", Convert.ToDecimal(entry.U_TCMaterialEx, CultureInfo.InvariantCulture));

                row.SetField("U_TCResourcesEx", Convert.ToDecimal(entry.U_TCResourcesEx, CultureInfo.InvariantCulture));

                row.SetField("U_TCFixOHEx", Convert.ToDecimal(entry.U_TCFixOHEx, CultureInfo.InvariantCulture));

                row.SetField("U_TCVarOHEx", Convert.ToDecimal(entry.U_TCVarOHEx, CultureInfo.InvariantCulture));

                row.SetField("U_TCTotalEx", Convert.ToDecimal(entry.U_TCTotalEx, CultureInfo.InvariantCulture));

            }

            // Index 13 or 6, the same choice as the NewRow call at the top; a row must be added to
            // the table it was created from.
            if (archiveTable)

                DatabaseDataSet.Tables[13].Rows.Add(row);

            else

                DatabaseDataSet.Tables[6].Rows.Add(row);

        }

    }

}
