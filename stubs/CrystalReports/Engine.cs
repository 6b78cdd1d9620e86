// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine). It cannot read Crystal's
// binary layout: a report file is read as text, and every parameter field it refers to in Crystal's own formula
// syntax, {?Name}, becomes one of the report's parameter fields. The report has no tables, subreports or data
// source connections. Exporting renders one PDF page with the report's name and each parameter's value; printing
// draws the same lines on the named printer through System.Drawing.Printing. As with Crystal, setting a parameter
// the report does not declare, or exporting/printing while a parameter has no value, fails.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class EngineException : Exception
    {
        public EngineException(string message) : base(message) { }
    }

    public class LoadSaveReportException : EngineException
    {
        public LoadSaveReportException(string message) : base(message) { }
    }

    public class ParameterFieldException : EngineException
    {
        public ParameterFieldException(string message) : base(message) { }
    }

    public class InvalidArgumentException : EngineException
    {
        public InvalidArgumentException(string message) : base(message) { }
    }

    public class ReportDocument : IDisposable
    {
        private string _fileName;

        public ParameterFields ParameterFields { get; } = new ParameterFields();
        public Database Database { get; } = new Database();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataSourceConnections DataSourceConnections { get; } = new DataSourceConnections();
        public string FileName => _fileName;
        public bool IsLoaded => _fileName != null;

        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new LoadSaveReportException("Load report failed.");
            string text = File.ReadAllText(filename);
            foreach (Match m in Regex.Matches(text, @"\{\?([^{}\r\n]+)\}"))
                if (ParameterFields[m.Groups[1].Value] == null)
                    ParameterFields.Add(new ParameterField { Name = m.Groups[1].Value });
            _fileName = filename;
        }

        public void SetParameterValue(string name, object val)
        {
            var field = ParameterFields[name];
            if (field == null) throw new InvalidArgumentException("Invalid field name.");
            field.CurrentValue = val;
            field.HasCurrentValue = true;
        }

        public void SetParameterValue(int index, object val)
        {
            if (index < 0 || index >= ParameterFields.Count) throw new InvalidArgumentException("Invalid index.");
            SetParameterValue(ParameterFields[index].Name, val);
        }

        public ReportDocument OpenSubreport(string subreportName)
        {
            // In this stub every name throws. Crystal returns the named subreport's ReportDocument
            // when the report contains that subreport.
            throw new InvalidArgumentException("Invalid subreport name.");
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            // This stub exports only PDF. Crystal also exports to Word, Excel and other formats.
            if (formatType != ExportFormatType.PortableDocFormat)
                throw new EngineException("Export format " + formatType + " is not offered by the stand-in.");
            File.WriteAllBytes(fileName, Pdf(Lines()));
        }

        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReportPageSettings)
        {
            var lines = Lines();
            if (!printerSettings.IsValid)
                throw new EngineException("Invalid printer specified.");
            using (var document = new PrintDocument { PrinterSettings = printerSettings, DefaultPageSettings = pageSettings })
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            {
                document.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    foreach (var line in lines)
                    {
                        e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                };
                document.Print();
            }
        }

        /// <summary>
        /// This stub ignores startPageN and endPageN and prints every line. Crystal limits the job
        /// to that page range.
        /// </summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            PrintToPrinter(new PrinterSettings { Copies = (short)nCopies, Collate = collated }, new PageSettings(), false);
        }

        public void Close() { _fileName = null; }

        public void Dispose() { Close(); }

        /// <summary>The rendered report: its name, then one line per parameter field with its value.</summary>
        private List<string> Lines()
        {
            if (!IsLoaded) throw new LoadSaveReportException("The report has not been loaded.");
            var missing = ParameterFields.Cast<ParameterField>().Where(f => !f.HasCurrentValue).Select(f => f.Name).ToList();
            if (missing.Count > 0) throw new ParameterFieldException("Missing parameter values. " + string.Join(", ", missing));
            var lines = new List<string> { Path.GetFileNameWithoutExtension(_fileName) };
            foreach (ParameterField f in ParameterFields)
                lines.Add(f.Name + " = " + Convert.ToString(f.CurrentValue, CultureInfo.InvariantCulture));
            return lines;
        }

        /// <summary>A one-page PDF 1.4 document showing the lines in Helvetica.</summary>
        private static byte[] Pdf(List<string> lines)
        {
            var content = new StringBuilder("BT /F1 11 Tf 14 TL 50 790 Td\n");
            foreach (var line in lines)
                content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
            content.Append("ET");
            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> _tables = new List<Table>();
        public int Count => _tables.Count;
        public Table this[int index] => _tables[index];
        public IEnumerator GetEnumerator() => _tables.GetEnumerator();
    }

    public class Table
    {
        public string Name { get; set; }
        public string Location { get; set; }
        public TableLogOnInfo LogOnInfo { get; private set; } = new TableLogOnInfo();
        public void ApplyLogOnInfo(TableLogOnInfo logonInfo) { LogOnInfo = logonInfo; }
        /// <summary>
        /// This stub always gives true. Crystal tries the table's connection and gives false when
        /// it cannot log on.
        /// </summary>
        public bool TestConnectivity() { return true; }
    }

    public class ReportDefinition
    {
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class ReportObjects : ReadOnlyCollectionBase
    {
        public ReportObject this[int index] => (ReportObject)InnerList[index];
    }

    public class ReportObject
    {
        public string Name { get; set; }
        public ReportObjectKind Kind { get; set; }
    }

    public class SubreportObject : ReportObject
    {
        public string SubreportName { get; set; }
    }

    public class DataSourceConnections : IEnumerable
    {
        private readonly List<DataSourceConnection> _connections = new List<DataSourceConnection>();
        public int Count => _connections.Count;
        public DataSourceConnection this[int index] => _connections[index];
        public IEnumerator GetEnumerator() => _connections.GetEnumerator();
    }

    public class DataSourceConnection
    {
        public DbConnectionAttributes Attributes { get; } = new DbConnectionAttributes();
        public NameValuePairs2 LogonProperties { get; private set; } = new NameValuePairs2();
        public void SetLogonProperties(NameValuePairs2 properties) { LogonProperties = properties; }
    }

    public class DbConnectionAttributes
    {
        public NameValuePairs2 Collection { get; } = new NameValuePairs2();
    }
}
