/*
 * Implements BaseCommand for SQL Server with a SqlCommand, translating the plugin's own DbType
 * values to SqlDbType as parameters are added.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Data
{
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;

    public class MsSqlCommand : BaseCommand
    {
        public MsSqlCommand(string cmdText, DbConnection connection) : base(cmdText, connection)
        {
            // The base constructor ignores its arguments, so Command, its text and its connection
            // are all set here.
            Command = new SqlCommand();
            Command.CommandText = cmdText;
            Command.Connection = connection;
        }

        public override void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
        {
            SqlParameter param = new SqlParameter();
            // Callers pass names without the prefix, so "Code" becomes "@Code".
            param.ParameterName = '@' + parameterName;
            param.SqlDbType = ToSqlDbType(dbType);
            // The direction argument decides whether the parameter is input, output or a
            // return value.
            param.Direction = direction;
            param.Value = value;
            (Command as SqlCommand).Parameters.Add(param);
        }

        /// <summary>
        /// Adds Size on top of the other overload, for setting the length of variable-length types
        /// such as NVarChar or VarChar.
        /// </summary>
        public override void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction)
        {
            SqlParameter param = new SqlParameter();
            param.ParameterName = '@' + parameterName;
            param.SqlDbType = ToSqlDbType(dbType);
            param.Value = value;
            param.Size = size;
            param.Direction = direction;
            (Command as SqlCommand).Parameters.Add(param);
        }

        public override void FillDataSet(ref DataSet dataSet)
        {
            // The adapter runs Command and fills dataSet with its results. Fill opens a closed
            // connection for the call and closes it again afterwards.
            SqlDataAdapter dataAdapter = new SqlDataAdapter(Command as SqlCommand);
            dataAdapter.Fill(dataSet);
        }

        public override DbDataReader ExecuteReader()
        {
            return (Command as SqlCommand).ExecuteReader();
        }

        /// <summary>
        /// Maps the plugin's Data.DbType, not System.Data.DbType: AlphaNum and VarChar both become
        /// VarChar, and Double becomes Float. Any value without a case throws
        /// NotImplementedException, which reaches the caller of AddParameter before the parameter
        /// is added.
        /// </summary>
        private SqlDbType ToSqlDbType(DbType dbType)
        {
            switch (dbType)
            {
                case Data.DbType.AlphaNum:
                    return SqlDbType.VarChar;
                case Data.DbType.NVarChar:
                    return SqlDbType.NVarChar;
                case Data.DbType.VarChar:
                    return SqlDbType.VarChar;
                case Data.DbType.BigInt:
                    return SqlDbType.BigInt;
                case Data.DbType.Date:
                    return SqlDbType.Date;
                case Data.DbType.Integer:
                    return SqlDbType.Int;
                case Data.DbType.Decimal:
                    return SqlDbType.Decimal;
                case Data.DbType.Double:
                    return SqlDbType.Float;
                case Data.DbType.Time:
                    return SqlDbType.Time;
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
