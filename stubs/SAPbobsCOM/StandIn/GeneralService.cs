// Stand-in for SAP Business One's DI API (SAPbobsCOM): CompanyService and the general service of a
// user-defined object. GeneralService reads and writes the UDO's tables as recorded by UserObjectsMD
// (OUDO/UDO1): the main table keyed by Code (master data) or DocEntry (document), and its child
// tables, whose rows carry the parent's key and a LineId. Where the UDO has log tables, each added or
// updated instance of a record (LogInst) is kept there too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SAPbobsCOM
{
    public partial class CompanyService
    {
        private readonly Company company;

        internal CompanyService(Company company) { this.company = company; }

        public GeneralService GetGeneralService(string sServiceCode) => new GeneralService(company, sServiceCode);

        /// <summary>The company's administration (OADM): its number separators.</summary>
        public AdminInfo GetAdminInfo()
        {
            // Only the two separators are filled in this stub, while the DI API's AdminInfo also
            // carries the company's other administration settings.
            var info = new AdminInfoObject();
            foreach (System.Data.DataRow row in company.Database.Query("SELECT \"DecSep\", \"ThousSep\" FROM \"OADM\" LIMIT 1").Rows)
            {
                info.DecimalSeparator = Convert.ToString(row["DecSep"]);
                info.ThousandsSeparator = Convert.ToString(row["ThousSep"]);
            }
            return info;
        }

        /// <summary>The company's folders (OADP): its attachments folder.</summary>
        public PathAdmin GetPathAdmin()
        {
            // Only the attachments folder is filled here, while the DI API's PathAdmin also gives
            // the company's other folders.
            var paths = new PathAdminObject();
            foreach (System.Data.DataRow row in company.Database.Query("SELECT \"AttachPath\" FROM \"OADP\" LIMIT 1").Rows)
                paths.AttachmentsFolderPath = Convert.ToString(row["AttachPath"]);
            return paths;
        }
    }

    /// <summary>What OUDO/UDO1 record about a user-defined object.</summary>
    internal sealed class UdoInfo
    {
        internal string Code;
        internal string Name;
        internal string Table;
        internal bool IsDocument;
        internal readonly List<KeyValuePair<string, string>> Children = new List<KeyValuePair<string, string>>(); // table (with @), object name
        internal readonly Dictionary<string, string> Logs = new Dictionary<string, string>(); // table (with @) → its log table (with @)

        internal string Key => IsDocument ? "DocEntry" : "Code";

        internal static UdoInfo Read(CompanyDatabase db, string code)
        {
            var t = db.Query("SELECT \"Code\", \"TableName\", \"TYPE\", \"Name\", \"LogTable\" FROM \"OUDO\" WHERE \"Code\" = @p0", code);
            if (t.Rows.Count == 0) throw CompanyDatabase.Error("Invalid UDO code \"" + code + "\"", -1);
            var info = new UdoInfo
            {
                Code = (string)t.Rows[0][0],
                Table = "@" + Convert.ToString(t.Rows[0][1]),
                Name = Convert.ToString(t.Rows[0][3]),
                IsDocument = Convert.ToString(t.Rows[0][2]) == ((int)BoUDOObjType.boud_Document).ToString(CultureInfo.InvariantCulture)
            };
            info.AddLog(db, info.Table, t.Rows[0][4]);
            foreach (DataRow r in db.Query("SELECT \"TableName\", \"SonName\", \"LogName\" FROM \"UDO1\" WHERE \"Code\" = @p0 ORDER BY \"SonNum\"", code).Rows)
            {
                info.Children.Add(new KeyValuePair<string, string>("@" + Convert.ToString(r[0]), Convert.ToString(r[1])));
                info.AddLog(db, "@" + Convert.ToString(r[0]), r[2]);
            }
            return info;
        }

        private void AddLog(CompanyDatabase db, string table, object logTable)
        {
            var log = "@" + Convert.ToString(logTable).TrimStart('@');
            if (log.Length > 1 && db.TableExists(log)) Logs[table] = log;
        }

        /// <summary>Keeps this instance of the record (the main row and its lines) in the UDO's log tables.</summary>
        internal void WriteLog(CompanyDatabase db, object key)
        {
            foreach (var table in Logs.Keys)
            {
                var columns = string.Join(", ", db.Columns(Logs[table]).Keys.Where(c => db.Column(table, c) != null).Select(CompanyDatabase.Q));
                db.Execute($"INSERT INTO {CompanyDatabase.Q(Logs[table])} ({columns}) SELECT {columns} FROM {CompanyDatabase.Q(table)} WHERE {CompanyDatabase.Q(Key)} = @p0", key);
            }
        }

        internal string ChildTable(string name)
        {
            foreach (var c in Children)
                if (string.Equals(c.Key.TrimStart('@'), name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.Value, name, StringComparison.OrdinalIgnoreCase))
                    return c.Key;
            return null;
        }
    }

    public partial class GeneralService
    {
        private readonly Company company;
        private readonly UdoInfo udo;

        internal GeneralService(Company company, string code)
        {
            this.company = company;
            udo = UdoInfo.Read(company.Database, code);
        }

        public dynamic GetDataInterface(GeneralServiceDataInterfaces enumMSDI)
        {
            switch (enumMSDI)
            {
                case GeneralServiceDataInterfaces.gsGeneralData: return new GeneralData(company, udo, udo.Table);
                case GeneralServiceDataInterfaces.gsGeneralDataParams: return new GeneralDataParams();
                default: throw NotOffered("GetDataInterface(" + enumMSDI + ")");
            }
        }

        public GeneralDataParams Add(GeneralData pIGeneralData)
        {
            var db = company.Database;
            var data = pIGeneralData;
            var values = new Dictionary<string, object>(data.Values, StringComparer.OrdinalIgnoreCase);
            object key = null;
            Run(() => db.Atomic(() =>
            {
                var now = DateTime.Now;
                values["DocEntry"] = Records.NextNumber(db, udo.Table, "DocEntry");
                values["Object"] = udo.Code;
                values["UserSign"] = company.UserSignature;
                values["CreateDate"] = now.Date;
                values["CreateTime"] = now.Hour * 100 + now.Minute;
                values["DataSource"] = "O";
                values["Canceled"] = "N";
                values["Transfered"] = "N";
                if (udo.IsDocument)
                {
                    // A document of a series takes the series' next number (NNM1), which moves on, as in SAP.
                    var series = values.TryGetValue("Series", out var s) && s != null && !(s is DBNull) && db.TableExists("NNM1")
                        ? db.Scalar("SELECT \"NextNumber\" FROM \"NNM1\" WHERE \"ObjectCode\" = @p0 AND \"Series\" = @p1", udo.Code, Convert.ToInt32(s))
                        : null;
                    if (series != null && !(series is DBNull))
                    {
                        values["DocNum"] = series;
                        db.Execute("UPDATE \"NNM1\" SET \"NextNumber\" = \"NextNumber\" + 1 WHERE \"ObjectCode\" = @p0 AND \"Series\" = @p1", udo.Code, Convert.ToInt32(s));
                    }
                    else if (!values.TryGetValue("DocNum", out var num) || Convert.ToInt32(num ?? 0) == 0)
                        values["DocNum"] = Records.NextNumber(db, udo.Table, "DocNum");
                    values["Status"] = "O";
                    values["Handwrtten"] = "N";
                    key = values["DocEntry"];
                }
                else
                {
                    if (!values.TryGetValue("Code", out key) || string.IsNullOrEmpty(Convert.ToString(key)))
                        throw CompanyDatabase.Error("Code is missing", -1);
                    if (!values.ContainsKey("Name")) values["Name"] = key;
                }
                if (udo.Logs.Count > 0) values["LogInst"] = 1;
                Records.Insert(db, udo.Table, values);
                WriteChildren(db, data, key, values);
                udo.WriteLog(db, key);
            }));
            data.Values[udo.Key] = key;
            company.NewObjectKey = Convert.ToString(key, CultureInfo.InvariantCulture);
            company.NewObjectType = udo.Code;
            var result = new GeneralDataParams();
            result.SetProperty(udo.Key, key);
            return result;
        }

        private void WriteChildren(CompanyDatabase db, GeneralData data, object key, IDictionary<string, object> header)
        {
            foreach (var child in udo.Children)
            {
                db.Execute($"DELETE FROM {CompanyDatabase.Q(child.Key)} WHERE {CompanyDatabase.Q(udo.Key)} = @p0", key);
                if (!data.Children.TryGetValue(child.Key, out var rows)) continue;
                int next = 1 + rows.Rows.Select(r => r.Values.TryGetValue("LineId", out var l) ? Convert.ToInt32(l ?? 0) : 0).DefaultIfEmpty(0).Max();
                for (int i = 0; i < rows.Rows.Count; i++)
                {
                    var line = new Dictionary<string, object>(rows.Rows[i].Values, StringComparer.OrdinalIgnoreCase);
                    line[udo.Key] = key;
                    if (!line.TryGetValue("LineId", out var id) || Convert.ToInt32(id ?? 0) <= 0) line["LineId"] = next++;
                    line["VisOrder"] = i;
                    line["Object"] = udo.Code;
                    if (header.TryGetValue("LogInst", out var instance)) line["LogInst"] = instance;
                    Records.Insert(db, child.Key, line);
                    rows.Rows[i].Values["LineId"] = line["LineId"];
                }
            }
        }

        private object KeyOf(IDictionary<string, object> values)
        {
            if (!values.TryGetValue(udo.Key, out var key) || string.IsNullOrEmpty(Convert.ToString(key)))
                throw CompanyDatabase.Error(udo.Key + " is missing", -1);
            return key;
        }

        public GeneralData GetByParams(GeneralDataParams pIGeneralDataParams)
        {
            var db = company.Database;
            var key = KeyOf(pIGeneralDataParams.Values);
            GeneralData data = null;
            Run(() =>
            {
                var t = Records.Select(db, udo.Table, udo.Key, key);
                if (t.Rows.Count == 0) throw CompanyDatabase.Error("No matching records found (ODBC -2028)", -2028);
                data = new GeneralData(company, udo, udo.Table) { Values = Records.ToValues(t.Rows[0]) };
                foreach (var child in udo.Children)
                {
                    var rows = data.Child(child.Key.TrimStart('@'));
                    foreach (DataRow r in Records.Select(db, child.Key, udo.Key, data.Values[udo.Key], "LineId").Rows)
                        rows.Rows.Add(new GeneralData(company, udo, child.Key) { Values = Records.ToValues(r) });
                }
            });
            return data;
        }

        public void Update(GeneralData pIGeneralData)
        {
            var db = company.Database;
            var values = new Dictionary<string, object>(pIGeneralData.Values, StringComparer.OrdinalIgnoreCase);
            var key = KeyOf(values);
            Run(() => db.Atomic(() =>
            {
                var now = DateTime.Now;
                values["UpdateDate"] = now.Date;
                values["UpdateTime"] = now.Hour * 100 + now.Minute;
                foreach (var fixedColumn in new[] { "DocEntry", "Object", "CreateDate", "CreateTime", "UserSign" })
                    if (fixedColumn != udo.Key) values.Remove(fixedColumn);
                if (udo.Logs.TryGetValue(udo.Table, out var log))
                    values["LogInst"] = Convert.ToInt32(db.Scalar($"SELECT COALESCE(MAX(\"LogInst\"), 0) + 1 FROM {CompanyDatabase.Q(log)} WHERE {CompanyDatabase.Q(udo.Key)} = @p0", key));
                if (Records.Update(db, udo.Table, values, udo.Key) == 0)
                    throw CompanyDatabase.Error("No matching records found (ODBC -2028)", -2028);
                WriteChildren(db, pIGeneralData, key, values);
                udo.WriteLog(db, key);
            }));
        }

        public void Delete(GeneralDataParams pIGeneralDataParams)
        {
            var db = company.Database;
            var key = KeyOf(pIGeneralDataParams.Values);
            Run(() => db.Atomic(() =>
            {
                foreach (var child in udo.Children)
                    db.Execute($"DELETE FROM {CompanyDatabase.Q(child.Key)} WHERE {CompanyDatabase.Q(udo.Key)} = @p0", key);
                if (db.Execute($"DELETE FROM {CompanyDatabase.Q(udo.Table)} WHERE {CompanyDatabase.Q(udo.Key)} = @p0", key) == 0)
                    throw CompanyDatabase.Error("No matching records found (ODBC -2028)", -2028);
            }));
        }

        /// <summary>General services report failures as exceptions; the company keeps the last error too.</summary>
        private void Run(Action work)
        {
            try
            {
                work();
                company.SetError(0, "");
            }
            catch (Npgsql.PostgresException e)
            {
                company.Fail(e);
                throw CompanyDatabase.Error(e.MessageText, company.GetLastErrorCode());
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                company.Fail(e);
                throw;
            }
        }
    }

    public partial class GeneralDataParams
    {
        public dynamic GetProperty(string bstrPropertyName)
        {
            if (!Values.TryGetValue(bstrPropertyName, out var v)) throw CompanyDatabase.Error("Invalid field name \"" + bstrPropertyName + "\"", -1);
            return v;
        }

        public void SetProperty(string bstrPropertyName, object vtValue) { Values[bstrPropertyName] = vtValue; }
    }

    public partial class GeneralData
    {
        private readonly Company company;
        private readonly UdoInfo udo;
        internal readonly string Table;
        internal readonly Dictionary<string, GeneralDataCollection> Children = new Dictionary<string, GeneralDataCollection>(StringComparer.OrdinalIgnoreCase);

        internal GeneralData(Company company, UdoInfo udo, string table)
        {
            this.company = company;
            this.udo = udo;
            Table = table;
        }

        private string ColumnOf(string name)
        {
            var column = company.Database.Column(Table, name);
            if (column == null) throw CompanyDatabase.Error("Invalid field name \"" + name + "\"", -1);
            return column;
        }

        public dynamic GetProperty(string bstrPropertyName)
        {
            var column = ColumnOf(bstrPropertyName);
            if (Values.TryGetValue(column, out var v) && v != null) return v;
            return CompanyDatabase.FromDb(null, RecordFields.ClrType(company.Database.Columns(Table)[column]));
        }

        public void SetProperty(string bstrPropertyName, object vtValue)
        {
            Values[ColumnOf(bstrPropertyName)] = vtValue;
        }

        public GeneralDataCollection Child(string bstrDataName)
        {
            var table = udo.ChildTable(bstrDataName);
            if (table == null || Table != udo.Table) throw CompanyDatabase.Error("Invalid child name \"" + bstrDataName + "\"", -1);
            if (!Children.TryGetValue(table, out var rows)) Children[table] = rows = new GeneralDataCollection(company, udo, table);
            return rows;
        }

        // -------- XML (the root element is the UDO's name, each property an element, each child a <NameCollection>) --------

        public string ToXMLString()
        {
            var root = new XElement(IsXmlName(udo.Name) ? udo.Name : udo.Code);
            Write(root, this);
            foreach (var child in Children)
            {
                var name = child.Key.TrimStart('@');
                var collection = new XElement(name + "Collection");
                foreach (var row in child.Value.Rows)
                {
                    var e = new XElement(name);
                    Write(e, row);
                    collection.Add(e);
                }
                root.Add(collection);
            }
            return new XDocument(root).ToString();
        }

        private static bool IsXmlName(string name)
        {
            try { return !string.IsNullOrEmpty(name) && System.Xml.XmlConvert.VerifyName(name) != null; }
            catch (System.Xml.XmlException) { return false; }
        }

        private static void Write(XElement element, GeneralData data)
        {
            foreach (var kv in data.Values)
            {
                if (kv.Value == null) element.Add(new XElement(kv.Key, new XAttribute("nil", "true")));
                else if (kv.Value is DateTime d) element.Add(new XElement(kv.Key, d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
                else element.Add(new XElement(kv.Key, Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            }
        }

        public void FromXMLString(string bstrXML)
        {
            var root = XDocument.Parse(bstrXML).Root;
            foreach (var e in root.Elements())
            {
                var name = e.Name.LocalName;
                if (name.EndsWith("Collection", StringComparison.Ordinal) && udo.ChildTable(name.Substring(0, name.Length - 10)) != null)
                {
                    var rows = Child(name.Substring(0, name.Length - 10));
                    rows.Rows.Clear();
                    foreach (var rowElement in e.Elements())
                    {
                        var row = rows.Add();
                        Read(rowElement, row);
                    }
                    continue;
                }
                Read1(e, this);
            }
        }

        private static void Read(XElement element, GeneralData data)
        {
            foreach (var e in element.Elements()) Read1(e, data);
        }

        private static void Read1(XElement e, GeneralData data)
        {
            var nil = (string)e.Attribute("nil");
            data.SetProperty(e.Name.LocalName, nil == "true" || nil == "1" ? null : e.Value);
        }
    }

    public partial class GeneralDataCollection
    {
        private readonly Company company;
        private readonly UdoInfo udo;
        private readonly string table;
        internal readonly List<GeneralData> Rows = new List<GeneralData>();

        internal GeneralDataCollection(Company company, UdoInfo udo, string table)
        {
            this.company = company;
            this.udo = udo;
            this.table = table;
        }

        public int Count => Rows.Count;

        public GeneralData Item(object vtIndex)
        {
            var i = Convert.ToInt32(vtIndex, CultureInfo.InvariantCulture);
            if (i < 0 || i >= Rows.Count) throw CompanyDatabase.Error("Invalid row", -1);
            return Rows[i];
        }

        public GeneralData Add()
        {
            var row = new GeneralData(company, udo, table);
            Rows.Add(row);
            return row;
        }

        public void Remove(object vtIndex) => Rows.RemoveAt(Convert.ToInt32(vtIndex, CultureInfo.InvariantCulture));

        public IEnumerator GetEnumerator() => Rows.GetEnumerator();
    }
}
