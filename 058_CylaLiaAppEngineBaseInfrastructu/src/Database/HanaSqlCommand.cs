/*
 * Implements BaseCommand for SAP HANA. It creates a HanaCommand, prefixes parameter names with a
 * colon, converts the engine DbType to HanaDbType by numeric cast, and fills data sets through a
 * HanaDataAdapter.
 */
using CylaLia.AppEngine.Base.Infrastructure.Database;
using Sap.Data.Hana;
using System.Data;
using System.Data.Common;

namespace CylaLia.AppEngine.Base.Infrastructure.Database
{
    public class HanaSqlCommand : BaseCommand
    {
        public HanaSqlCommand(string cmdText, DbConnection connection) : base(cmdText, connection)
        {
            Command = new HanaCommand();
            Command.CommandText = cmdText;
            Command.Connection = connection;
        }

        /// <summary>
        /// dbType is not applied in this overload; only name, direction and value are set.
        /// </summary>
        public override void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
        {
            HanaParameter parameter = new HanaParameter();

            // The name "Id" becomes ":Id", and the SQL text must refer to that name.
            parameter.ParameterName = ":" + parameterName;

            parameter.Direction = direction;

            parameter.Value = value;

            (Command as HanaCommand).Parameters.Add(parameter);
        }

        public override void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction)
        {
            HanaParameter parameter = new HanaParameter();

            parameter.ParameterName = ":" + parameterName;

            parameter.HanaDbType = ToHanaDbType(dbType);

            parameter.Direction = direction;

            parameter.Value = value;

            parameter.Size = size;

            (Command as HanaCommand).Parameters.Add(parameter);
        }

        public override void FillDataSet(ref DataSet dataSet)
        {
            HanaDataAdapter adapter = new HanaDataAdapter(Command as HanaCommand);
            adapter.Fill(dataSet);
        }

        public override DbDataReader ExecuteReader()
        {
            return (Command as HanaCommand).ExecuteReader();
        }

        /// <summary>
        /// Relies on DbType's numbers matching HanaDbType members. For example, Integer (9) becomes
        /// (HanaDbType)9; a value with no matching member still casts without error.
        /// </summary>
        HanaDbType ToHanaDbType(DbType dbType)
        {
            return (HanaDbType)dbType;
        }

    }
}
