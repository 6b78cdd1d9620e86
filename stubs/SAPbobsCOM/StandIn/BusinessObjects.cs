// Stand-in for SAP Business One's DI API (SAPbobsCOM): the business objects the jobs touch (Items,
// Warehouses, the marketing and inventory Documents with their lines). Each reads and writes its SAP
// table (OITM, OWHS, ORDR/RDR1 …) in the company database; a property maps to SAP's column name, and
// a table or column the database lacks is added the first time an object writes it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SAPbobsCOM
{
    /// <summary>A DI object stored as one row of one table, keyed by one column.</summary>
    public abstract class BusinessObject : StandInObject
    {
        internal readonly Company Company;
        internal readonly string Table;
        internal readonly string KeyProperty;
        private readonly Dictionary<string, string> map;

        internal BusinessObject(Company company, string table, string keyProperty, Dictionary<string, string> map)
        {
            Company = company;
            Table = table;
            KeyProperty = keyProperty;
            this.map = map;
        }

        internal string ColumnOf(string property) => map.TryGetValue(property, out var c) ? c : property;

        internal string PropertyOf(string column)
        {
            foreach (var kv in map) if (kv.Value == column) return kv.Key;
            return column;
        }

        public UserFields UserFields => new UserFields(new RecordFields(Company.Database, Table, Values));

        /// <summary>The values that go to the table (a user's password does not).</summary>
        internal virtual Dictionary<string, object> Row() => ToColumns(Values, ColumnOf);

        /// <summary>The object's values under their column names, ready to be written.</summary>
        internal static Dictionary<string, object> ToColumns(Dictionary<string, object> values, Func<string, string> columnOf)
        {
            var row = NewValues();
            foreach (var kv in values)
                if (kv.Value != null && !(kv.Value is StandInObject)) row[columnOf(kv.Key)] = kv.Value;
            return row;
        }

        internal static Dictionary<string, object> FromColumns(DataRow r, Func<string, string> propertyOf)
        {
            var values = NewValues();
            foreach (DataColumn c in r.Table.Columns)
                values[c.ColumnName.StartsWith("U_", StringComparison.Ordinal) ? c.ColumnName : propertyOf(c.ColumnName)] =
                    r[c] is DBNull ? null : CompanyDatabase.FromDb(r[c], c.DataType);
            return values;
        }

        /// <summary>Creates the table, or adds the columns, that the row needs.</summary>
        internal static void EnsureColumns(CompanyDatabase db, string table, IDictionary<string, object> row, params string[] keys)
        {
            if (!db.TableExists(table))
            {
                var keyColumns = keys.Select(k => CompanyDatabase.Q(k) + " " + SqlType(row.TryGetValue(k, out var v) ? v : "") + " NOT NULL");
                db.CreateTable(table, string.Join(", ", keyColumns) + ", PRIMARY KEY (" + string.Join(", ", keys.Select(CompanyDatabase.Q)) + ")");
            }
            foreach (var kv in row)
                if (db.Column(table, kv.Key) == null) db.AddColumn(table, kv.Key, SqlType(kv.Value));
        }

        private static string SqlType(object value)
        {
            switch (value)
            {
                case int _: case short _: case long _: return "integer";
                case double _: case decimal _: case float _: return "numeric(19,6)";
                case DateTime _: return "timestamp";
                case Enum e when SapCodes.Has(e.GetType()): return "char(1)";
                case Enum _: return "integer";
                default: return "varchar(254)";
            }
        }

        public virtual int Add()
        {
            try
            {
                var db = Company.Database;
                var row = Row();
                var key = ColumnOf(KeyProperty);
                if (!row.ContainsKey(key)) return Company.SetError(-1, KeyProperty + " is missing");
                db.Atomic(() =>
                {
                    // Unlike SAP Business One, where a company's tables already exist and user
                    // fields are added through the DI API's metadata objects, this stub creates a
                    // missing table or column the first time a row needs it. The same happens on
                    // Update and when lines are written.
                    EnsureColumns(db, Table, row, key);
                    Records.Insert(db, Table, row);
                });
                Company.NewObjectKey = Convert.ToString(row[key], CultureInfo.InvariantCulture);
                return Company.SetError(0, "");
            }
            catch (Exception e) { return Company.Fail(e); }
        }

        public virtual bool GetByKey(string key)
        {
            var db = Company.Database;
            if (!db.TableExists(Table)) return false;
            var t = Records.Select(db, Table, ColumnOf(KeyProperty), key);
            if (t.Rows.Count == 0) return false;
            Values = FromColumns(t.Rows[0], PropertyOf);
            return true;
        }

        public virtual int Update()
        {
            try
            {
                var db = Company.Database;
                var row = Row();
                int n = 0;
                db.Atomic(() =>
                {
                    EnsureColumns(db, Table, row, ColumnOf(KeyProperty));
                    n = Records.Update(db, Table, row, ColumnOf(KeyProperty));
                });
                return n == 0 ? Company.SetError(-2028, "No matching records found") : Company.SetError(0, "");
            }
            catch (Exception e) { return Company.Fail(e); }
        }

        public virtual int Remove()
        {
            try
            {
                var db = Company.Database;
                var key = ColumnOf(KeyProperty);
                var n = db.TableExists(Table)
                    ? db.Execute($"DELETE FROM {CompanyDatabase.Q(Table)} WHERE {CompanyDatabase.Q(key)} = @p0",
                                 CompanyDatabase.ToColumn(Values.TryGetValue(KeyProperty, out var v) ? v : null, db.Columns(Table)[key]))
                    : 0;
                return n == 0 ? Company.SetError(-2028, "No matching records found") : Company.SetError(0, "");
            }
            catch (Exception e) { return Company.Fail(e); }
        }
    }

    /// <summary>Items (OITM); the class is named IItems so that the wrapper lookup, which drops a leading "I", finds "Items".</summary>
    public partial class IItems : BusinessObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "ItemsGroupCode", "ItmsGrpCod" }, { "ForeignName", "FrgnName" }, { "BarCode", "CodeBars" },
            { "InventoryItem", "InvntItem" }, { "SalesItem", "SellItem" }, { "PurchaseItem", "PrchseItem" },
            { "ManageBatchNumbers", "ManBtchNum" }, { "ManageSerialNumbers", "ManSerNum" }, { "Mainsupplier", "CardCode" },
            { "InventoryUOM", "InvntryUom" }, { "DefaultWarehouse", "DfltWH" }, { "QuantityOnStock", "OnHand" },
            { "Valid", "validFor" }, { "Frozen", "frozenFor" }, { "SalesUnit", "SalUnitMsr" }, { "PurchaseUnit", "BuyUnitMsr" },
            { "AttachmentEntry", "AtcEntry" },
        };

        internal IItems(Company company) : base(company, "OITM", "ItemCode", Map) { }

        public override bool GetByKey(string ItemCode) => base.GetByKey(ItemCode);
    }

    /// <summary>Employees (OHEM), keyed by their number; named IEmployeesInfo as IItems is.</summary>
    public partial class IEmployeesInfo : BusinessObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "EmployeeID", "empID" }, { "FirstName", "firstName" }, { "MiddleName", "middleName" }, { "LastName", "lastName" },
        };

        internal IEmployeesInfo(Company company) : base(company, "OHEM", "EmployeeID", Map) { }

        public bool GetByKey(int EmployeeID) => base.GetByKey(EmployeeID.ToString(CultureInfo.InvariantCulture));
    }

    public partial class Warehouses : BusinessObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "WarehouseCode", "WhsCode" }, { "WarehouseName", "WhsName" }, { "Street", "Street" }, { "City", "City" },
        };

        internal Warehouses(Company company) : base(company, "OWHS", "WarehouseCode", Map) { }

        public override bool GetByKey(string WarehouseCode) => base.GetByKey(WarehouseCode);
    }

    /// <summary>A DI object with lines: a header table keyed by one column and a lines table keyed by it and a line number.</summary>
    public abstract class LinesObject : BusinessObject
    {
        private readonly string numberColumn;
        private readonly string objType;

        /// <param name="numberColumn">a column numbered on Add besides an automatic key (DocNum), or null</param>
        /// <param name="objType">the ObjType the rows carry, or null; with it the key is numbered on Add</param>
        internal LinesObject(Company company, string table, string keyProperty, Dictionary<string, string> map, string numberColumn, string objType)
            : base(company, table, keyProperty, map)
        {
            this.numberColumn = numberColumn;
            this.objType = objType;
        }

        internal abstract ObjectLines LineRows { get; }

        /// <summary>Header values a new object starts with (document status …).</summary>
        internal virtual void OnAdd(Dictionary<string, object> row) { }

        private string Key => ColumnOf(KeyProperty);

        public override int Add()
        {
            try
            {
                var db = Company.Database;
                object key = null;
                db.Atomic(() =>
                {
                    var row = Row();
                    if (objType != null)
                    {
                        row[Key] = db.TableExists(Table) ? Records.NextNumber(db, Table, Key) : 1;
                        if (numberColumn != null && (!row.TryGetValue(numberColumn, out var num) || Convert.ToInt32(num) == 0))
                            row[numberColumn] = db.TableExists(Table) && db.Column(Table, numberColumn) != null ? Records.NextNumber(db, Table, numberColumn) : row[Key];
                        row["ObjType"] = objType;
                    }
                    if (!row.TryGetValue(Key, out key) || string.IsNullOrEmpty(Convert.ToString(key))) throw CompanyDatabase.Error(KeyProperty + " is missing", -1);
                    OnAdd(row);
                    EnsureColumns(db, Table, row, Key);
                    Records.Insert(db, Table, row);
                    LineRows.Write(db, key, objType);
                    Values[KeyProperty] = key;
                });
                Company.NewObjectKey = Convert.ToString(key, CultureInfo.InvariantCulture);
                if (objType != null) Company.NewObjectType = objType;
                return Company.SetError(0, "");
            }
            catch (Exception e) { return Company.Fail(e); }
        }

        public override bool GetByKey(string key)
        {
            if (!base.GetByKey(key)) return false;
            LineRows.Read(Company.Database, Values[KeyProperty]);
            return true;
        }

        public override int Update()
        {
            try
            {
                var db = Company.Database;
                var row = Row();
                int n = 0;
                db.Atomic(() =>
                {
                    EnsureColumns(db, Table, row, Key);
                    n = Records.Update(db, Table, row, Key);
                    if (n > 0) LineRows.Write(db, row[Key], objType);
                });
                return n == 0 ? Company.SetError(-2028, "No matching records found") : Company.SetError(0, "");
            }
            catch (Exception e) { return Company.Fail(e); }
        }

        public override int Remove()
        {
            var result = base.Remove();
            if (result == 0)
                try { LineRows.Delete(Company.Database, Values[KeyProperty]); }
                catch (Exception e) { return Company.Fail(e); }
            return result;
        }

        internal int SetStatus(string column, string value)
        {
            try
            {
                var db = Company.Database;
                var n = db.TableExists(Table)
                    ? db.Execute($"UPDATE {CompanyDatabase.Q(Table)} SET {CompanyDatabase.Q(column)} = @p1 WHERE {CompanyDatabase.Q(Key)} = @p0",
                                 CompanyDatabase.ToColumn(Values.TryGetValue(KeyProperty, out var k) ? k : null, db.Columns(Table)[Key]), value)
                    : 0;
                return n == 0 ? Company.SetError(-2028, "No matching records found") : Company.SetError(0, "");
            }
            catch (Exception e) { return Company.Fail(e); }
        }
    }

    /// <summary>The lines of a LinesObject: rows of the lines table carrying the header's key and a line number.</summary>
    public abstract class ObjectLines : LineCollection
    {
        private readonly Company company;
        private readonly string table;
        private readonly string parentColumn;
        private readonly string lineColumn;
        private readonly Dictionary<string, string> map;

        internal ObjectLines(Company company, string table, string parentColumn, string lineColumn, Dictionary<string, string> map)
        {
            this.company = company;
            this.table = table;
            this.parentColumn = parentColumn;
            this.lineColumn = lineColumn;
            this.map = map;
        }

        public UserFields UserFields => new UserFields(new RecordFields(company.Database, table, Values));

        public void Delete()
        {
            Lines.Remove(Values);
            if (Lines.Count == 0) Lines.Add(NewValues());
            Values = Lines[0];
        }

        private string ColumnOf(string p) => map.TryGetValue(p, out var c) ? c : p;

        private string PropertyOf(string c)
        {
            foreach (var kv in map) if (kv.Value == c) return kv.Key;
            return c;
        }

        internal void Delete(CompanyDatabase db, object key)
        {
            if (db.TableExists(table))
                db.Execute($"DELETE FROM {CompanyDatabase.Q(table)} WHERE {CompanyDatabase.Q(parentColumn)} = @p0",
                           CompanyDatabase.ToColumn(key, db.Columns(table)[db.Column(table, parentColumn)]));
        }

        internal void Write(CompanyDatabase db, object key, string objType)
        {
            // Every write deletes the stored lines and inserts the current ones numbered from 0. A
            // line removed in the middle therefore shifts the LineNum of every later line. SAP
            // Business One keeps a line's LineNum.
            Delete(db, key);
            int lineNum = 0;
            foreach (var line in Lines)
            {
                // the empty line a new object starts with is no line
                if (line.Values.All(v => v == null)) continue;
                var row = BusinessObject.ToColumns(line, ColumnOf);
                row[parentColumn] = key;
                row[lineColumn] = lineNum;
                if (objType != null)
                {
                    row["VisOrder"] = lineNum;
                    row["ObjType"] = objType;
                    if (!row.ContainsKey("LineStatus")) row["LineStatus"] = "O";
                }
                BusinessObject.EnsureColumns(db, table, row, parentColumn, lineColumn);
                Records.Insert(db, table, row);
                Written(db, line, row);
                lineNum++;
            }
        }

        /// <summary>Rows a line keeps beside its own (a document line's batches …), written after it.</summary>
        internal virtual void Written(CompanyDatabase db, Dictionary<string, object> line, Dictionary<string, object> row) { }

        internal void Read(CompanyDatabase db, object key)
        {
            if (!db.TableExists(table)) { Load(new Dictionary<string, object>[0]); return; }
            Load(Records.Select(db, table, parentColumn, key, lineColumn).Rows.Cast<DataRow>()
                        .Select(r => BusinessObject.FromColumns(r, PropertyOf)));
        }
    }

    /// <summary>Marketing and inventory documents: a header table and a lines table per object type.</summary>
    public partial class Documents : LinesObject
    {
        internal static readonly Dictionary<BoObjectTypes, string[]> Tables = new Dictionary<BoObjectTypes, string[]>
        {
            { BoObjectTypes.oQuotations, new[] { "OQUT", "QUT1" } }, { BoObjectTypes.oOrders, new[] { "ORDR", "RDR1" } },
            { BoObjectTypes.oDeliveryNotes, new[] { "ODLN", "DLN1" } }, { BoObjectTypes.oReturns, new[] { "ORDN", "RDN1" } },
            { BoObjectTypes.oInvoices, new[] { "OINV", "INV1" } }, { BoObjectTypes.oCreditNotes, new[] { "ORIN", "RIN1" } },
            { BoObjectTypes.oPurchaseQuotations, new[] { "OPQT", "PQT1" } }, { BoObjectTypes.oPurchaseRequest, new[] { "OPRQ", "PRQ1" } },
            { BoObjectTypes.oPurchaseOrders, new[] { "OPOR", "POR1" } }, { BoObjectTypes.oPurchaseDeliveryNotes, new[] { "OPDN", "PDN1" } },
            { BoObjectTypes.oPurchaseReturns, new[] { "ORPD", "RPD1" } }, { BoObjectTypes.oPurchaseInvoices, new[] { "OPCH", "PCH1" } },
            { BoObjectTypes.oPurchaseCreditNotes, new[] { "ORPC", "RPC1" } }, { BoObjectTypes.oInventoryGenEntry, new[] { "OIGN", "IGN1" } },
            { BoObjectTypes.oInventoryGenExit, new[] { "OIGE", "IGE1" } }, { BoObjectTypes.oDrafts, new[] { "ODRF", "DRF1" } },
        };

        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "Reference1", "Ref1" }, { "Reference2", "Ref2" }, { "JournalMemo", "JrnlMemo" }, { "DocumentStatus", "DocStatus" },
            { "Cancelled", "CANCELED" }, { "SalesPersonCode", "SlpCode" }, { "AttachmentEntry", "AtcEntry" },
        };

        private readonly BoObjectTypes type;
        private readonly Document_Lines lines;

        internal Documents(Company company, BoObjectTypes type)
            : base(company, Tables[type][0], "DocEntry", Map, "DocNum", ((int)type).ToString(CultureInfo.InvariantCulture))
        {
            this.type = type;
            lines = new Document_Lines(company, Tables[type][1]);
        }

        internal override ObjectLines LineRows => lines;

        public Document_Lines Lines => lines;

        /// <summary>
        /// Setting DocObjectCode is ignored in this stub, so the table is always the one chosen
        /// when the object was created. In the DI API, setting it on a draft names the kind of
        /// document the draft stands for.
        /// </summary>
        public BoObjectTypes DocObjectCode { get => type; set { } }

        public int DocEntry => Get<int>("DocEntry");

        internal override void OnAdd(Dictionary<string, object> row)
        {
            row["DocStatus"] = "O";
            row["CANCELED"] = "N";
            row["CreateDate"] = DateTime.Now.Date;
            if (!row.ContainsKey("DocDate")) row["DocDate"] = DateTime.Now.Date;
        }

        public bool GetByKey(int AbsEntry) => GetByKey(AbsEntry.ToString(CultureInfo.InvariantCulture));

        public int Cancel() => SetStatus("CANCELED", "Y");

        /// <summary>
        /// Only the header's DocStatus changes here, and the lines keep their LineStatus. Closing a
        /// document in SAP Business One also closes its open lines.
        /// </summary>
        public int Close() => SetStatus("DocStatus", "C");
    }

    public partial class Document_Lines : ObjectLines
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "ItemDescription", "Dscription" }, { "WarehouseCode", "WhsCode" }, { "UnitPrice", "PriceBefDi" },
            { "AccountCode", "AcctCode" }, { "ProjectCode", "Project" },
        };

        private readonly Company company;

        internal Document_Lines(Company company, string table) : base(company, table, "DocEntry", "LineNum", Map) { this.company = company; }

        public int LineNum => Lines.IndexOf(Values);
    }

    public partial class StockTransfer : LinesObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "FromWarehouse", "Filler" }, { "ToWarehouse", "ToWhsCode" }, { "Reference1", "Ref1" }, { "Reference2", "Ref2" },
            { "JournalMemo", "JrnlMemo" }, { "DocumentStatus", "DocStatus" },
        };

        private readonly StockTransfer_Lines lines;

        internal StockTransfer(Company company) : base(company, "OWTR", "DocEntry", Map, "DocNum", "67")
        {
            lines = new StockTransfer_Lines(company);
        }

        internal override ObjectLines LineRows => lines;

        public StockTransfer_Lines Lines => lines;

        public int DocEntry => Get<int>("DocEntry");

        internal override void OnAdd(Dictionary<string, object> row)
        {
            row["DocStatus"] = "O";
            row["CANCELED"] = "N";
            if (!row.ContainsKey("DocDate")) row["DocDate"] = DateTime.Now.Date;
        }

        public bool GetByKey(int DocEntry) => GetByKey(DocEntry.ToString(CultureInfo.InvariantCulture));

        public int Cancel() => SetStatus("CANCELED", "Y");

        public int Close() => SetStatus("DocStatus", "C");
    }

    public partial class StockTransfer_Lines : ObjectLines
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "WarehouseCode", "WhsCode" }, { "FromWarehouseCode", "FromWhsCod" }, { "ItemDescription", "Dscription" },
        };

        internal StockTransfer_Lines(Company company) : base(company, "WTR1", "DocEntry", "LineNum", Map) { }
    }

    public partial class JournalEntries : LinesObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "JdtNum", "TransId" }, { "ReferenceDate", "RefDate" }, { "Reference", "Ref1" }, { "Reference2", "Ref2" },
            { "Reference3", "Ref3" }, { "TransactionCode", "TransCode" }, { "ProjectCode", "Project" },
        };

        private readonly JournalEntries_Lines lines;

        internal JournalEntries(Company company) : base(company, "OJDT", "JdtNum", Map, "Number", "30")
        {
            lines = new JournalEntries_Lines(company);
        }

        internal override ObjectLines LineRows => lines;

        public JournalEntries_Lines Lines => lines;

        public int JdtNum => Get<int>("JdtNum");

        internal override void OnAdd(Dictionary<string, object> row)
        {
            if (!row.ContainsKey("RefDate")) row["RefDate"] = DateTime.Now.Date;
        }

        public bool GetByKey(int JdtNum) => GetByKey(JdtNum.ToString(CultureInfo.InvariantCulture));
    }

    public partial class JournalEntries_Lines : ObjectLines
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "AccountCode", "Account" }, { "ContraAccount", "ContraAct" }, { "Reference1", "Ref1" }, { "Reference2", "Ref2" },
            { "ProjectCode", "Project" }, { "CostingCode", "ProfitCode" },
        };

        internal JournalEntries_Lines(Company company) : base(company, "JDT1", "TransId", "Line_ID", Map) { }
    }

    public partial class ProductionOrders : LinesObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "AbsoluteEntry", "DocEntry" }, { "DocumentNumber", "DocNum" }, { "ItemNo", "ItemCode" },
            { "ProductionOrderStatus", "Status" }, { "ProductionOrderType", "Type" }, { "PlannedQuantity", "PlannedQty" },
            { "CompletedQuantity", "CmpltQty" }, { "RejectedQuantity", "RjctQty" }, { "PostingDate", "PostDate" },
            { "Remarks", "Comments" }, { "Warehouse", "Warehouse" }, { "ProductionOrderOriginEntry", "OriginAbs" },
        };

        private readonly ProductionOrders_Lines lines;

        internal ProductionOrders(Company company) : base(company, "OWOR", "AbsoluteEntry", Map, "DocNum", "202")
        {
            lines = new ProductionOrders_Lines(company);
        }

        internal override ObjectLines LineRows => lines;

        public ProductionOrders_Lines Lines => lines;

        internal override void OnAdd(Dictionary<string, object> row)
        {
            if (!row.ContainsKey("Status")) row["Status"] = "P";
            if (!row.ContainsKey("Type")) row["Type"] = "S";
            if (!row.ContainsKey("PostDate")) row["PostDate"] = DateTime.Now.Date;
        }

        public bool GetByKey(int lAbsEntry) => GetByKey(lAbsEntry.ToString(CultureInfo.InvariantCulture));

        public int Cancel() => SetStatus("Status", "C");
    }

    public partial class ProductionOrders_Lines : ObjectLines
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "DocumentAbsoluteEntry", "DocEntry" }, { "LineNumber", "LineNum" }, { "ItemNo", "ItemCode" },
            { "BaseQuantity", "BaseQty" }, { "PlannedQuantity", "PlannedQty" }, { "IssuedQuantity", "IssuedQty" },
            { "ProductionOrderIssueType", "IssueType" }, { "Warehouse", "wareHouse" },
        };

        internal ProductionOrders_Lines(Company company) : base(company, "WOR1", "DocEntry", "LineNum", Map) { }
    }

    public partial class ProductTrees : LinesObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "TreeCode", "Code" }, { "TreeType", "TreeType" }, { "Quantity", "Qauntity" }, { "Warehouse", "ToWH" },
            { "PriceList", "PriceList" }, { "ProductDescription", "ProductDescription" },
        };

        private readonly ProductTrees_Lines lines;

        internal ProductTrees(Company company) : base(company, "OITT", "TreeCode", Map, null, null)
        {
            lines = new ProductTrees_Lines(company);
        }

        internal override ObjectLines LineRows => lines;

        public ProductTrees_Lines Items => lines;

        public override bool GetByKey(string Key) => base.GetByKey(Key);
    }

    public partial class ProductTrees_Lines : ObjectLines
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "ItemCode", "Code" }, { "Warehouse", "Warehouse" }, { "ProductionOrderIssueType", "IssueMthd" }, { "Price", "Price" },
        };

        internal ProductTrees_Lines(Company company) : base(company, "ITT1", "Father", "ChildNum", Map) { }
    }

    /// <summary>Company users (OUSR, where Connect records the logged-on user) and their permissions (USR3).</summary>
    public partial class Users : LinesObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "InternalKey", "USERID" }, { "UserCode", "USER_CODE" }, { "UserName", "U_NAME" }, { "Superuser", "SUPERUSER" },
            { "eMail", "E_Mail" }, { "Locked", "Locked" }, { "Department", "Department" }, { "Branch", "Branch" },
        };

        private readonly UserPermission permissions;

        internal Users(Company company) : base(company, "OUSR", "InternalKey", Map, null, null)
        {
            permissions = new UserPermission(company);
        }

        internal override ObjectLines LineRows => permissions;

        public UserPermission UserPermission => permissions;

        public int InternalKey => Get<int>("InternalKey");

        internal override Dictionary<string, object> Row()
        {
            var row = base.Row();
            // The password is dropped and never stored, so a user added here has none. The DI API
            // sets the given password for the user.
            row.Remove("UserPassword");
            return row;
        }

        public bool GetByKey(int InternalKey) => GetByKey(InternalKey.ToString(CultureInfo.InvariantCulture));
    }

    public partial class UserPermission : ObjectLines
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "UserCode", "UserLink" }, { "PermissionID", "PermId" },
        };

        internal UserPermission(Company company) : base(company, "USR3", "UserLink", "LineNum", Map) { }
    }

    /// <summary>The authorization tree (OUPT) with the forms of each permission (UPT1).</summary>
    public partial class UserPermissionTree : LinesObject
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "PermissionID", "PermId" }, { "ParentID", "Father" }, { "UserSignature", "UserSign" },
        };

        private readonly UserPermissionForms forms;

        internal UserPermissionTree(Company company) : base(company, "OUPT", "PermissionID", Map, null, null)
        {
            forms = new UserPermissionForms(company);
        }

        internal override ObjectLines LineRows => forms;

        public UserPermissionForms UserPermissionForms => forms;

        public override bool GetByKey(string PermissionID) => base.GetByKey(PermissionID);
    }

    public partial class UserPermissionForms : ObjectLines
    {
        private static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "PermissionID", "PermId" }, { "FormType", "FormId" },
        };

        internal UserPermissionForms(Company company) : base(company, "UPT1", "PermId", "LineNum", Map) { }
    }
}
