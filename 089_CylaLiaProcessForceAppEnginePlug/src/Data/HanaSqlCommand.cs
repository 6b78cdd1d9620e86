/*
 * Adapts the SAP HANA ADO.NET provider to BaseCommand. The constructor builds a HanaCommand from
 * the given text and connection and stores it in Command. The AddParameter overloads attach
 * parameters to that command, and FillDataSet and ExecuteReader both run it, so parameters must be
 * added before either is called.
 */
using Sap.Data.Hana;
using System.Data;
using System.Data.Common;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Data
{
    public class HanaSqlCommand : BaseCommand
    {
        public HanaSqlCommand(string cmdText, DbConnection connection) : base(cmdText, connection)
        {
            Command = new HanaCommand();
            Command.CommandText = cmdText;
            Command.Connection = connection;
        }

        public override void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
        {
            HanaParameter par = new HanaParameter();

            // Callers pass bare names and the colon is added here, so "ItemCode" becomes
            // ":ItemCode"; passing ":ItemCode" would yield "::ItemCode".
            par.ParameterName = ":" + parameterName;
            par.Direction = direction;
            par.Value = value;
            (Command as HanaCommand).Parameters.Add(par);
        }

        public override void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction)
        {
            HanaParameter par = new HanaParameter();

            par.ParameterName = ":" + parameterName;
            // The HANA type is set only in this overload, together with Size.
            par.HanaDbType = ToHanaDbType(dbType);
            par.Direction = direction;
            par.Value = value;
            par.Size = size;
            (Command as HanaCommand).Parameters.Add(par);
        }

        public override void FillDataSet(ref DataSet dataSet)
        {
            // The adapter is built from Command itself, so parameters added to Command reach this
            // query.
            HanaDataAdapter adapter = new HanaDataAdapter(Command as HanaCommand);
            adapter.Fill(dataSet);
        }

        public override DbDataReader ExecuteReader()
        {
            return (Command as HanaCommand).ExecuteReader();
        }

        /// <summary>
        /// Casts by the enum's underlying number, so DbType value n maps to the HanaDbType member
        /// numbered n.
        /// </summary>
        private HanaDbType ToHanaDbType(DbType dbType)
        {
            return (HanaDbType)dbType;
        }
    }
}
