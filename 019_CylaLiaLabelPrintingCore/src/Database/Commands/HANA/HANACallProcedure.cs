/*
 * Builds a HANA CALL statement and runs it on the Recordset held in rs, then returns that same
 * Recordset. Execute turns each BaseParameters entry into an SQL literal. It quotes string and
 * date types itself and passes all other values to FormatNonStringLiteral. The call uses
 * DatabaseName as the schema and TableName as the procedure name. rs must be assigned before
 * Execute, and Dispose releases it.
 */
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace CylaLia.LabelPrinting.Core.Database.Commands.HANA
{
    public class HANACallProcedure : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        /// <summary>
        /// The arguments go before a fixed ?, so each one ends with a comma; with no parameters the
        /// text becomes CALL "S"."P"(?).
        /// </summary>
        private const string COMMAND_TEXT = @"CALL ""{0}"".""{1}""({2}?)";

        public Recordset rs { get; set; }
        public HANACallProcedure()
        { }

        public Recordset Execute()
        {
            var queryArguments = string.Empty;

            if (this.BaseParameters.Count > 0)
            {
                foreach (BaseParameters parameter in BaseParameters)
                {

                    // A DateTime value becomes 'yyyy-MM-dd' and loses its time. Other values are
                    // quoted with each ' doubled, so O'Brien gives 'O''Brien', and a null Value
                    // gives ''.
                    if (parameter.ParameterType == typeof(string) || parameter.ParameterType == typeof(DateTime))
                        queryArguments += "'" + (parameter.Value is DateTime date ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : parameter.Value?.ToString().Replace("'", "''")) + "',";
                    else
                        queryArguments += FormatNonStringLiteral(parameter.Value) + ",";

                }
            }

            var command = string.Format(COMMAND_TEXT, DatabaseName, TableName, queryArguments);
            this.rs.DoQuery(command);
            return this.rs;
        }

        /// <summary>
        /// A null value leaves an empty argument slot. Numeric types use the invariant culture, so
        /// 1.5 never turns into 1,5, and bool gives True or False. Text that parses as a decimal
        /// goes in unquoted ("1e3" gives 1000); anything else is quoted with each ' doubled.
        /// </summary>
        private static string FormatNonStringLiteral(object value)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                case sbyte _: case byte _: case short _: case ushort _:
                case int _: case uint _: case long _: case ulong _:
                case float _: case double _: case decimal _:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                case bool _:
                    return value.ToString();
            }

            var text = value.ToString();
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                return number.ToString(CultureInfo.InvariantCulture);

            return "'" + text.Replace("'", "''") + "'";
        }

        public string TableName { get; set; }
        public string DatabaseName { get; set; }
        public int RecordCount { get; set; }
        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }

        public void Dispose()
        {
            // Marshal.ReleaseComObject lowers the COM wrapper's reference count, so rs and the
            // returned Recordset must not be read after this.
            Marshal.ReleaseComObject(this.rs);
        }
    }
}
