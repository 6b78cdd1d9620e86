// Stand-in for SAP Business One's DI API (SAPbobsCOM): common base of the stand-in's objects.
// Properties that no database column backs keep their value in the object, as a DI object does
// before Add/Update; a member the stand-in does not offer throws NotSupportedException.
using System;
using System.Collections.Generic;

namespace SAPbobsCOM
{
    public abstract class StandInObject : IDisposable
    {
        internal Dictionary<string, object> Values = NewValues();

        internal static Dictionary<string, object> NewValues() => new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        protected T Get<T>(string name)
        {
            if (Values.TryGetValue(name, out var v) && v != null)
            {
                if (v is T t) return t;
                return (T)ConvertTo(v, typeof(T));
            }
            // the DI API gives an unset text as "", not null
            return typeof(T) == typeof(string) ? (T)(object)"" : default(T);
        }

        protected void Set(string name, object value) { Values[name] = value; }

        internal static object ConvertTo(object v, Type type)
        {
            if (v == null || v is DBNull) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(v)) return v;
            if (type.IsEnum && v is string code && SapCodes.TryParse(type, code, out var parsed)) return parsed;
            if (type.IsEnum) return v is string s ? Enum.Parse(type, s) : Enum.ToObject(type, System.Convert.ToInt32(v));
            return System.Convert.ChangeType(v, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        protected NotSupportedException NotOffered(string member)
        {
            return new NotSupportedException("The SAPbobsCOM stand-in does not offer " + GetType().Name + "." + member);
        }

        public virtual void Dispose() { }
    }

    /// <summary>The one-letter codes SAP's tables keep for some enums (tYES → 'Y', boposReleased → 'R' …).</summary>
    internal static class SapCodes
    {
        private static readonly Dictionary<Type, string> Codes = new Dictionary<Type, string>
        {
            // the n-th letter is the code of the enum value n
            { typeof(BoYesNoEnum), "NY" },
            { typeof(BoStatus), "OC" },
            { typeof(BoProductionOrderStatusEnum), "PRLC" },
            { typeof(BoProductionOrderTypeEnum), "SPD" },
            { typeof(BoItemTreeTypes), "NASPTI" },
            { typeof(BoIssueMethod), "BM" },
            { typeof(CountingDocumentStatusEnum), "OC" },
            // OCLG's Action: phone call, meeting, task, other, note, campaign
            { typeof(BoActivities), "CMTNEP" },
        };

        internal static bool Has(Type type) => Codes.ContainsKey(type);

        internal static object ToDb(object value)
        {
            if (Codes.TryGetValue(value.GetType(), out var letters))
            {
                var n = System.Convert.ToInt32(value);
                if (n >= 0 && n < letters.Length) return letters[n].ToString();
            }
            return System.Convert.ToInt32(value);
        }

        internal static bool TryParse(Type type, string code, out object value)
        {
            value = null;
            if (!Codes.TryGetValue(type, out var letters) || code.Length != 1) return false;
            var n = letters.IndexOf(code[0]);
            if (n < 0) return false;
            value = Enum.ToObject(type, n);
            return true;
        }
    }

    /// <summary>
    /// A DI line collection (ValidValues, ChildTables …): it starts with one empty line, the
    /// properties read and write the current line, Add appends a line and makes it current.
    /// </summary>
    public abstract class LineCollection : StandInObject
    {
        internal readonly List<Dictionary<string, object>> Lines = new List<Dictionary<string, object>>();

        protected LineCollection()
        {
            Lines.Add(Values);
        }

        public int Count => Lines.Count;

        public void Add()
        {
            Values = NewValues();
            Lines.Add(Values);
        }

        public void SetCurrentLine(int LineNum)
        {
            if (LineNum < 0 || LineNum >= Lines.Count) throw new System.Runtime.InteropServices.COMException("Invalid row", -1);
            Values = Lines[LineNum];
        }

        /// <summary>Lines holding a value under the given name (the empty trailing line is no line).</summary>
        internal IEnumerable<Dictionary<string, object>> Filled(string key)
        {
            foreach (var line in Lines)
                if (line.TryGetValue(key, out var v) && v != null && v.ToString().Length > 0) yield return line;
        }

        internal void Load(IEnumerable<Dictionary<string, object>> lines)
        {
            Lines.Clear();
            foreach (var l in lines) Lines.Add(l);
            if (Lines.Count == 0) Lines.Add(NewValues());
            Values = Lines[0];
        }
    }
}
