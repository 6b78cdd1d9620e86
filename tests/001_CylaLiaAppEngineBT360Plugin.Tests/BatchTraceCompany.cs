using CylaLia.AppEngine.Host.Tests;

namespace CylaLia.AppEngine.BT360Plugin.Tests
{
    /// <summary>
    /// The batch trace's data in the stand-in company: SAP's item, batch and inventory-transaction tables (OITM, OBTN,
    /// OITL, ITL1) with batch B1 of item RAW issued to production order 7 and batch F1 of item FIN received from it,
    /// then delivered to customer C1; and the CT_PF_BT360_* procedures the plug-in calls, which nothing in the
    /// repository creates (the plug-in has no setup): written here from the result sets its services read, each table
    /// output an INOUT cursor as the HANA stand-in hands them on.
    /// </summary>
    internal static class BatchTraceCompany
    {
        internal static void Create(HostFixture host)
        {
            host.Scalar(@"CREATE TABLE ""OITM"" (""ItemCode"" varchar(50) PRIMARY KEY, ""ItemName"" varchar(100), ""InvntryUom"" varchar(20));
CREATE TABLE ""OBTN"" (""AbsEntry"" integer PRIMARY KEY, ""ItemCode"" varchar(50), ""SysNumber"" integer, ""DistNumber"" varchar(36),
    ""MnfDate"" timestamp, ""ExpDate"" timestamp, ""InDate"" timestamp, ""U_TESTEXECDATE"" timestamp);
CREATE TABLE ""OITL"" (""LogEntry"" integer PRIMARY KEY, ""ItemCode"" varchar(50), ""DocEntry"" integer, ""DocLine"" integer, ""DocType"" integer,
    ""DocNum"" integer, ""ApplyEntry"" integer, ""ApplyType"" integer, ""CardCode"" varchar(15), ""DocDate"" timestamp, ""LocCode"" varchar(8));
CREATE TABLE ""ITL1"" (""LogEntry"" integer, ""ItemCode"" varchar(50), ""SysNumber"" integer, ""Quantity"" double precision, ""MdAbsEntry"" integer);
INSERT INTO ""OITM"" VALUES ('RAW', 'Flour', 'kg'), ('FIN', 'Bread', 'pcs');
INSERT INTO ""OBTN"" (""AbsEntry"", ""ItemCode"", ""SysNumber"", ""DistNumber"") VALUES (1, 'RAW', 1, 'B1'), (2, 'FIN', 1, 'F1');
INSERT INTO ""OITL"" VALUES (1, 'RAW', 10, 0, 59, 10, NULL, NULL, NULL, now(), 'WH1'),
    (2, 'RAW', 11, 0, 60, 11, 7, 202, NULL, now(), 'WH1'),
    (3, 'FIN', 12, 0, 59, 12, 7, 202, NULL, now(), 'WH1'),
    (4, 'FIN', 13, 0, 15, 13, NULL, NULL, 'C1', now(), 'WH1');
INSERT INTO ""ITL1"" VALUES (1, 'RAW', 1, 100, 1), (2, 'RAW', 1, -40, 1), (3, 'FIN', 1, 20, 2), (4, 'FIN', 1, -5, 2);");

            // The batches a trace reaches, kept under the client's guid until CT_PF_BT360_CleanUp removes them.
            host.Scalar(@"CREATE TABLE ""CT_PF_BT360_TRACE"" (""Guid"" varchar(36), ""AbsEntry"" integer, ""CreateTime"" timestamp DEFAULT now())");

            // Forward trace: the batch itself and the batches received from the production orders it was issued to.
            host.Scalar(@"CREATE PROCEDURE ""CT_PF_BT360_Trace"" (""ItemCode"" text, ""SysNumber"" integer, ""Guid"" text) LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM ""CT_PF_BT360_TRACE"" WHERE ""Guid"" = ""CT_PF_BT360_Trace"".""Guid"";
    INSERT INTO ""CT_PF_BT360_TRACE"" (""Guid"", ""AbsEntry"")
    SELECT ""CT_PF_BT360_Trace"".""Guid"", b.""AbsEntry"" FROM ""OBTN"" b WHERE b.""ItemCode"" = ""CT_PF_BT360_Trace"".""ItemCode"" AND b.""SysNumber"" = ""CT_PF_BT360_Trace"".""SysNumber""
    UNION
    SELECT ""CT_PF_BT360_Trace"".""Guid"", r1.""MdAbsEntry"" FROM ""OITL"" i JOIN ""ITL1"" i1 ON i1.""LogEntry"" = i.""LogEntry""
        JOIN ""OITL"" r ON r.""ApplyType"" = 202 AND r.""ApplyEntry"" = i.""ApplyEntry"" AND r.""DocType"" = 59
        JOIN ""ITL1"" r1 ON r1.""LogEntry"" = r.""LogEntry""
    WHERE i.""DocType"" = 60 AND i.""ApplyType"" = 202 AND i1.""ItemCode"" = ""CT_PF_BT360_Trace"".""ItemCode"" AND i1.""SysNumber"" = ""CT_PF_BT360_Trace"".""SysNumber"";
END $$");

            // CT_PF_BT360_Overview: errors, the batch's stock by unit, then one figure a table.
            host.Scalar(@"CREATE PROCEDURE ""CT_PF_BT360_Overview"" (""ItemCode"" text, ""SysNumber"" integer, ""Guid"" text,
    INOUT ""Errors"" refcursor, INOUT ""Inventory"" refcursor, INOUT ""Batches"" refcursor, INOUT ""Customers"" refcursor,
    INOUT ""Deliveries"" refcursor, INOUT ""Returns"" refcursor, INOUT ""ArCredits"" refcursor, INOUT ""ProductsAffected"" refcursor,
    INOUT ""ProductionOrders"" refcursor, INOUT ""Complaints"" refcursor, INOUT ""QualityControlTests"" refcursor) LANGUAGE plpgsql AS $$
BEGIN
    CALL ""CT_PF_BT360_Trace""(""ItemCode"", ""SysNumber"", ""Guid"");
    OPEN ""Errors"" FOR SELECT 0 AS ""ERROR_CODE"", CAST('' AS text) AS ""ERROR_MSG"", now() AS ""TIME_STAMP"" WHERE false;
    OPEN ""Inventory"" FOR SELECT CAST(sum(l.""Quantity"") AS text) AS ""Quantity"", m.""InvntryUom"" AS ""UoM""
        FROM ""ITL1"" l JOIN ""OITM"" m ON m.""ItemCode"" = l.""ItemCode""
        WHERE l.""ItemCode"" = ""CT_PF_BT360_Overview"".""ItemCode"" AND l.""SysNumber"" = ""CT_PF_BT360_Overview"".""SysNumber"" GROUP BY m.""InvntryUom"";
    OPEN ""Batches"" FOR SELECT CAST(count(*) AS integer) AS ""BatchesQuantity"" FROM ""CT_PF_BT360_TRACE"" t WHERE t.""Guid"" = ""CT_PF_BT360_Overview"".""Guid"";
    OPEN ""ProductsAffected"" FOR SELECT CAST(count(DISTINCT b.""ItemCode"") AS integer) AS ""ProductsAffectedQuantity""
        FROM ""CT_PF_BT360_TRACE"" t JOIN ""OBTN"" b ON b.""AbsEntry"" = t.""AbsEntry"" WHERE t.""Guid"" = ""CT_PF_BT360_Overview"".""Guid"";
    OPEN ""Customers"" FOR SELECT CAST(count(DISTINCT o.""CardCode"") AS integer) AS ""CustomersQuantity"" FROM ""BT360_Documents""(""Guid"") o WHERE o.""DocType"" IN (13, 15);
    OPEN ""Deliveries"" FOR SELECT CAST(count(DISTINCT o.""DocEntry"") AS integer) AS ""DeliveriesQuantity"" FROM ""BT360_Documents""(""Guid"") o WHERE o.""DocType"" = 15;
    OPEN ""Returns"" FOR SELECT CAST(count(DISTINCT o.""DocEntry"") AS integer) AS ""ReturnsQuantity"" FROM ""BT360_Documents""(""Guid"") o WHERE o.""DocType"" = 16;
    OPEN ""ArCredits"" FOR SELECT CAST(count(DISTINCT o.""DocEntry"") AS integer) AS ""ArCreditsQuantity"" FROM ""BT360_Documents""(""Guid"") o WHERE o.""DocType"" = 14;
    OPEN ""ProductionOrders"" FOR SELECT CAST(count(DISTINCT o.""ApplyEntry"") AS integer) AS ""ProductionOrdersQuantity"" FROM ""BT360_Documents""(""Guid"") o WHERE o.""ApplyType"" = 202;
    OPEN ""Complaints"" FOR SELECT 1 WHERE false;
    OPEN ""QualityControlTests"" FOR SELECT 1 WHERE false;
END $$");
            // The inventory transactions of the traced batches.
            host.Scalar(@"CREATE FUNCTION ""BT360_Documents"" (""Guid"" text) RETURNS SETOF ""OITL"" LANGUAGE sql AS $$
    SELECT DISTINCT o.* FROM ""CT_PF_BT360_TRACE"" t JOIN ""ITL1"" l ON l.""MdAbsEntry"" = t.""AbsEntry"" JOIN ""OITL"" o ON o.""LogEntry"" = l.""LogEntry""
    WHERE t.""Guid"" = $1 $$");

            // CT_PF_BT360_CleanUp: the traces older than the given minutes.
            host.Scalar(@"CREATE PROCEDURE ""CT_PF_BT360_CleanUp"" (""_minute"" integer) LANGUAGE sql AS $$
    DELETE FROM ""CT_PF_BT360_TRACE"" WHERE ""CreateTime"" < now() - make_interval(mins => ""_minute"") $$");
        }
    }
}
