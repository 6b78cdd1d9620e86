// Stand-in for Crystal Reports' CrystalDecisions.Shared: connection and logon information, name/value pairs of a
// data source's attributes, parameter fields, report object kinds and export formats.
using System;
using System.Collections;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ConnectionInfoType { Unknown = 0, CRQE = 1, SQL = 3, MetaData = 4 }

    public enum ExportFormatType { NoFormat = 0, CrystalReport = 1, RichText = 2, WordForWindows = 3, Excel = 4, PortableDocFormat = 5 }

    public enum ReportObjectKind { FieldObject = 1, TextObject = 2, LineObject = 3, BoxObject = 4, SubreportObject = 5 }

    public enum ParameterType { ReportParameter = 0, StoreProcedureParameter = 1, QueryParameter = 2 }

    public class ConnectionInfo
    {
        public ConnectionInfoType Type { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public bool IntegratedSecurity { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
        public string TableName { get; set; }
    }

    public class NameValuePair2
    {
        public NameValuePair2() { }
        public NameValuePair2(object name, object value) { Name = name; Value = value; }
        public object Name { get; set; }
        public object Value { get; set; }
    }

    public class NameValuePairs2 : IEnumerable
    {
        private readonly List<NameValuePair2> _pairs = new List<NameValuePair2>();

        public int Count => _pairs.Count;

        /// <summary>Sets the value of the pair of that name, adding the pair when there is none.</summary>
        public void Set(object name, object value)
        {
            var pair = _pairs.Find(p => Equals(p.Name, name));
            if (pair == null) _pairs.Add(new NameValuePair2(name, value));
            else pair.Value = value;
        }

        public object Lookup(object name) => _pairs.Find(p => Equals(p.Name, name))?.Value;

        public IEnumerator GetEnumerator() => _pairs.GetEnumerator();
    }

    /// <summary>A parameter field the report declares, with the value set for it (null until one is).</summary>
    public class ParameterField
    {
        public string Name { get; set; }
        public ParameterType ReportParameterType { get; set; } = ParameterType.ReportParameter;
        public object CurrentValue { get; set; }
        public bool HasCurrentValue { get; set; }
    }

    public class ParameterFields : IEnumerable
    {
        private readonly List<ParameterField> _fields = new List<ParameterField>();

        public int Count => _fields.Count;
        public ParameterField this[int index] => _fields[index];
        public ParameterField this[string name] => _fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        public void Add(ParameterField field) => _fields.Add(field);
        public IEnumerator GetEnumerator() => _fields.GetEnumerator();
    }
}
