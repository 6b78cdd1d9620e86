/*
 * ODBC data mapper over a HanaDbConnection that builds SELECT text for tables, filters and row
 * limits, fills DataTables with it, and writes changes back through an OdbcCommandBuilder. Every
 * command is created from the wrapped connection and bound to its current transaction. A
 * connection must therefore be supplied, by the string constructor or AssignAConnection, before
 * any call. Dispose disposes that connection, so the mapper owns it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Services.Mappers.Adapter;

namespace CylaLia.LabelPrinting.Core.Database.Mappers.Adapter
{
    public class OdbcAdapterDataMapper : AdapterDataMapper
    {
        public string ConnectionString { get; set; }

        /// <summary>
        /// Leaves Connection unset; AssignAConnection must run before use.
        /// </summary>
        public OdbcAdapterDataMapper() : base(new FillAdapter())
        {
        }

        /// <summary>
        /// The HanaDbConnection is created here but not opened.
        /// </summary>
        public OdbcAdapterDataMapper(string connString) : base(new FillAdapter())
        {
            ConnectionString = connString;
            Connection = new HanaDbConnection(connString);
        }

        /// <summary>
        /// Reads the whole table from a fixed schema into a DataSet, lets adapterFunc produce the
        /// table to save, and calls Update. For Update the command builder generates INSERT, UPDATE
        /// and DELETE commands from the SELECT, so it must stay alive until Update finishes, which
        /// its using block ensures.
        /// </summary>
        public override void AdapterAction<T>(T entity, string tablename, Func<T, DataSet, DataTable> adapterFunc)
        {
            using (var adapter = new OdbcDataAdapter())
            {
                using (var selectCommand = adapter.SelectCommand = (OdbcCommand)Connection.CreateCommand())
                {
                    selectCommand.CommandText = $"SELECT * FROM \"{"NORRAZO"}\".\"{tablename}\"";
                    selectCommand.Transaction = (OdbcTransaction)Connection.Transaction;


                    using (new OdbcCommandBuilder(adapter))
                    {
                        var ds = new DataSet();
                        adapter.Fill(ds, tablename);
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        var dt = adapterFunc(entity, ds);
                        adapter.Update(dt);
                    }
                }

            }
        }

        public override DataTable SelectAdapter<T>(string tablename, BaseModelTypes type, TargetDbType targetType, IParameterList iparameters)
        {
            // For an SQL target the name is kept; otherwise LBL becomes "[@LBL]", double quotes
            // included.
            tablename = targetType == TargetDbType.SQL ? tablename : $"\"[@{tablename}]\"";
            // Only DbParameters is accepted; any other IParameterList makes this cast throw
            // InvalidCastException.
            var parameters = (DbParameters)iparameters;

            using (var adapter = new OdbcDataAdapter())
            {
                using (var selectCommand = adapter.SelectCommand = (OdbcCommand)Connection.CreateCommand())
                {
                    // Data entities get a filtered or full SELECT and every other entity type the
                    // procedure text; filters are used only when arethereanyparameters is true,
                    // because the WHERE builder needs at least one clause.
                    if (type == BaseModelTypes.DataEntity)
                    {
                        if (parameters.arethereanyparameters)
                        {
                            selectCommand.CommandText = FilteredSelect(tablename, parameters);
                            // Values are bound by name, in the order AllParameters yields them.
                            foreach (var parameter in parameters.AllParameters())
                            {
                                selectCommand.Parameters.AddWithValue(parameter.Name, parameter.Value);
                            }

                        }
                        else
                        {
                            selectCommand.CommandText = SelectEverything(parameters.RecordCount, parameters.DatabaseName, tablename);
                        }

                    }
                    else
                    {
                        selectCommand.CommandText = ProcedureSelect(parameters.DatabaseName, tablename, parameters.BaseParameters);
                    }
                    selectCommand.Transaction = (OdbcTransaction)Connection.Transaction;


                    using (new OdbcCommandBuilder(adapter))
                    {
                        var dt = new DataTable();
                        adapter.Fill(dt);
                        return dt;
                    }
                }

            }
        }

        private string ProcedureSelect(string dbname, string tablename, IList<BaseParameters> parameters)
        {
            string procedure = string.Empty;
            return procedure;
        }

        private string SelectEverything(string dbname, string tablename)
        {
            return $"SELECT * FROM \"{dbname}\".\"{tablename}\"";
        }

        /// <summary>
        /// A positive count adds TOP: 10 for DB and T gives SELECT TOP 10 * FROM "DB"."T"; zero or
        /// less reads every row.
        /// </summary>
        private string SelectEverything(int records, string dbname, string tablename)
        {
            if (records > 0)
                return $"SELECT TOP {records} * FROM \"{dbname}\".\"{tablename}\"";
            else
                return SelectEverything(dbname, tablename);
        }
        private string FilteredSelect(string dbname , string tablename, IList<BaseParameters> parameters)
        {
            string filterCommmand = $"SELECT * FROM \"{dbname}\".\"{tablename}\" WHERE ";
            foreach (var parameter in parameters)
            {
                filterCommmand += $"{parameter.Name} = {"@" + parameter.Name} AND ";
            }
            filterCommmand = filterCommmand.Remove(filterCommmand.Length - 4, 3);
            return filterCommmand;
        }
        private string FilteredSelect(string tablename, DbParameters parameters)
        {
            string filterCommmand = string.Empty;

            if (parameters.RecordCount > 0)
                filterCommmand = $"SELECT TOP {parameters.RecordCount} * FROM \"{parameters.DatabaseName}\".\"{tablename}\" WHERE ";
            else
                filterCommmand = $"SELECT * FROM \"{ parameters.DatabaseName }\".\"{tablename}\" WHERE ";

            foreach (var parameter in parameters.BaseParameters)
            {
                filterCommmand += $"{parameter.Name} = {"@" + parameter.Name} AND ";
            }
            foreach (var parameter in parameters.InParameters)
            {
                filterCommmand += $"{parameter.Name} in ({"@" + parameter.JoinedString()}) AND ";
            }
            foreach (var parameter in parameters.BetweenParameters)
            {
                filterCommmand += $"({parameter.Name} >= {"@"+parameter.GetFirst().Name} AND {parameter.Name} <= {"@" + parameter.GetSecond().Name}) AND ";
            }
            filterCommmand = filterCommmand.Remove(filterCommmand.Length - 4, 3);
            return filterCommmand;
        }


        /// <summary>
        /// Returns a new mapper with its own unopened connection on the same string instead of
        /// sharing this one.
        /// </summary>
        public override object Clone()
        {
            return new OdbcAdapterDataMapper(ConnectionString);
        }

        public override void Dispose()
        {
            this.Connection.Dispose();
        }

        public override object GetLatestId()
        {
            using (var command = (OdbcCommand)Connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM \"CT_LP_REQUESTS\" WHERE \"RequestId\" = @@Identity;";
                command.Transaction = (OdbcTransaction)Connection.Transaction;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Only a HanaDbConnection is accepted; other IConnection types throw InvalidCastException.
        /// </summary>
        public override void AssignAConnection(IConnection connection)
        {
            Connection = (HanaDbConnection)connection;
        }
    }

  
}
