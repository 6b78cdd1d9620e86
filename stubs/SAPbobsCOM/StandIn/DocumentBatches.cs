// Stand-in for SAP Business One's DI API (SAPbobsCOM): a document line's batch numbers and bin allocations. When the
// document is added, each batch goes to SAP's batch table OBTN (a batch is made once per item and number), the line's
// inventory log OITL gets one ITL1 row per batch, and each bin allocation an OBTL row (its batch by SnBMDAbs, the
// line's log by ITLEntry).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SAPbobsCOM
{
    public partial class Document_Lines
    {
        private static readonly Dictionary<string, string> BatchColumns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "BatchNumber", "DistNumber" }, { "ExpiryDate", "ExpDate" }, { "ManufacturingDate", "MnfDate" },
            { "AddmisionDate", "InDate" }, { "ManufacturerSerialNumber", "MnfSerial" }, { "InternalSerialNumber", "LotNumber" },
            { "Notes", "Notes" }, { "Location", "Location" },
        };

        /// <summary>The current line's batches.</summary>
        public BatchNumbers BatchNumbers => Collection("BatchNumbers", () => new StandIn.BatchNumbers(company));

        /// <summary>The current line's bin allocations.</summary>
        public DocumentLinesBinAllocations BinAllocations => Collection("BinAllocations", () => new StandIn.DocumentLinesBinAllocations());

        private T Collection<T>(string name, Func<T> create) where T : StandInObject
        {
            if (Values.TryGetValue(name, out var v) && v is T t) return t;
            t = create();
            Values[name] = t;
            return t;
        }

        internal override void Written(CompanyDatabase db, Dictionary<string, object> line, Dictionary<string, object> row)
        {
            var batches = line.TryGetValue("BatchNumbers", out var b) ? ((StandIn.BatchNumbers)b).Filled("BatchNumber").ToList() : new List<Dictionary<string, object>>();
            var bins = line.TryGetValue("BinAllocations", out var a) ? ((StandIn.DocumentLinesBinAllocations)a).Filled("BinAbsEntry").ToList() : new List<Dictionary<string, object>>();
            // written once, with the line's first save
            line.Remove("BatchNumbers");
            line.Remove("BinAllocations");
            // A line without batches drops its bin allocations here without writing them, while
            // the DI API also books bin allocations for items not managed by batches.
            if (batches.Count == 0) return;

            var itemCode = row.TryGetValue("ItemCode", out var ic) ? ic : null;
            var log = StandInObject.NewValues();
            log["LogEntry"] = db.TableExists("OITL") ? Records.NextNumber(db, "OITL", "LogEntry") : 1;
            log["DocEntry"] = row["DocEntry"];
            log["DocLine"] = row["LineNum"];
            log["DocType"] = row.TryGetValue("ObjType", out var type) ? Convert.ToInt32(type, CultureInfo.InvariantCulture) : 0;
            log["ItemCode"] = itemCode;
            log["LocCode"] = row.TryGetValue("WhsCode", out var whs) ? whs : null;
            log["DocQty"] = batches.Sum(x => Convert.ToDouble(x.TryGetValue("Quantity", out var q) ? q ?? 0 : 0, CultureInfo.InvariantCulture));
            log["DocDate"] = DateTime.Now.Date;
            BusinessObject.EnsureColumns(db, "OITL", log, "LogEntry");
            Records.Insert(db, "OITL", log);

            var absEntries = new List<int>();
            foreach (var batch in batches)
            {
                var abs = db.TableExists("OBTN")
                    ? db.Scalar("SELECT \"AbsEntry\" FROM \"OBTN\" WHERE \"ItemCode\" = @p0 AND \"DistNumber\" = @p1", itemCode, batch["BatchNumber"])
                    : null;
                int sysNumber;
                if (abs == null || abs is DBNull)
                {
                    var obtn = BusinessObject.ToColumns(batch, p => BatchColumns.TryGetValue(p, out var c) ? c : p);
                    obtn.Remove("Quantity");
                    obtn["AbsEntry"] = abs = db.TableExists("OBTN") ? Records.NextNumber(db, "OBTN", "AbsEntry") : 1;
                    obtn["ItemCode"] = itemCode;
                    obtn["SysNumber"] = sysNumber = db.TableExists("OBTN") ? Records.NextNumber(db, "OBTN", "SysNumber", "\"ItemCode\" = @p0", itemCode) : 1;
                    if (!obtn.ContainsKey("InDate")) obtn["InDate"] = DateTime.Now.Date;
                    obtn["Status"] = "0";
                    obtn["ObjType"] = "10000044";
                    BusinessObject.EnsureColumns(db, "OBTN", obtn, "AbsEntry");
                    Records.Insert(db, "OBTN", obtn);
                }
                else sysNumber = Convert.ToInt32(db.Scalar("SELECT \"SysNumber\" FROM \"OBTN\" WHERE \"AbsEntry\" = @p0", abs), CultureInfo.InvariantCulture);
                absEntries.Add(Convert.ToInt32(abs, CultureInfo.InvariantCulture));

                var itl = StandInObject.NewValues();
                itl["LogEntry"] = log["LogEntry"];
                itl["ItemCode"] = itemCode;
                itl["SysNumber"] = sysNumber;
                itl["MdAbsEntry"] = absEntries[absEntries.Count - 1];
                itl["Quantity"] = batch.TryGetValue("Quantity", out var quantity) ? quantity : 0d;
                BusinessObject.EnsureColumns(db, "ITL1", itl, "LogEntry", "SysNumber");
                Records.Insert(db, "ITL1", itl);
            }

            foreach (var bin in bins)
            {
                var baseLine = bin.TryGetValue("SerialAndBatchNumbersBaseLine", out var bl) && bl != null ? Convert.ToInt32(bl, CultureInfo.InvariantCulture) : 0;
                if (baseLine < 0 || baseLine >= absEntries.Count) throw CompanyDatabase.Error("Bin allocation: no batch line " + baseLine, -1);
                var obtl = StandInObject.NewValues();
                obtl["AbsEntry"] = db.TableExists("OBTL") ? Records.NextNumber(db, "OBTL", "AbsEntry") : 1;
                obtl["BinAbs"] = bin["BinAbsEntry"];
                obtl["SnBMDAbs"] = absEntries[baseLine];
                obtl["Quantity"] = bin.TryGetValue("Quantity", out var q) ? q : 0d;
                obtl["ITLEntry"] = log["LogEntry"];
                BusinessObject.EnsureColumns(db, "OBTL", obtl, "AbsEntry");
                Records.Insert(db, "OBTL", obtl);
            }
        }
    }
}

// The collections carry the names of the DI interfaces they stand for (the wrappers of CylaLia.SAP are looked up by
// the object's type name), in a namespace of their own.
namespace SAPbobsCOM.StandIn
{
    /// <summary>A document line's batches: their values, and user fields of OBTN's columns.</summary>
    public class BatchNumbers : LineCollection, SAPbobsCOM.BatchNumbers
    {
        private readonly Company company;

        internal BatchNumbers(Company company) { this.company = company; }

        public string BatchNumber { get => Get<string>("BatchNumber"); set => Set("BatchNumber", value); }
        public string ManufacturerSerialNumber { get => Get<string>("ManufacturerSerialNumber"); set => Set("ManufacturerSerialNumber", value); }
        public string InternalSerialNumber { get => Get<string>("InternalSerialNumber"); set => Set("InternalSerialNumber", value); }
        public DateTime ExpiryDate { get => Get<DateTime>("ExpiryDate"); set => Set("ExpiryDate", value); }
        public DateTime ManufacturingDate { get => Get<DateTime>("ManufacturingDate"); set => Set("ManufacturingDate", value); }
        public DateTime AddmisionDate { get => Get<DateTime>("AddmisionDate"); set => Set("AddmisionDate", value); }
        public string Location { get => Get<string>("Location"); set => Set("Location", value); }
        public string Notes { get => Get<string>("Notes"); set => Set("Notes", value); }
        public double Quantity { get => Get<double>("Quantity"); set => Set("Quantity", value); }
        public int BaseLineNumber { get => Get<int>("BaseLineNumber"); set => Set("BaseLineNumber", value); }
        public UserFields UserFields => new UserFields(new RecordFields(company.Database, "OBTN", Values));
        public int TrackingNote { get => Get<int>("TrackingNote"); set => Set("TrackingNote", value); }
        public int TrackingNoteLine { get => Get<int>("TrackingNoteLine"); set => Set("TrackingNoteLine", value); }
    }

    /// <summary>A document line's bin allocations, each pointing at one of the line's batches.</summary>
    public class DocumentLinesBinAllocations : LineCollection, SAPbobsCOM.DocumentLinesBinAllocations
    {
        public int BinAbsEntry { get => Get<int>("BinAbsEntry"); set => Set("BinAbsEntry", value); }
        public double Quantity { get => Get<double>("Quantity"); set => Set("Quantity", value); }
        public BoYesNoEnum AllowNegativeQuantity { get => Get<BoYesNoEnum>("AllowNegativeQuantity"); set => Set("AllowNegativeQuantity", value); }
        public int SerialAndBatchNumbersBaseLine { get => Get<int>("SerialAndBatchNumbersBaseLine"); set => Set("SerialAndBatchNumbersBaseLine", value); }
        public int BaseLineNumber { get => Get<int>("BaseLineNumber"); set => Set("BaseLineNumber", value); }
    }
}
