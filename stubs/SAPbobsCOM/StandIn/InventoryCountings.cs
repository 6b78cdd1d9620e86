// Stand-in for SAP Business One's DI API (SAPbobsCOM): the inventory countings service and its counting
// documents, kept in SAP's tables OINC (header) and INC1 (lines, by DocEntry and LineNum) of the company database;
// a property maps to SAP's column name, user fields (U_…) to their own columns. Counted batches, serials and UoM rows
// of a line are not kept (the stand-in does not offer them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SAPbobsCOM
{
    /// <summary>Named with a leading "I", as IItems: the wrapper lookup drops it and finds "InventoryCountingsService".</summary>
    public partial class IInventoryCountingsService : StandInObject, InventoryCountingsService
    {
        private readonly Company company;

        internal IInventoryCountingsService(Company company) { this.company = company; }

        public dynamic GetDataInterface(InventoryCountingsServiceDataInterfaces enumMSDI) =>
            enumMSDI == InventoryCountingsServiceDataInterfaces.icsInventoryCountingParams ? (object)new IInventoryCountingParams() : new IInventoryCounting(company);

        /// <summary>
        /// Throws in this stub, while the DI API builds a counting from the given XML file or
        /// string.
        /// </summary>
        public dynamic GetDataInterfaceFromXMLFile(string bstrFileName) => throw NotOffered("GetDataInterfaceFromXMLFile");

        public dynamic GetDataInterfaceFromXMLString(string bstrXMLString) => throw NotOffered("GetDataInterfaceFromXMLString");

        public InventoryCounting Get(InventoryCountingParams pIInventoryCountingParams)
        {
            var db = company.Database;
            var docEntry = pIInventoryCountingParams.DocumentEntry;
            var header = db.TableExists("OINC") ? Records.Select(db, "OINC", "DocEntry", docEntry) : null;
            if (header == null || header.Rows.Count == 0) throw CompanyDatabase.Error("No matching records found (ODBC -2028)", -2028);
            var counting = new IInventoryCounting(company) { Values = FromRow(header.Rows[0], IInventoryCounting.Columns) };
            if (db.TableExists("INC1"))
                foreach (DataRow r in Records.Select(db, "INC1", "DocEntry", docEntry, "LineNum").Rows)
                    counting.Lines.Items.Add(new IInventoryCountingLine(company) { Values = FromRow(r, IInventoryCountingLine.Columns) });
            return counting;
        }

        public InventoryCountingParams Add(InventoryCounting pIInventoryCounting)
        {
            var db = company.Database;
            var result = new IInventoryCountingParams();
            var counting = (IInventoryCounting)pIInventoryCounting;
            db.Atomic(() =>
            {
                var docEntry = db.TableExists("OINC") ? Records.NextNumber(db, "OINC", "DocEntry") : 1;
                counting.Values["DocumentEntry"] = docEntry;
                // DocNum always equals DocEntry here and Series is not used, while in SAP a
                // counting's number comes from its numbering series.
                counting.Values["DocumentNumber"] = docEntry;
                counting.Values["DocumentStatus"] = CountingDocumentStatusEnum.cdsOpen;
                var row = ToRow(counting.Values, IInventoryCounting.Columns);
                BusinessObject.EnsureColumns(db, "OINC", row, "DocEntry");
                Records.Insert(db, "OINC", row);
                WriteLines(db, counting, docEntry);
                result.DocumentEntry = docEntry;
            });
            return result;
        }

        public void Update(InventoryCounting pIInventoryCounting)
        {
            var db = company.Database;
            var counting = (IInventoryCounting)pIInventoryCounting;
            db.Atomic(() =>
            {
                var row = ToRow(counting.Values, IInventoryCounting.Columns);
                if (!db.TableExists("OINC") || Records.Update(db, "OINC", row, "DocEntry") == 0)
                    throw CompanyDatabase.Error("No matching records found (ODBC -2028)", -2028);
                db.Execute("DELETE FROM \"INC1\" WHERE \"DocEntry\" = @p0", pIInventoryCounting.DocumentEntry);
                WriteLines(db, counting, counting.DocumentEntry);
            });
        }

        public void Close(InventoryCountingParams pIInventoryCountingParams)
        {
            if (company.Database.Execute("UPDATE \"OINC\" SET \"Status\" = 'C' WHERE \"DocEntry\" = @p0", pIInventoryCountingParams.DocumentEntry) == 0)
                throw CompanyDatabase.Error("No matching records found (ODBC -2028)", -2028);
        }

        /// <summary>
        /// Throws here, while the DI API returns the counting documents as a collection of params.
        /// </summary>
        public InventoryCountingParamsCollection GetList() => throw NotOffered("GetList");

        private static void WriteLines(CompanyDatabase db, IInventoryCounting counting, int docEntry)
        {
            foreach (var line in counting.Lines.Items)
            {
                line.Values["DocumentEntry"] = docEntry;
                var row = ToRow(line.Values, IInventoryCountingLine.Columns);
                BusinessObject.EnsureColumns(db, "INC1", row, "DocEntry", "LineNum");
                Records.Insert(db, "INC1", row);
            }
        }

        /// <summary>The values under their column names: the mapped properties and the user fields.</summary>
        internal static Dictionary<string, object> ToRow(Dictionary<string, object> values, Dictionary<string, string> columns)
        {
            var row = NewValues();
            foreach (var kv in values)
                if (kv.Value != null && columns.TryGetValue(kv.Key, out var column)) row[column] = kv.Value;
                else if (kv.Value != null && kv.Key.StartsWith("U_", StringComparison.Ordinal)) row[kv.Key] = kv.Value;
            return row;
        }

        internal static Dictionary<string, object> FromRow(DataRow r, Dictionary<string, string> columns)
        {
            var values = NewValues();
            foreach (DataColumn c in r.Table.Columns)
            {
                var property = columns.FirstOrDefault(kv => string.Equals(kv.Value, c.ColumnName, StringComparison.OrdinalIgnoreCase)).Key ?? c.ColumnName;
                values[property] = r[c] is DBNull ? null : CompanyDatabase.FromDb(r[c], c.DataType);
            }
            return values;
        }
    }

    public partial class IInventoryCountingParams : StandInObject, InventoryCountingParams
    {
        public int DocumentEntry { get => Get<int>("DocumentEntry"); set => Set("DocumentEntry", value); }
        public int DocumentNumber => Get<int>("DocumentNumber");
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class IInventoryCounting : StandInObject, InventoryCounting
    {
        /// <summary>OINC's columns of the properties.</summary>
        internal static readonly Dictionary<string, string> Columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "DocumentEntry", "DocEntry" }, { "DocumentNumber", "DocNum" }, { "Series", "Series" }, { "CountDate", "CountDate" },
            { "CountTime", "CountTime" }, { "DocumentStatus", "Status" }, { "Remarks", "Remarks" }, { "Reference2", "Ref2" },
            { "BranchID", "BPLId" }, { "CountingType", "CountType" }, { "SingleCounterType", "CounterTyp" }, { "SingleCounterID", "CounterID" },
        };

        private readonly Company company;

        internal readonly IInventoryCountingLines Lines;

        internal IInventoryCounting(Company company)
        {
            this.company = company;
            Lines = new IInventoryCountingLines(company);
        }

        public int DocumentEntry => Get<int>("DocumentEntry");
        public int DocumentNumber => Get<int>("DocumentNumber");
        public int Series { get => Get<int>("Series"); set => Set("Series", value); }
        public DateTime CountDate { get => Get<DateTime>("CountDate"); set => Set("CountDate", value); }
        public DateTime CountTime { get => Get<DateTime>("CountTime"); set => Set("CountTime", value); }
        public CounterTypeEnum SingleCounterType { get => Get<CounterTypeEnum>("SingleCounterType"); set => Set("SingleCounterType", value); }
        public int SingleCounterID { get => Get<int>("SingleCounterID"); set => Set("SingleCounterID", value); }
        public CountingDocumentStatusEnum DocumentStatus => Get<CountingDocumentStatusEnum>("DocumentStatus");
        public string Remarks { get => Get<string>("Remarks"); set => Set("Remarks", value); }
        public string Reference2 { get => Get<string>("Reference2"); set => Set("Reference2", value); }
        public int BranchID { get => Get<int>("BranchID"); set => Set("BranchID", value); }
        public string DocObjectCodeEx => "1470000065";
        public InventoryCountingLines InventoryCountingLines => Lines;
        public Fields UserFields => new Fields(new RecordFields(company.Database, "OINC", Values));
        public int FinancialPeriod => Get<int>("FinancialPeriod");
        public string PeriodIndicator => Get<string>("PeriodIndicator");
        public CountingTypeEnum CountingType { get => Get<CountingTypeEnum>("CountingType"); set => Set("CountingType", value); }
        /// <summary>
        /// Team and individual counters throw in this stub, while the DI API offers them as
        /// collections.
        /// </summary>
        public TeamCounters TeamCounters => throw NotOffered("TeamCounters");
        public IndividualCounters IndividualCounters => throw NotOffered("IndividualCounters");
        public int AttachmentEntry { get => Get<int>("AttachmentEntry"); set => Set("AttachmentEntry", value); }
        /// <summary>
        /// The XML methods all throw here, while the DI API writes and reads the counting as XML.
        /// </summary>
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class IInventoryCountingLines : StandInObject, InventoryCountingLines
    {
        private readonly Company company;
        internal readonly List<IInventoryCountingLine> Items = new List<IInventoryCountingLine>();

        internal IInventoryCountingLines(Company company) { this.company = company; }

        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
        public InventoryCountingLine Item(object vtIndex) => Items[Convert.ToInt32(vtIndex)];

        /// <summary>A new line, numbered after the document's last (SAP numbers a counting's lines from 1).</summary>
        public InventoryCountingLine Add()
        {
            var line = new IInventoryCountingLine(company);
            line.LineNumber = Items.Count == 0 ? 1 : Items.Max(l => l.LineNumber) + 1;
            Items.Add(line);
            return line;
        }

        public void Remove(object vtIndex) => Items.RemoveAt(Convert.ToInt32(vtIndex));
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
    }

    public partial class IInventoryCountingLine : StandInObject, InventoryCountingLine
    {
        /// <summary>INC1's columns of the properties.</summary>
        internal static readonly Dictionary<string, string> Columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "DocumentEntry", "DocEntry" }, { "LineNumber", "LineNum" }, { "ItemCode", "ItemCode" }, { "ItemDescription", "ItemDesc" },
            { "Freeze", "Freeze" }, { "WarehouseCode", "WhsCode" }, { "BinEntry", "BinEntry" }, { "InWarehouseQuantity", "InWhsQty" },
            { "Counted", "Counted" }, { "UoMCode", "UomCode" }, { "BarCode", "BarCode" }, { "UoMCountedQuantity", "UomCntQty" },
            { "CountedQuantity", "CountQty" }, { "ProjectCode", "Project" }, { "CostingCode", "OcrCode" }, { "CostingCode2", "OcrCode2" },
            { "CostingCode3", "OcrCode3" }, { "CostingCode4", "OcrCode4" }, { "CostingCode5", "OcrCode5" }, { "Remarks", "Remarks" },
            { "LineStatus", "LineStatus" },
        };

        private readonly Company company;

        internal IInventoryCountingLine(Company company) { this.company = company; }

        public int DocumentEntry => Get<int>("DocumentEntry");
        public int LineNumber { get => Get<int>("LineNumber"); set => Set("LineNumber", value); }
        public string ItemCode { get => Get<string>("ItemCode"); set => Set("ItemCode", value); }
        public string ItemDescription { get => Get<string>("ItemDescription"); set => Set("ItemDescription", value); }
        public BoYesNoEnum Freeze { get => Get<BoYesNoEnum>("Freeze"); set => Set("Freeze", value); }
        public string WarehouseCode { get => Get<string>("WarehouseCode"); set => Set("WarehouseCode", value); }
        public int BinEntry { get => Get<int>("BinEntry"); set => Set("BinEntry", value); }
        public double InWarehouseQuantity => Get<double>("InWarehouseQuantity");
        public BoYesNoEnum Counted { get => Get<BoYesNoEnum>("Counted"); set => Set("Counted", value); }
        public string UoMCode { get => Get<string>("UoMCode"); set => Set("UoMCode", value); }
        public string BarCode { get => Get<string>("BarCode"); set => Set("BarCode", value); }
        public double UoMCountedQuantity { get => Get<double>("UoMCountedQuantity"); set => Set("UoMCountedQuantity", value); }
        /// <summary>
        /// Fixed at 1 in this stub, while the DI API gives the items per unit of the line's unit of
        /// measure.
        /// </summary>
        public double ItemsPerUnit => 1;
        public double CountedQuantity { get => Get<double>("CountedQuantity"); set => Set("CountedQuantity", value); }
        public double Variance => CountedQuantity - InWarehouseQuantity;
        public double VariancePercentage => InWarehouseQuantity == 0 ? 0 : Variance * 100 / InWarehouseQuantity;
        public int VisualOrder => LineNumber;
        public int TargetEntry => Get<int>("TargetEntry");
        public int TargetLine => Get<int>("TargetLine");
        public int TargetType => Get<int>("TargetType");
        public string TargetReference => Get<string>("TargetReference");
        public string ProjectCode { get => Get<string>("ProjectCode"); set => Set("ProjectCode", value); }
        public int Manufacturer { get => Get<int>("Manufacturer"); set => Set("Manufacturer", value); }
        public string SupplierCatalogNo { get => Get<string>("SupplierCatalogNo"); set => Set("SupplierCatalogNo", value); }
        public string PreferredVendor { get => Get<string>("PreferredVendor"); set => Set("PreferredVendor", value); }
        public string CostingCode { get => Get<string>("CostingCode"); set => Set("CostingCode", value); }
        public string CostingCode2 { get => Get<string>("CostingCode2"); set => Set("CostingCode2", value); }
        public string CostingCode3 { get => Get<string>("CostingCode3"); set => Set("CostingCode3", value); }
        public string CostingCode4 { get => Get<string>("CostingCode4"); set => Set("CostingCode4", value); }
        public string CostingCode5 { get => Get<string>("CostingCode5"); set => Set("CostingCode5", value); }
        public string Remarks { get => Get<string>("Remarks"); set => Set("Remarks", value); }
        public CountingLineStatusEnum LineStatus { get => Get<CountingLineStatusEnum>("LineStatus"); set => Set("LineStatus", value); }
        public InventoryCountingLineUoMs InventoryCountingLineUoMs => throw NotOffered("InventoryCountingLineUoMs");
        public InventoryCountingSerialNumbers InventoryCountingSerialNumbers => throw NotOffered("InventoryCountingSerialNumbers");
        public InventoryCountingBatchNumbers InventoryCountingBatchNumbers => throw NotOffered("InventoryCountingBatchNumbers");
        public Fields UserFields => new Fields(new RecordFields(company.Database, "INC1", Values));
        public CounterTypeEnum CounterType { get => Get<CounterTypeEnum>("CounterType"); set => Set("CounterType", value); }
        public int CounterID { get => Get<int>("CounterID"); set => Set("CounterID", value); }
        public MultipleCounterRoleEnum MultipleCounterRole { get => Get<MultipleCounterRoleEnum>("MultipleCounterRole"); set => Set("MultipleCounterRole", value); }
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }
}
