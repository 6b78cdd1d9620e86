/*
 * Wraps a HanaCommand behind BaseCommand. The constructors set up the command, the connection type
 * and the connection. The AddParameter overloads attach parameters named with a colon prefix. The
 * reader and data-set methods run the command through the Hana provider.
 */
using Sap.Data.Hana;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace CylaLia.AppEngine.PPF.Api.Tools.Data
{
    public class HanaBaseCommand : BaseCommand
    {
        /// <summary>
        /// Chains to the connection-only constructor so the command exists before its text is set.
        /// </summary>
        public HanaBaseCommand(string cmdText, DbConnection connection) : this(connection)
        {
            _command.CommandText = cmdText;
        }

        public HanaBaseCommand(DbConnection connection)
        {
            _command = new HanaCommand();
            _connectionType = CylaLia.Core2.Connection.DatabaseType.Hana;
            _command.Connection = connection;
        }

        /// <summary>
        /// The dbType argument is not applied, so the parameter's Hana type is left unset here.
        /// </summary>
        public override void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
        {
            HanaParameter param = new HanaParameter();
            param.ParameterName = ":" + parameterName;
            param.Direction = direction;
            param.Value = value;
            (_command as HanaCommand).Parameters.Add(param);
        }
        public override void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction)
        {
            HanaParameter param = new HanaParameter();
            param.ParameterName = ":" + parameterName;
            param.HanaDbType = ToHanaDbType(dbType);
            param.Direction = direction;
            param.Value = value;
            param.Size = size;

            (_command as HanaCommand).Parameters.Add(param);
        }

        /// <summary>
        /// Null or empty lists give an empty string, and blank codes are skipped. Quoting goes one
        /// level deeper than the SQL Server version: each code is wrapped in two single quotes and
        /// each embedded quote becomes four. For example, ["A", "B'C", " "] gives ''A'',''B''''C''.
        /// </summary>
        public override string GetMultiparamCommandParamString(List<string> codes)
        {
            StringBuilder paramCodeString = new StringBuilder();
            bool first = true;
            if ((codes != null) && (codes.Count() > 0))
            {
                foreach (string itemCode in codes)
                {
                    if (!string.IsNullOrWhiteSpace(itemCode))
                    {
                        if (!first)
                        {
                            paramCodeString.Append(",");
                        }
                        paramCodeString.Append("''" + itemCode.Replace("'", "''''") + "''");
                        first = false;
                    }
                }
            }
            return paramCodeString.ToString();
        }

        public override DbDataReader ExecuteReader()
        {
            return (_command as HanaCommand).ExecuteReader();
        }

        public override void FillDataSet(ref DataSet dataSet)
        {
            // A new adapter is built from the command's text and connection, and Fill adds tables
            // to the caller's set instead of replacing it.
            new HanaDataAdapter(_command.CommandText, _command.Connection as HanaConnection).Fill(dataSet);
        }

        /// <summary>
        /// Reinterprets the enum's numeric value, so both enums must line up member for member.
        /// </summary>
        private HanaDbType ToHanaDbType(DbType dbType)
        {
            return (HanaDbType)dbType;
        }
    }
}
