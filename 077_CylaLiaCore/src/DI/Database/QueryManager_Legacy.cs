/*
 * Holds QueryManager's command text, parameters and recordset lifetime. Execute chooses a
 * recordset kind for the token, and GetPreparedSQL turns CommandText into final SQL by writing
 * each parameter's value over its @name. Execute then logs the SQL, applies the stored connection
 * and transaction, and runs the query. The manager owns the recordset: the next Execute or Dispose
 * disposes it.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Testing;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.Core.DI.Database
{
    public partial class QueryManager : IDisposable
    {
        static Logger logger = LogManager.GetLogger("QueryNLogger");

        #region "Properties"
        public string CommandText { get; set; }
        #endregion

        #region "Parameters"
        /// <summary>
        /// Shared with the simple-query code, which clears it and fills it as Par1..ParN. Names are
        /// stored without the leading @.
        /// </summary>
        private List<Parameter> Parameters = new List<Parameter>();

        public QueryManager AddParameter(string parameterName, object value)
        {
            Parameter par = new Parameter();
            par.PropertyName = parameterName; par.Value = value;
            this.Parameters.Add(par);
            return this;
        }
        #endregion

        #region "Get SQL"
        public string GetPreparedSQL()
        {
            StringBuilder sb = new StringBuilder(CommandText);
            if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
            {
                // On HANA, every space followed by a carriage return is reduced to the carriage
                // return alone, before any values are inserted.
                sb.Replace(HANAUnallowedChars, HANAAllowedChars);
            }
            foreach (var p in Parameters.OrderByDescending(p => p.PropertyName))
            {
                sb.Replace(string.Format("@{0}", p.PropertyName), CylaLia.Core.DI.Database.Parameters.ParseParameter(p.Value));
            }
            return sb.ToString();
        }
        private readonly string HANAUnallowedChars = new string(new char[] { ' ', '\r' });
        private readonly string HANAAllowedChars = new string(new char[] { '\r' });
        #endregion

        #region "Execute Query"
        private CTRecordset rec = null;
        public CTRecordset RecordSet => rec;

        /// <summary>Releases the recordset of the last Execute.</summary>
        public void Dispose()
        {
            rec?.Dispose();
        }

        /// <summary>
        /// Decision order: mock when data collection mode is enabled for the token; SAP when the
        /// data layer cannot be used or the token is in a transaction; SQL only when the data layer
        /// reports Connected; SAP otherwise.
        /// </summary>
        private static CTRecordset getRecordset(string Token)
        {
            if (UnitTestingConstaints.GetMode(Token) == UnitTestingConstaints.DataCollectionMode.Enabled)
                return new CylaLia.Core.DI.Database.Mock.MockRecordset(Token);

            if (!ConnectionHolder.CanUseDataLayer)
                return new CylaLia.Core.DI.Database.SAPRecordset(Token);
            if (ConnectionHolder.InTransaction(Token) == true)
                return new CylaLia.Core.DI.Database.SAPRecordset(Token);
            DataLayerState layerState = DataLayer.GetLayerState(Token);
            if (layerState == DataLayerState.Connected)
            {
                return new CylaLia.Core.DI.Database.SQL.SQLRecordset(Token);
            }
            else
                return new CylaLia.Core.DI.Database.SAPRecordset(Token);
        }
        public static CTRecordset CreateRecordset(string Token)
        {
            return getRecordset(Token);
        }

        public static CTRecordset CreateSAPRecordset(string Token)
        {
            return new CylaLia.Core.DI.Database.SAPRecordset(Token);
            // This is added to avoid erros with DataLayers (for unknown reason ) Connected State is persiste even after commit - what leads to errors 
            // It affects only transactions but transaction always uses SAP DI
        }
        /// <summary>
        /// Disposes the previous recordset first, so a recordset returned by an earlier call must
        /// not be used after the next Execute.
        /// </summary>
        public CTRecordset Execute(string Token)
        {
            if (rec != null)
                rec.Dispose();
            rec = getRecordset(Token);

            var sqltoExecute = GetPreparedSQL();

            logger.Log(NLog.LogLevel.Debug, $"{Environment.NewLine}Token: {Token}{Environment.NewLine}Query: {sqltoExecute}{Environment.NewLine}Stack: ");
            try
            {
                rec.DbConnection = internal_Connection;
                rec.SetTransaction(_transaction);
                rec.DoQuery(sqltoExecute);
            }
            catch (Exception e)
            {
                // The message carries the full prepared SQL with its values inlined, and the
                // original exception is kept as the inner exception.
                throw new SQLQueryException(string.Format("Query:{0} \n {1}", sqltoExecute, e.Message), e);
            }
            return rec;
        }
        #endregion
    }
}
