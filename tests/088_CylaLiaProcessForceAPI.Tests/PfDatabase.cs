namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// What ProcessForce's install and SAP's own schema leave in a company database and the stand-in does not make: the
    /// SAP columns and tables ProcessForce reads, and the database procedures 088 calls. Run on a company database by
    /// the given statement runner (shared with the AppEngine plug-ins' tests).
    /// </summary>
    internal static class PfDatabase
    {
        internal delegate object Sql(string sql, params object[] args);

        /// <summary>
        /// The stand-in makes a system table's columns as the DI objects set them; the item master data's SAP columns
        /// that ProcessForce reads and the tests' items leave unset are made here as SAP's schema has them.
        /// </summary>
        internal static void SapColumns(Sql Scalar)
        {
            Scalar("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemCode\" varchar(50), ADD COLUMN IF NOT EXISTS \"PlaningSys\" varchar(1) DEFAULT 'N', " +
                "ADD COLUMN IF NOT EXISTS \"PrcrmntMtd\" varchar(1) DEFAULT 'B', ADD COLUMN IF NOT EXISTS \"CompoWH\" varchar(1) DEFAULT 'B', " +
                "ADD COLUMN IF NOT EXISTS \"OrdrIntrvl\" smallint, ADD COLUMN IF NOT EXISTS \"OrdrMulti\" numeric(19,6) DEFAULT 0, " +
                "ADD COLUMN IF NOT EXISTS \"LeadTime\" integer, ADD COLUMN IF NOT EXISTS \"ToleranDay\" integer, " +
                "ADD COLUMN IF NOT EXISTS \"MinOrdrQty\" numeric(19,6) DEFAULT 0, ADD COLUMN IF NOT EXISTS \"MinLevel\" numeric(19,6) DEFAULT 0, " +
                "ADD COLUMN IF NOT EXISTS \"MaxLevel\" numeric(19,6) DEFAULT 0, ADD COLUMN IF NOT EXISTS \"ReorderQty\" numeric(19,6) DEFAULT 0, " +
                "ADD COLUMN IF NOT EXISTS \"ByWh\" varchar(1) DEFAULT 'N', ADD COLUMN IF NOT EXISTS \"IssueMthd\" varchar(1) DEFAULT 'M', " +
                "ADD COLUMN IF NOT EXISTS \"Phantom\" varchar(1) DEFAULT 'N'");
            // the company keeps no perpetual inventory, and item costs per warehouse
            Scalar("ALTER TABLE \"OADM\" ADD COLUMN IF NOT EXISTS \"ContInvnt\" varchar(1) DEFAULT 'N', ADD COLUMN IF NOT EXISTS \"PriceSys\" varchar(1) DEFAULT 'Y'");
            Scalar("CREATE TABLE IF NOT EXISTS \"OWHS\" (\"WhsCode\" varchar(8) PRIMARY KEY, \"DropShip\" varchar(1) DEFAULT 'N')");
            // the company's posting period of this year, open
            Scalar("CREATE TABLE IF NOT EXISTS \"OFPR\" (\"AbsEntry\" integer PRIMARY KEY, \"Code\" varchar(20), \"F_RefDate\" timestamp, \"T_RefDate\" timestamp, " +
                "\"F_DueDate\" timestamp, \"T_DueDate\" timestamp, \"F_TaxDate\" timestamp, \"T_TaxDate\" timestamp, \"PeriodStat\" varchar(1), \"Indicator\" varchar(10))");
            Scalar("INSERT INTO \"OFPR\" SELECT 1, CAST(y AS varchar), s, e, s, e, s, e, 'N', 'Default' FROM (SELECT EXTRACT(YEAR FROM CURRENT_DATE) AS y, " +
                "date_trunc('year', CURRENT_DATE) AS s, date_trunc('year', CURRENT_DATE) + interval '1 year - 1 second' AS e) p");
            // the document series: the manufacturing orders' one, numbered from 1
            Scalar("CREATE TABLE IF NOT EXISTS \"NNM1\" (\"ObjectCode\" varchar(20), \"Series\" integer, \"SeriesName\" varchar(8), \"NextNumber\" integer, " +
                "\"Indicator\" varchar(10), \"BPLId\" integer, \"Locked\" varchar(1))");
            Scalar("CREATE TABLE IF NOT EXISTS \"NNM2\" (\"ObjectCode\" varchar(20), \"Series\" integer, \"UserSign\" integer)");
            Scalar("CREATE TABLE IF NOT EXISTS \"ONNM\" (\"ObjectCode\" varchar(20) PRIMARY KEY, \"DfltSeries\" integer)");
            Scalar("INSERT INTO \"NNM1\" VALUES ('CT_PF_ManufacOrd', 1, 'Primary', 1, 'Default', 0, 'N')");
            Scalar("CREATE TABLE IF NOT EXISTS \"OITT\" (\"Code\" varchar(50) PRIMARY KEY)");
            // SAP adds an item's row in each warehouse as the item is added; the stand-in does not (ItemInWarehouse).
            Scalar("CREATE TABLE IF NOT EXISTS \"OITW\" (\"ItemCode\" varchar(50), \"WhsCode\" varchar(8), \"OnHand\" numeric(19,6) DEFAULT 0, " +
                "\"IsCommited\" numeric(19,6) DEFAULT 0, \"OnOrder\" numeric(19,6) DEFAULT 0, \"MinStock\" numeric(19,6) DEFAULT 0, " +
                "\"MaxStock\" numeric(19,6) DEFAULT 0, \"MinOrder\" numeric(19,6) DEFAULT 0, \"Locked\" varchar(1) DEFAULT 'N', PRIMARY KEY (\"ItemCode\", \"WhsCode\"))");
        }

        /// <summary>
        /// The procedures 088 calls; the ProcessForce installer that creates them is not part of the code, so the tests'
        /// company gets them here, in PostgreSQL's language (an INOUT parameter takes HANA's "?" and gives the result).
        /// </summary>
        internal static void Procedures(Sql Scalar)
        {
            // ItemCostingDbSynchronizer, after an item's details or a bill of materials change: CALL
            // "CT_PF_CostingDataForItemProc" (item, new item, revision, new revision, user, ?). It does what
            // ItemCostingRestorer does for one item: an item or revision renamed takes its item costing along, and each
            // revision of the item (@CT_PF_IDT1) gets its item costing (@CT_PF_OITC) in each cost category (@CT_PF_OCCT)
            // it lacks. The costing lines are not filled (the item costing object fills them).
            Scalar(@"CREATE PROCEDURE ""CT_PF_CostingDataForItemProc"" (""ItemCode"" text, ""NewItemCode"" text, ""RevisionCode"" text,
    ""NewRevisionCode"" text, ""UserSign"" integer, INOUT ""Result"" integer DEFAULT NULL) LANGUAGE plpgsql AS $$
DECLARE item text := ""ItemCode""; revision text := ""RevisionCode""; next integer;
BEGIN
    IF ""NewItemCode"" <> '' THEN
        UPDATE ""@CT_PF_OITC"" SET ""U_ItemCode"" = ""NewItemCode"" WHERE ""U_ItemCode"" = item AND (revision = '' OR ""U_RevCode"" = revision);
        item := ""NewItemCode"";
    END IF;
    IF ""NewRevisionCode"" <> '' THEN
        UPDATE ""@CT_PF_OITC"" SET ""U_RevCode"" = ""NewRevisionCode"" WHERE ""U_ItemCode"" = item AND ""U_RevCode"" = revision;
        revision := ""NewRevisionCode"";
    END IF;
    SELECT COALESCE(MAX(CAST(""Code"" AS integer)), 0), COALESCE(MAX(""DocEntry""), 0) INTO next FROM ""@CT_PF_OITC"";
    INSERT INTO ""@CT_PF_OITC"" (""Code"", ""Name"", ""DocEntry"", ""Canceled"", ""Object"", ""LogInst"", ""UserSign"", ""CreateDate"",
                                ""U_ItemCode"", ""U_RevCode"", ""U_CostCategoryCode"")
    SELECT CAST(next + n AS varchar), CAST(next + n AS varchar), next + n, 'N', 'CT_PF_ItemCosting', NULL, ""UserSign"", CURRENT_DATE, item, rev, cat
    FROM (SELECT r.""U_Code"" AS rev, c.""Code"" AS cat, ROW_NUMBER() OVER (ORDER BY r.""U_Code"", c.""Code"") AS n
          FROM ""@CT_PF_IDT1"" r CROSS JOIN ""@CT_PF_OCCT"" c
          WHERE r.""U_ParentItemCode"" = item AND (revision = '' OR r.""U_Code"" = revision)
            AND NOT EXISTS (SELECT 1 FROM ""@CT_PF_OITC"" t WHERE t.""U_ItemCode"" = item AND t.""U_RevCode"" = r.""U_Code"" AND t.""U_CostCategoryCode"" = c.""Code"")) missing;
END $$");
            // BillOfMaterial.BomLoopValidation, before a bill of materials is saved: CALL "CT_PF_BOM_IsFather" (item,
            // revision, list of 'component##revision') reads Found (1: the item and revision stand somewhere below one of
            // the listed components, through the bills of materials' lines), and then ID (the item##revision of the bill
            // of materials holding it) and line (its line there).
            Scalar(@"CREATE PROCEDURE ""CT_PF_BOM_IsFather"" (""ItemCode"" text, ""Revision"" text, ""Components"" text,
    INOUT ""Found"" integer DEFAULT 0, INOUT ""ID"" text DEFAULT NULL, INOUT ""line"" integer DEFAULT NULL) LANGUAGE plpgsql AS $$
BEGIN
    WITH RECURSIVE below (""Item"", ""Rev"", ""Parent"", ""Line"") AS (
        SELECT split_part(c, '##', 1), split_part(c, '##', 2), CAST(NULL AS text), CAST(NULL AS integer)
        FROM unnest(string_to_array(""Components"", ',')) AS l (q), btrim(l.q, '''') AS c
        UNION
        SELECT i.""U_ItemCode"", COALESCE(i.""U_Revision"", ''), b.""U_ItemCode"" || '##' || COALESCE(b.""U_Revision"", ''), i.""LineId""
        FROM below
        JOIN ""@CT_PF_OBOM"" b ON b.""U_ItemCode"" = below.""Item"" AND COALESCE(b.""U_Revision"", '') = below.""Rev""
        JOIN ""@CT_PF_BOM1"" i ON i.""Code"" = b.""Code"" AND COALESCE(i.""U_ItemCode"", '') <> '')
    SELECT 1, ""Parent"", ""Line"" INTO ""Found"", ""ID"", ""line"" FROM below
    WHERE ""Item"" = ""ItemCode"" AND ""Rev"" = COALESCE(""Revision"", '') AND ""Parent"" IS NOT NULL LIMIT 1;
    ""Found"" := COALESCE(""Found"", 0);
END $$");
        }
    }
}
