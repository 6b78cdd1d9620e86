// Stand-in for SAP Business One's DI API (SAPbobsCOM): the metadata installers. UserTablesMD,
// UserFieldsMD, UserObjectsMD and UserKeysMD create real tables, columns and indexes in the company
// database and record them where SAP does (OUTB, CUFD/UFD1, OUDO/UDO1/UDO2/UDO3, OUKD/UKD1); a UDO that
// names log tables gets them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SAPbobsCOM
{
    internal static class Metadata
    {
        /// <summary>
        /// SAP's own tables the stand-in keeps (table → columns, then the primary key), with SAP's column names.
        /// </summary>
        private static readonly string[][] SystemTables =
        {
            new[] { "OUTB", "\"TableName\" varchar(20) NOT NULL", "\"Descr\" varchar(254)", "\"TblNum\" integer", "\"ObjectType\" varchar(1)",
                    "\"UsedInObj\" char(1)", "\"LogTable\" varchar(20)", "\"Archivable\" char(1)", "\"ArchivDate\" varchar(50)", "PRIMARY KEY (\"TableName\")" },
            new[] { "CUFD", "\"TableID\" varchar(20) NOT NULL", "\"FieldID\" integer NOT NULL", "\"AliasID\" varchar(50)", "\"Descr\" varchar(254)",
                    "\"TypeID\" char(1)", "\"EditType\" char(1)", "\"SizeID\" integer", "\"EditSize\" integer", "\"Dflt\" varchar(254)",
                    "\"NotNull\" char(1)", "\"IndexID\" char(1)", "\"RTable\" varchar(20)", "\"RField\" integer", "\"Action\" char(1)",
                    "\"Sys\" char(1)", "\"ValidRule\" varchar(254)", "\"RelUDO\" varchar(20)", "\"RelSO\" varchar(20)", "PRIMARY KEY (\"TableID\", \"FieldID\")" },
            new[] { "UFD1", "\"TableID\" varchar(20) NOT NULL", "\"FieldID\" integer NOT NULL", "\"IndexID\" integer NOT NULL", "\"FldValue\" varchar(254)",
                    "\"Descr\" varchar(254)", "PRIMARY KEY (\"TableID\", \"FieldID\", \"IndexID\")" },
            new[] { "OUDO", "\"Code\" varchar(20) NOT NULL", "\"Name\" varchar(100)", "\"TableName\" varchar(20)", "\"LogTable\" varchar(20)", "\"TYPE\" char(1)",
                    "\"MngSeries\" char(1)", "\"CanDelete\" char(1)", "\"CanClose\" char(1)", "\"CanCancel\" char(1)", "\"CanFind\" char(1)",
                    "\"CanYrTrnsf\" char(1)", "\"CanDefForm\" char(1)", "\"CanLog\" char(1)", "\"CanArchive\" char(1)", "\"CanApprove\" char(1) DEFAULT 'N'",
                    "\"CanNewForm\" char(1) DEFAULT 'N'", "\"IsRebuild\" char(1) DEFAULT 'N'", "\"NewFormSrf\" text", "\"OvrWrtDll\" char(1) DEFAULT 'N'",
                    "\"UIDFormat\" char(1) DEFAULT 'N'", "\"MenuItem\" char(1)", "\"MenuCapt\" varchar(254)", "\"FatherMenu\" integer", "\"Position\" integer",
                    "\"MenuUID\" varchar(254)", "\"ExtName\" varchar(254)", "PRIMARY KEY (\"Code\")" },
            new[] { "UDO1", "\"Code\" varchar(20) NOT NULL", "\"SonNum\" integer NOT NULL", "\"TableName\" varchar(20)", "\"LogName\" varchar(20)",
                    "\"SonName\" varchar(50)", "PRIMARY KEY (\"Code\", \"SonNum\")" },
            new[] { "UDO2", "\"Code\" varchar(20) NOT NULL", "\"ColumnNum\" integer NOT NULL", "\"ColAlias\" varchar(50)", "\"ColumnDesc\" varchar(254)",
                    "PRIMARY KEY (\"Code\", \"ColumnNum\")" },
            new[] { "UDO3", "\"Code\" varchar(20) NOT NULL", "\"ColumnNum\" integer NOT NULL", "\"SonNum\" integer", "\"ColAlias\" varchar(50)",
                    "\"ColumnDesc\" varchar(254)", "\"Editable\" char(1)", "PRIMARY KEY (\"Code\", \"ColumnNum\")" },
            new[] { "OUKD", "\"TableName\" varchar(20) NOT NULL", "\"KeyId\" integer NOT NULL", "\"KeyName\" varchar(50)", "\"UniqueKey\" char(1)",
                    "\"Action\" char(1)", "PRIMARY KEY (\"TableName\", \"KeyId\")" },
            new[] { "UKD1", "\"TableName\" varchar(20) NOT NULL", "\"KeyId\" integer NOT NULL", "\"ColumnId\" integer NOT NULL", "\"SubKeyId\" integer",
                    "\"ColAlias\" varchar(50)", "PRIMARY KEY (\"TableName\", \"KeyId\", \"ColumnId\")" },
            new[] { "OUSR", "\"USERID\" integer NOT NULL", "\"USER_CODE\" varchar(25) UNIQUE", "\"U_NAME\" varchar(155)", "\"SUPERUSER\" char(1)",
                    "PRIMARY KEY (\"USERID\")" },
            new[] { "USR3", "\"UserLink\" integer NOT NULL", "\"LineNum\" integer NOT NULL", "\"PermId\" varchar(20)", "\"Permission\" char(1)",
                    "PRIMARY KEY (\"UserLink\", \"LineNum\")" },
            new[] { "OUPT", "\"AbsId\" integer", "\"PermId\" varchar(20) NOT NULL", "\"Name\" varchar(100)", "\"Options\" char(1)", "\"Father\" varchar(20)",
                    "\"IsItem\" char(1)", "\"UserSign\" integer", "PRIMARY KEY (\"PermId\")" },
            new[] { "UPT1", "\"PermId\" varchar(20) NOT NULL", "\"LineNum\" integer NOT NULL", "\"FormId\" varchar(20)", "\"DisplayOrder\" integer",
                    "PRIMARY KEY (\"PermId\", \"LineNum\")" },
            new[] { "OADM", "\"CompnyName\" varchar(100)", "\"MainCurncy\" varchar(3)", "\"SumDec\" integer DEFAULT 2", "\"PriceDec\" integer DEFAULT 2",
                    "\"RateDec\" integer DEFAULT 4", "\"QtyDec\" integer DEFAULT 2", "\"PercentDec\" integer DEFAULT 2", "\"MeasureDec\" integer DEFAULT 2",
                    "\"DateFormat\" integer DEFAULT 1", "\"DateSep\" varchar(1) DEFAULT '.'", "\"TimeFormat\" char(1) DEFAULT '0'",
                    "\"MltpBrnchs\" char(1) DEFAULT 'N'", "\"NewAcctDe\" char(1) DEFAULT 'N'", "\"UseProdWip\" char(1) DEFAULT 'N'",
                    "\"DecSep\" varchar(1) DEFAULT '.'", "\"ThousSep\" varchar(1) DEFAULT ','" },
            new[] { "OALR", "\"Code\" integer NOT NULL", "\"Type\" char(1)", "\"Priority\" char(1)", "\"Subject\" varchar(254)", "\"UserText\" text",
                    "\"DataCols\" integer", "\"UserSign\" integer", "PRIMARY KEY (\"Code\")" },
            new[] { "OAIB", "\"AlertCode\" integer NOT NULL", "\"UserSign\" integer NOT NULL", "\"Opened\" char(1)", "\"RecDate\" timestamp",
                    "\"WasRead\" char(1)", "\"Deleted\" char(1)", "PRIMARY KEY (\"AlertCode\", \"UserSign\")" },
            new[] { "CINF", "\"Version\" integer" },
            new[] { "ODIM", "\"DimCode\" integer NOT NULL", "\"DimName\" varchar(20)", "\"DimActive\" char(1) DEFAULT 'N'", "\"DimDesc\" varchar(30)",
                    "PRIMARY KEY (\"DimCode\")" },
            new[] { "CPRF", "\"FormID\" varchar(20) NOT NULL", "\"ItemID\" varchar(50) NOT NULL", "\"Column\" varchar(50) NOT NULL",
                    "\"UserSign\" integer NOT NULL", "\"VisInForm\" char(1)", "\"EditableInForm\" char(1)", "\"Width\" integer",
                    "PRIMARY KEY (\"FormID\", \"ItemID\", \"Column\", \"UserSign\")" },
            new[] { "OADP", "\"AttachPath\" varchar(254)" },
        };

        /// <summary>SAP's own tables the stand-in keeps, created (or completed) when a company connects.</summary>
        internal static void EnsureSystemTables(CompanyDatabase db, string userName, int version)
        {
            db.Atomic(() =>
            {
                db.Execute("SELECT pg_advisory_xact_lock(7306082)");
                foreach (var t in SystemTables)
                {
                    db.CreateTable(t[0], string.Join(", ", t.Skip(1)));
                    foreach (var column in t.Skip(1).Where(c => c.StartsWith("\"", StringComparison.Ordinal)))
                    {
                        var name = column.Substring(1, column.IndexOf('"', 1) - 1);
                        if (db.Column(t[0], name) == null)
                            db.AddColumn(t[0], name, column.Substring(name.Length + 3).Replace(" NOT NULL", "").Replace(" UNIQUE", ""));
                    }
                }
                db.Execute("INSERT INTO \"OADM\" (\"CompnyName\") SELECT @p0 WHERE NOT EXISTS (SELECT 1 FROM \"OADM\")", db.Schema);
                // SAP's transaction notifications of every company (before and after the commit), as a new company has them:
                // no objection (0, 'Ok'), given as the INOUT outputs (the row a CALL answers here, which the callers read:
                // error code, message)
                foreach (var procedure in new[] { "SBO_SP_TRANSACTIONNOTIFICATION", "SBO_SP_POSTTRANSACTIONNOTICE" })
                    if (db.Scalar("SELECT 1 FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE p.proname = @p1 AND n.nspname = @p0", db.Schema, procedure) == null)
                        db.Execute("CREATE PROCEDURE " + CompanyDatabase.Q(procedure) + " (object_type varchar, transaction_type varchar, num_of_cols_in_key integer, " +
                                   "list_of_key_cols_tab_del varchar, list_of_cols_val_tab_del varchar, INOUT error integer DEFAULT 0, INOUT error_message varchar DEFAULT 'Ok') " +
                                   "LANGUAGE plpgsql AS $$ BEGIN error := 0; error_message := 'Ok'; END $$");
                db.Execute("INSERT INTO \"OADP\" (\"AttachPath\") SELECT NULL WHERE NOT EXISTS (SELECT 1 FROM \"OADP\")");
                db.Execute("INSERT INTO \"CINF\" (\"Version\") SELECT @p0 WHERE NOT EXISTS (SELECT 1 FROM \"CINF\")", version);
                // SAP keeps five cost accounting dimensions; a new company has the first one active.
                db.Execute("INSERT INTO \"ODIM\" (\"DimCode\", \"DimName\", \"DimActive\", \"DimDesc\") " +
                           "SELECT d, 'Dimension ' || d, CASE WHEN d = 1 THEN 'Y' ELSE 'N' END, 'Dimension ' || d FROM generate_series(1, 5) AS d " +
                           "WHERE NOT EXISTS (SELECT 1 FROM \"ODIM\")");
                if (!string.IsNullOrEmpty(userName))
                    db.Execute("INSERT INTO \"OUSR\" (\"USERID\", \"USER_CODE\", \"U_NAME\", \"SUPERUSER\") " +
                               "SELECT COALESCE(MAX(\"USERID\"), 0) + 1, @p0, @p0, 'Y' FROM \"OUSR\" " +
                               "HAVING NOT EXISTS (SELECT 1 FROM \"OUSR\" WHERE \"USER_CODE\" = @p0)", userName);
            });
        }

        /// <summary>
        /// The log table of a UDO's table (SAP creates it when the UDO names one): the table's columns,
        /// one row per instance of a record (LogInst).
        /// </summary>
        internal static void CreateLogTable(CompanyDatabase db, string table, string logTable, params string[] keys)
        {
            if (string.IsNullOrEmpty(logTable)) return;
            var log = "@" + logTable.TrimStart('@');
            if (db.TableExists(log) || !db.TableExists(table)) return;
            db.Execute($"CREATE TABLE {CompanyDatabase.Q(log)} (LIKE {CompanyDatabase.Q(table)} INCLUDING DEFAULTS)");
            db.Execute($"ALTER TABLE {CompanyDatabase.Q(log)} ADD PRIMARY KEY ({string.Join(", ", keys.Concat(new[] { "LogInst" }).Select(CompanyDatabase.Q))})");
            db.Forget(log);
        }

        /// <summary>The log tables that keep the instances of a table's rows.</summary>
        internal static IEnumerable<string> LogTablesOf(CompanyDatabase db, string table)
        {
            var name = table.TrimStart('@');
            return db.Query("SELECT \"LogTable\" FROM \"OUDO\" WHERE \"TableName\" = @p0 UNION SELECT \"LogName\" FROM \"UDO1\" WHERE \"TableName\" = @p0", name)
                     .Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).Where(l => !string.IsNullOrEmpty(l))
                     .Select(l => "@" + l.TrimStart('@')).Where(db.TableExists).ToList();
        }

        internal static string YesNo(BoYesNoEnum v) => v == BoYesNoEnum.tYES ? "Y" : "N";

        internal static BoYesNoEnum YesNo(object v) => Convert.ToString(v) == "Y" ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;

        /// <summary>The columns SAP gives a user table of each type, and its primary key.</summary>
        internal static string UserTableColumns(BoUTBTableType type)
        {
            const string log = "\"Object\" varchar(20), \"LogInst\" integer";
            const string stamps = "\"UserSign\" integer, \"Transfered\" char(1), \"CreateDate\" timestamp, \"CreateTime\" smallint, \"UpdateDate\" timestamp, \"UpdateTime\" smallint, \"DataSource\" char(1)";
            switch (type)
            {
                case BoUTBTableType.bott_MasterData:
                    return "\"Code\" varchar(50) NOT NULL PRIMARY KEY, \"Name\" varchar(100), \"DocEntry\" integer NOT NULL, \"Canceled\" char(1), " + log + ", " + stamps;
                case BoUTBTableType.bott_MasterDataLines:
                    return "\"Code\" varchar(50) NOT NULL, \"LineId\" integer NOT NULL, " + log + ", PRIMARY KEY (\"Code\", \"LineId\")";
                case BoUTBTableType.bott_Document:
                    return "\"DocEntry\" integer NOT NULL PRIMARY KEY, \"DocNum\" integer, \"Period\" integer, \"Instance\" smallint, \"Series\" integer, " +
                           "\"Handwrtten\" char(1), \"Canceled\" char(1), " + log + ", " + stamps + ", \"Status\" char(1), \"RequestStatus\" char(1), \"Creator\" varchar(8), \"Remark\" text";
                case BoUTBTableType.bott_DocumentLines:
                    return "\"DocEntry\" integer NOT NULL, \"LineId\" integer NOT NULL, \"VisOrder\" integer, " + log + ", PRIMARY KEY (\"DocEntry\", \"LineId\")";
                default:
                    return "\"Code\" varchar(50) NOT NULL PRIMARY KEY, \"Name\" varchar(100)";
            }
        }

        /// <summary>CUFD's TypeID: SAP records a time (db_Date, st_Time) as numeric "N" with EditType "T".</summary>
        internal static string TypeId(BoFieldTypes t, BoFldSubTypes subType)
        {
            if (subType == BoFldSubTypes.st_Time) return "N";
            switch (t)
            {
                case BoFieldTypes.db_Memo: return "M";
                case BoFieldTypes.db_Numeric: return "N";
                case BoFieldTypes.db_Date: return "D";
                case BoFieldTypes.db_Float: return "B";
                default: return "A";
            }
        }

        /// <summary>CUFD's SizeID: SAP keeps a numeric field as a small (6) or a whole (11) integer.</summary>
        internal static int SizeId(BoFieldTypes type, int editSize) => type == BoFieldTypes.db_Numeric ? (editSize <= 6 ? 6 : 11) : editSize;

        internal static BoFieldTypes FieldType(string typeId)
        {
            switch (typeId)
            {
                case "M": return BoFieldTypes.db_Memo;
                case "N": return BoFieldTypes.db_Numeric;
                case "D": return BoFieldTypes.db_Date;
                case "B": return BoFieldTypes.db_Float;
                default: return BoFieldTypes.db_Alpha;
            }
        }

        /// <summary>SQL type of a user field (SubType st_Time keeps a time as HHMM).</summary>
        internal static string ColumnType(BoFieldTypes type, BoFldSubTypes subType, int editSize)
        {
            switch (type)
            {
                case BoFieldTypes.db_Memo: return "text";
                case BoFieldTypes.db_Numeric: return editSize > 11 ? "bigint" : "integer";
                case BoFieldTypes.db_Date: return subType == BoFldSubTypes.st_Time ? "smallint" : "timestamp";
                case BoFieldTypes.db_Float: return "numeric(21,6)";
                default: return "varchar(" + (editSize > 0 ? editSize : 10).ToString(CultureInfo.InvariantCulture) + ")";
            }
        }

        internal static string Literal(string value) => "'" + (value ?? "").Replace("'", "''") + "'";
    }

    public partial class UserTablesMD
    {
        private readonly Company company;

        internal UserTablesMD(Company company) { this.company = company; }

        public int Add()
        {
            try
            {
                var db = company.Database;
                var name = (TableName ?? "").TrimStart('@');
                if (name.Length == 0) return company.SetError(-1, "Table name is missing");
                if (db.Scalar("SELECT 1 FROM \"OUTB\" WHERE \"TableName\" = @p0", name) != null)
                    return company.SetError(-2035, "Table \"" + name + "\" already exists");
                db.Atomic(() =>
                {
                    db.CreateTable("@" + name, Metadata.UserTableColumns(TableType));
                    // an auto-increment table numbers its records from its sequence, as SAP's HANA database does
                    // (Core2's HANA statements take "@TABLE_S".NEXTVAL)
                    if (TableType == BoUTBTableType.bott_NoObjectAutoIncrement)
                        db.Execute("CREATE SEQUENCE " + CompanyDatabase.Q("@" + name + "_S"));
                    db.Execute("INSERT INTO \"OUTB\" (\"TableName\", \"Descr\", \"TblNum\", \"ObjectType\", \"Archivable\", \"ArchivDate\") " +
                               "SELECT @p0, @p1, COALESCE(MAX(\"TblNum\"), 0) + 1, @p2, @p3, @p4 FROM \"OUTB\"",
                               name, TableDescription ?? "", ((int)TableType).ToString(CultureInfo.InvariantCulture), Metadata.YesNo(Archivable), ArchiveDateField ?? "");
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        public bool GetByKey(string TableName)
        {
            var t = company.Database.Query("SELECT * FROM \"OUTB\" WHERE \"TableName\" = @p0", (TableName ?? "").TrimStart('@'));
            if (t.Rows.Count == 0) return false;
            var r = t.Rows[0];
            Values.Clear();
            this.TableName = (string)r["TableName"];
            TableDescription = Convert.ToString(r["Descr"]);
            TableType = (BoUTBTableType)int.Parse(Convert.ToString(r["ObjectType"]), CultureInfo.InvariantCulture);
            Archivable = Metadata.YesNo(r["Archivable"]);
            ArchiveDateField = Convert.ToString(r["ArchivDate"]);
            return true;
        }

        public int Update()
        {
            try
            {
                company.Database.Execute("UPDATE \"OUTB\" SET \"Descr\" = @p1, \"Archivable\" = @p2, \"ArchivDate\" = @p3 WHERE \"TableName\" = @p0",
                                         (TableName ?? "").TrimStart('@'), TableDescription ?? "", Metadata.YesNo(Archivable), ArchiveDateField ?? "");
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        public int Remove()
        {
            try
            {
                var db = company.Database;
                var name = (TableName ?? "").TrimStart('@');
                db.Atomic(() =>
                {
                    db.Execute("DROP TABLE IF EXISTS " + CompanyDatabase.Q("@" + name));
                    db.Execute("DROP SEQUENCE IF EXISTS " + CompanyDatabase.Q("@" + name + "_S"));
                    db.Forget("@" + name);
                    db.Execute("DELETE FROM \"UFD1\" WHERE \"TableID\" = @p0", "@" + name);
                    db.Execute("DELETE FROM \"CUFD\" WHERE \"TableID\" = @p0", "@" + name);
                    db.Execute("DELETE FROM \"OUTB\" WHERE \"TableName\" = @p0", name);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }
    }

    public partial class ValidValuesMD : LineCollection
    {
        public void Delete()
        {
            Lines.Remove(Values);
            if (Lines.Count == 0) Lines.Add(NewValues());
            Values = Lines[0];
        }
    }

    public partial class UserFieldsMD
    {
        private readonly Company company;
        private ValidValuesMD validValues;

        internal UserFieldsMD(Company company) { this.company = company; }

        public ValidValuesMD ValidValues => validValues ?? (validValues = new ValidValuesMD());

        public int FieldID => Get<int>("FieldID");

        private string Column => "U_" + Name;

        public int Add()
        {
            try
            {
                var db = company.Database;
                var table = TableName ?? "";
                if (table.Length == 0 || string.IsNullOrEmpty(Name)) return company.SetError(-1, "Table or field name is missing");
                if (db.Scalar("SELECT 1 FROM \"CUFD\" WHERE \"TableID\" = @p0 AND \"AliasID\" = @p1", table, Name) != null)
                    return company.SetError(-2035, "Field \"" + Name + "\" already exists in \"" + table + "\"");
                var size = EditSize > 0 ? EditSize : Size;
                var sql = Metadata.ColumnType(Type, SubType, size);
                // A Mandatory field without a DefaultValue is accepted here and only recorded as
                // NotNull 'Y' in CUFD, while SAP refuses to add such a field.
                if (!string.IsNullOrEmpty(DefaultValue))
                {
                    sql += " DEFAULT " + Metadata.Literal(DefaultValue);
                    if (Mandatory == BoYesNoEnum.tYES) sql += " NOT NULL";
                }
                db.Atomic(() =>
                {
                    // the stand-in database has only the system tables the code has touched
                    if (!db.TableExists(table)) db.CreateTable(table, CompanyDatabase.Q(Column) + " " + sql);
                    else db.AddColumn(table, Column, sql);
                    if (table.StartsWith("@", StringComparison.Ordinal))
                        foreach (var log in Metadata.LogTablesOf(db, table)) db.AddColumn(log, Column, sql);
                    var id = Convert.ToInt32(db.Scalar("SELECT COALESCE(MAX(\"FieldID\") + 1, 0) FROM \"CUFD\" WHERE \"TableID\" = @p0", table));
                    db.Execute("INSERT INTO \"CUFD\" (\"TableID\", \"FieldID\", \"AliasID\", \"Descr\", \"TypeID\", \"EditType\", \"SizeID\", \"EditSize\", \"Dflt\", \"NotNull\", \"RTable\", \"RelUDO\", \"RelSO\", \"Sys\") " +
                               "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, 'N')",
                               table, id, Name, Description ?? "", Metadata.TypeId(Type, SubType), SubType == BoFldSubTypes.st_None ? "" : ((char)(int)SubType).ToString(),
                               Metadata.SizeId(Type, size), size, DefaultValue ?? "", Metadata.YesNo(Mandatory), LinkedTable ?? "", LinkedUDO ?? "",
                               LinkedSystemObject == 0 ? "" : ((int)LinkedSystemObject).ToString(CultureInfo.InvariantCulture));
                    WriteValidValues(db, table, id);
                    Set("FieldID", id);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        private void WriteValidValues(CompanyDatabase db, string table, int id)
        {
            db.Execute("DELETE FROM \"UFD1\" WHERE \"TableID\" = @p0 AND \"FieldID\" = @p1", table, id);
            int index = 0;
            foreach (var line in ValidValues.Filled("Value"))
                db.Execute("INSERT INTO \"UFD1\" (\"TableID\", \"FieldID\", \"IndexID\", \"FldValue\", \"Descr\") VALUES (@p0, @p1, @p2, @p3, @p4)",
                           table, id, index++, Convert.ToString(line["Value"]), line.TryGetValue("Description", out var d) ? Convert.ToString(d) : "");
        }

        /// <summary>
        /// LinkedSystemObject is not read back in this stub, while SAP's GetByKey fills it.
        /// </summary>
        public bool GetByKey(string TableName, int FieldID)
        {
            var db = company.Database;
            var t = db.Query("SELECT * FROM \"CUFD\" WHERE \"TableID\" = @p0 AND \"FieldID\" = @p1", TableName, FieldID);
            if (t.Rows.Count == 0) return false;
            var r = t.Rows[0];
            Values.Clear();
            this.TableName = TableName;
            Set("FieldID", FieldID);
            Name = Convert.ToString(r["AliasID"]);
            Description = Convert.ToString(r["Descr"]);
            var edit = Convert.ToString(r["EditType"]);
            Type = edit == "T" ? BoFieldTypes.db_Date : Metadata.FieldType(Convert.ToString(r["TypeID"]));
            SubType = edit.Length == 1 ? (BoFldSubTypes)edit[0] : BoFldSubTypes.st_None;
            EditSize = Convert.ToInt32(r["EditSize"]);
            Size = Convert.ToInt32(r["SizeID"]);
            DefaultValue = Convert.ToString(r["Dflt"]);
            Mandatory = Metadata.YesNo(r["NotNull"]);
            LinkedTable = Convert.ToString(r["RTable"]);
            LinkedUDO = Convert.ToString(r["RelUDO"]);
            var values = db.Query("SELECT \"FldValue\", \"Descr\" FROM \"UFD1\" WHERE \"TableID\" = @p0 AND \"FieldID\" = @p1 ORDER BY \"IndexID\"", TableName, FieldID);
            ValidValues.Load(values.Rows.Cast<DataRow>().Select(v =>
            {
                var line = NewValues();
                line["Value"] = Convert.ToString(v[0]);
                line["Description"] = Convert.ToString(v[1]);
                return line;
            }));
            return true;
        }

        public int Update()
        {
            try
            {
                var db = company.Database;
                var table = TableName;
                var id = FieldID;
                db.Atomic(() =>
                {
                    if (Type == BoFieldTypes.db_Alpha && EditSize > 0)
                        db.Execute($"ALTER TABLE {CompanyDatabase.Q(table)} ALTER COLUMN {CompanyDatabase.Q(Column)} TYPE varchar({EditSize.ToString(CultureInfo.InvariantCulture)})");
                    db.Execute("UPDATE \"CUFD\" SET \"Descr\" = @p2, \"EditSize\" = @p3, \"SizeID\" = @p5, \"Dflt\" = @p4 WHERE \"TableID\" = @p0 AND \"FieldID\" = @p1",
                               table, id, Description ?? "", EditSize, DefaultValue ?? "", Metadata.SizeId(Type, EditSize));
                    WriteValidValues(db, table, id);
                    db.Forget(table);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        public int Remove()
        {
            try
            {
                var db = company.Database;
                var table = TableName;
                var id = FieldID;
                db.Atomic(() =>
                {
                    db.Execute($"ALTER TABLE {CompanyDatabase.Q(table)} DROP COLUMN IF EXISTS {CompanyDatabase.Q(Column)}");
                    db.Forget(table);
                    db.Execute("DELETE FROM \"UFD1\" WHERE \"TableID\" = @p0 AND \"FieldID\" = @p1", table, id);
                    db.Execute("DELETE FROM \"CUFD\" WHERE \"TableID\" = @p0 AND \"FieldID\" = @p1", table, id);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }
    }

    public partial class UserObjectMD_ChildTables : LineCollection
    {
        public int SonNumber => Lines.IndexOf(Values) + 1;
        public string Code => Get<string>("Code");
    }

    public partial class UserObjectMD_FindColumns : LineCollection
    {
        public int ColumnNumber => Lines.IndexOf(Values) + 1;
        public string Code => Get<string>("Code");
    }

    public partial class UserObjectMD_FormColumns : LineCollection
    {
        public int FormColumnNumber => Lines.IndexOf(Values) + 1;
        public string Code => Get<string>("Code");
    }

    public partial class UserObjectMD_EnhancedFormColumns : LineCollection
    {
        public string Code => Get<string>("Code");
    }

    public partial class UserObjectsMD
    {
        private readonly Company company;
        private UserObjectMD_ChildTables childTables;
        private UserObjectMD_FindColumns findColumns;
        private UserObjectMD_FormColumns formColumns;
        private UserObjectMD_EnhancedFormColumns enhancedFormColumns;

        internal UserObjectsMD(Company company) { this.company = company; }

        public UserObjectMD_ChildTables ChildTables => childTables ?? (childTables = new UserObjectMD_ChildTables());
        public UserObjectMD_FindColumns FindColumns => findColumns ?? (findColumns = new UserObjectMD_FindColumns());
        public UserObjectMD_FormColumns FormColumns => formColumns ?? (formColumns = new UserObjectMD_FormColumns());
        public UserObjectMD_EnhancedFormColumns EnhancedFormColumns => enhancedFormColumns ?? (enhancedFormColumns = new UserObjectMD_EnhancedFormColumns());

        /// <summary>
        /// EnhancedFormColumns are never written in this stub, while SAP stores them with the
        /// object.
        /// </summary>
        public int Add()
        {
            try
            {
                var db = company.Database;
                if (string.IsNullOrEmpty(Code) || string.IsNullOrEmpty(TableName)) return company.SetError(-1, "Code or table name is missing");
                if (db.Scalar("SELECT 1 FROM \"OUTB\" WHERE \"TableName\" = @p0", TableName.TrimStart('@')) == null)
                    return company.SetError(-1, "Table \"" + TableName + "\" is not a user table");
                if (db.Scalar("SELECT 1 FROM \"OUDO\" WHERE \"Code\" = @p0", Code) != null)
                    return company.SetError(-2035, "User-defined object \"" + Code + "\" already exists");
                db.Atomic(() =>
                {
                    db.Execute("INSERT INTO \"OUDO\" (\"Code\", \"Name\", \"TableName\", \"LogTable\", \"TYPE\", \"MngSeries\", \"CanDelete\", \"CanClose\", \"CanCancel\", \"CanFind\", \"CanYrTrnsf\", \"CanDefForm\", \"CanLog\", \"CanArchive\", \"MenuItem\", \"MenuCapt\", \"FatherMenu\", \"Position\", \"MenuUID\", \"ExtName\") " +
                               "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19)",
                               Code, Name ?? Code, TableName.TrimStart('@'), LogTableName ?? "", ((int)ObjectType).ToString(CultureInfo.InvariantCulture),
                               Metadata.YesNo(ManageSeries), Metadata.YesNo(CanDelete), Metadata.YesNo(CanClose), Metadata.YesNo(CanCancel),
                               Metadata.YesNo(CanFind), Metadata.YesNo(CanYearTransfer), Metadata.YesNo(CanCreateDefaultForm), Metadata.YesNo(CanLog),
                               Metadata.YesNo(CanArchive), Metadata.YesNo(MenuItem), MenuCaption ?? "", FatherMenuID, Position, MenuUID ?? "", ExtensionName ?? "");
                    WriteChildren(db);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        private void WriteChildren(CompanyDatabase db)
        {
            db.Execute("DELETE FROM \"UDO1\" WHERE \"Code\" = @p0", Code);
            db.Execute("DELETE FROM \"UDO2\" WHERE \"Code\" = @p0", Code);
            db.Execute("DELETE FROM \"UDO3\" WHERE \"Code\" = @p0", Code);
            var key = ObjectType == BoUDOObjType.boud_Document ? "DocEntry" : "Code";
            Metadata.CreateLogTable(db, "@" + TableName.TrimStart('@'), LogTableName, key);
            int n = 0;
            foreach (var l in ChildTables.Filled("TableName"))
            {
                db.Execute("INSERT INTO \"UDO1\" (\"Code\", \"SonNum\", \"TableName\", \"LogName\", \"SonName\") VALUES (@p0, @p1, @p2, @p3, @p4)",
                           Code, ++n, Convert.ToString(l["TableName"]).TrimStart('@'), Text(l, "LogTableName"), Text(l, "ObjectName"));
                Metadata.CreateLogTable(db, "@" + Convert.ToString(l["TableName"]).TrimStart('@'), Text(l, "LogTableName"), key, "LineId");
            }
            n = 0;
            foreach (var l in FindColumns.Filled("ColumnAlias"))
                db.Execute("INSERT INTO \"UDO2\" (\"Code\", \"ColumnNum\", \"ColAlias\", \"ColumnDesc\") VALUES (@p0, @p1, @p2, @p3)",
                           Code, ++n, Convert.ToString(l["ColumnAlias"]), Text(l, "ColumnDescription"));
            n = 0;
            foreach (var l in FormColumns.Filled("FormColumnAlias"))
                db.Execute("INSERT INTO \"UDO3\" (\"Code\", \"ColumnNum\", \"SonNum\", \"ColAlias\", \"ColumnDesc\", \"Editable\") VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                           Code, ++n, l.TryGetValue("SonNumber", out var s) ? Convert.ToInt32(s) : 0, Convert.ToString(l["FormColumnAlias"]),
                           Text(l, "FormColumnDescription"), l.TryGetValue("Editable", out var e) && e is BoYesNoEnum y ? Metadata.YesNo(y) : "N");
        }

        private static string Text(Dictionary<string, object> line, string key) => line.TryGetValue(key, out var v) ? Convert.ToString(v) : "";

        /// <summary>
        /// FormColumns, EnhancedFormColumns, FatherMenuID, Position and MenuUID are left unloaded
        /// in this stub, while SAP's GetByKey fills them.
        /// </summary>
        public bool GetByKey(string Code)
        {
            var db = company.Database;
            var t = db.Query("SELECT * FROM \"OUDO\" WHERE \"Code\" = @p0", Code);
            if (t.Rows.Count == 0) return false;
            var r = t.Rows[0];
            Values.Clear();
            this.Code = Code;
            Name = Convert.ToString(r["Name"]);
            TableName = Convert.ToString(r["TableName"]);
            LogTableName = Convert.ToString(r["LogTable"]);
            ObjectType = (BoUDOObjType)int.Parse(Convert.ToString(r["TYPE"]), CultureInfo.InvariantCulture);
            ManageSeries = Metadata.YesNo(r["MngSeries"]);
            CanDelete = Metadata.YesNo(r["CanDelete"]);
            CanClose = Metadata.YesNo(r["CanClose"]);
            CanCancel = Metadata.YesNo(r["CanCancel"]);
            CanFind = Metadata.YesNo(r["CanFind"]);
            CanYearTransfer = Metadata.YesNo(r["CanYrTrnsf"]);
            CanCreateDefaultForm = Metadata.YesNo(r["CanDefForm"]);
            CanLog = Metadata.YesNo(r["CanLog"]);
            CanArchive = Metadata.YesNo(r["CanArchive"]);
            MenuItem = Metadata.YesNo(r["MenuItem"]);
            MenuCaption = Convert.ToString(r["MenuCapt"]);
            ExtensionName = Convert.ToString(r["ExtName"]);
            ChildTables.Load(db.Query("SELECT * FROM \"UDO1\" WHERE \"Code\" = @p0 ORDER BY \"SonNum\"", Code).Rows.Cast<DataRow>().Select(c =>
            {
                var l = NewValues();
                l["Code"] = Code;
                l["TableName"] = Convert.ToString(c["TableName"]);
                l["LogTableName"] = Convert.ToString(c["LogName"]);
                l["ObjectName"] = Convert.ToString(c["SonName"]);
                return l;
            }));
            FindColumns.Load(db.Query("SELECT * FROM \"UDO2\" WHERE \"Code\" = @p0 ORDER BY \"ColumnNum\"", Code).Rows.Cast<DataRow>().Select(c =>
            {
                var l = NewValues();
                l["Code"] = Code;
                l["ColumnAlias"] = Convert.ToString(c["ColAlias"]);
                l["ColumnDescription"] = Convert.ToString(c["ColumnDesc"]);
                return l;
            }));
            return true;
        }

        public int Update()
        {
            try
            {
                var db = company.Database;
                db.Atomic(() =>
                {
                    db.Execute("UPDATE \"OUDO\" SET \"Name\" = @p1, \"CanDelete\" = @p2, \"CanClose\" = @p3, \"CanCancel\" = @p4, \"CanFind\" = @p5, \"CanLog\" = @p6, \"MngSeries\" = @p7 WHERE \"Code\" = @p0",
                               Code, Name ?? Code, Metadata.YesNo(CanDelete), Metadata.YesNo(CanClose), Metadata.YesNo(CanCancel),
                               Metadata.YesNo(CanFind), Metadata.YesNo(CanLog), Metadata.YesNo(ManageSeries));
                    WriteChildren(db);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        public int Remove()
        {
            try
            {
                var db = company.Database;
                db.Atomic(() =>
                {
                    foreach (var t in new[] { "UDO1", "UDO2", "UDO3", "OUDO" })
                        db.Execute("DELETE FROM " + CompanyDatabase.Q(t) + " WHERE \"Code\" = @p0", Code);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }
    }

    public partial class UserKeysMD_Elements : LineCollection
    {
        public int SubKeyIndex => Lines.IndexOf(Values);
    }

    public partial class UserKeysMD
    {
        private readonly Company company;
        private UserKeysMD_Elements elements;

        internal UserKeysMD(Company company) { this.company = company; }

        public UserKeysMD_Elements Elements => elements ?? (elements = new UserKeysMD_Elements());

        public int KeyIndex => Get<int>("KeyIndex");

        public int Add()
        {
            try
            {
                var db = company.Database;
                var table = TableName ?? "";
                // A user table is named without its "@" (as UserTablesMD names it); OUKD records it with the "@".
                if (!table.StartsWith("@", StringComparison.Ordinal) && db.Scalar("SELECT 1 FROM \"OUTB\" WHERE \"TableName\" = @p0", table) != null)
                    table = "@" + table;
                var aliases = Elements.Filled("ColumnAlias").Select(l => Convert.ToString(l["ColumnAlias"])).ToList();
                if (table.Length == 0 || string.IsNullOrEmpty(KeyName) || aliases.Count == 0)
                    return company.SetError(-1, "Table, key name or key columns are missing");
                if (db.Scalar("SELECT 1 FROM \"OUKD\" WHERE \"TableName\" = @p0 AND \"KeyName\" = @p1", table, KeyName) != null)
                    return company.SetError(-2035, "Key \"" + KeyName + "\" already exists");
                db.Atomic(() =>
                {
                    var id = Convert.ToInt32(db.Scalar("SELECT COALESCE(MAX(\"KeyId\"), 0) + 1 FROM \"OUKD\" WHERE \"TableName\" = @p0", table));
                    db.Execute("INSERT INTO \"OUKD\" (\"TableName\", \"KeyId\", \"KeyName\", \"UniqueKey\") VALUES (@p0, @p1, @p2, @p3)",
                               table, id, KeyName, Metadata.YesNo(Unique));
                    var columns = new List<string>();
                    for (int i = 0; i < aliases.Count; i++)
                    {
                        db.Execute("INSERT INTO \"UKD1\" (\"TableName\", \"KeyId\", \"ColumnId\", \"SubKeyId\", \"ColAlias\") VALUES (@p0, @p1, @p2, @p2, @p3)", table, id, i, aliases[i]);
                        var column = db.Column(table, aliases[i]) ?? db.Column(table, "U_" + aliases[i]) ?? aliases[i];
                        columns.Add(CompanyDatabase.Q(column));
                    }
                    db.Execute($"CREATE {(Unique == BoYesNoEnum.tYES ? "UNIQUE " : "")}INDEX {CompanyDatabase.Q(table.TrimStart('@') + "_" + KeyName)} " +
                               $"ON {CompanyDatabase.Q(table)} ({string.Join(", ", columns)})");
                    Set("KeyIndex", id);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        public bool GetByKey(string TableName, int KeyIndex)
        {
            var db = company.Database;
            var t = db.Query("SELECT * FROM \"OUKD\" WHERE \"TableName\" = @p0 AND \"KeyId\" = @p1", TableName, KeyIndex);
            if (t.Rows.Count == 0) return false;
            Values.Clear();
            this.TableName = TableName;
            Set("KeyIndex", KeyIndex);
            KeyName = Convert.ToString(t.Rows[0]["KeyName"]);
            Unique = Metadata.YesNo(t.Rows[0]["UniqueKey"]);
            Elements.Load(db.Query("SELECT \"ColAlias\" FROM \"UKD1\" WHERE \"TableName\" = @p0 AND \"KeyId\" = @p1 ORDER BY \"ColumnId\"", TableName, KeyIndex)
                            .Rows.Cast<DataRow>().Select(r => { var l = NewValues(); l["ColumnAlias"] = Convert.ToString(r[0]); return l; }));
            return true;
        }

        public int Remove()
        {
            try
            {
                var db = company.Database;
                db.Atomic(() =>
                {
                    var name = Convert.ToString(db.Scalar("SELECT \"KeyName\" FROM \"OUKD\" WHERE \"TableName\" = @p0 AND \"KeyId\" = @p1", TableName, KeyIndex));
                    db.Execute("DROP INDEX IF EXISTS " + CompanyDatabase.Q(TableName.TrimStart('@') + "_" + name));
                    db.Execute("DELETE FROM \"UKD1\" WHERE \"TableName\" = @p0 AND \"KeyId\" = @p1", TableName, KeyIndex);
                    db.Execute("DELETE FROM \"OUKD\" WHERE \"TableName\" = @p0 AND \"KeyId\" = @p1", TableName, KeyIndex);
                });
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }
    }
}
