/*
 * Runs two database procedures, one for recall batches and one for place batches, and shapes their
 * result sets into models. Each method opens a connection for the session token and builds one of
 * two commands. On HANA it is a literal call text whose values are escaped by SqlText and
 * SqlNumber; otherwise it is a stored-procedure command with typed parameters. The command fills a
 * DataSet whose table 0 carries error rows. Error codes other than 1299 are joined into an
 * AppEngineException; with no error rows the later tables become numbered model rows.
 */
namespace CylaLia.AppEngine.BT360Plugin.Services
{
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.AppEngine.Base.Infrastructure.Security;
    using CylaLia.AppEngine.Base.Infrastructure.Services;
    using CylaLia.AppEngine.BT360Plugin.Common.Data;
    using CylaLia.AppEngine.BT360Plugin.Models;
    using CylaLia.AppEngine.BT360Plugin.Utils;
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.DI;
    using CylaLia.Core2.DI.Database;
    using NLog;
    using StructureMap;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using DbType = CylaLia.AppEngine.BT360Plugin.Common.Data.DbType;

    public class ActionService : BaseSecureService, IActionService
	{
        private readonly Logger _logger;

        /// <summary>
        /// The logger is fetched from the container once and passed to every command created in
        /// this class.
        /// </summary>
        public ActionService(Session session, IContainer container) : base(session, container)
        {
            this._logger = container.GetInstance<Logger>();
        }

        /// <summary>
        /// Returns recall rows plus a customer list whose first entry is an "All" choice. Returns
        /// an empty model when table 0 holds only code-1299 rows, and throws when table 0 holds any
        /// other code.
        /// </summary>
        public ActionRecallBatchesModel GetActionRecallBatches(string itemCode, string sysNumber, string guid)
        {
            using (var connection = DataLayer.GetConnection(this.Session.Token))
            {
                BaseCommand command = null;
                // HANA receives a literal call text, so the values are spliced into it; other
                // servers get typed parameters instead.
                if (this.Session.Company.DbServerType == BoDataServerTypes.dst_HANADB)
                {
                    // Text values are wrapped in single quotes after SqlText doubles inner quotes,
                    // while sysNumber goes in unquoted through SqlNumber. For example, "O'B"
                    // becomes 'O''B' and "x7" becomes NULL.
                    command = CommandFactory.CreateCommand("call \"CT_PF_BT360_Action_Recall_Batches\"('" + SqlText(itemCode) + "', " + SqlNumber(sysNumber) + ",'" + SqlText(guid) + "', ?, ?, ?)", connection, this._logger);
                    command.CommandType = CommandType.Text;
                }
                else
                {
                    command = CommandFactory.CreateCommand("CT_PF_BT360_Action_Recall_Batches", connection, this._logger);
                    command.CommandType = CommandType.StoredProcedure;
                    // Sizes 50 and 36 set the declared lengths of the itemCode and guid
                    // parameters.
                    command.AddParameter("itemCode", DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                    command.AddParameter("sysNumber", DbType.Integer, sysNumber, ParameterDirection.Input);
                    command.AddParameter("guid", DbType.NVarChar, 36, guid, ParameterDirection.Input);
                }

                DataSet ds = new DataSet();

                // FillDataSet fills ds through the ref argument; the code below reads tables by
                // index, so it depends on the order of the procedure's result sets.
                command.FillDataSet(ref ds);

                var model = new ActionRecallBatchesModel();

                // Every row in table 0 counts as an error row and is mapped onto ExError by column
                // name.
                var exErrors = ds.Tables[0].ToList<ExError>();

                // When error rows exist the data tables are not read at all. If every such row has
                // code 1299, no message is built and the empty model is returned.
                if (exErrors.Count > 0)
                {
                    StringBuilder errorMsg = new StringBuilder();

                    foreach (var exError in exErrors)
                    {
                        // Code 1299 rows are left out of the message, and only a non-empty message
                        // leads to the throw.
                        if (exError.ERROR_CODE != 1299)
                        {
                            errorMsg.Append($"ERROR: {exError.TIME_STAMP} - {exError.ERROR_CODE} - {exError.ERROR_MSG} \n");
                        }
                    }

                    if (errorMsg.Length > 0)
                    {
                        model.DatabaseErrors = exErrors;
                        throw new AppEngineException(errorMsg.ToString());
                    }
                }
                else
                {
                    // Table 1 rows get RowNo 1, 2, 3 in result order, and Quantity is made
                    // non-negative, so -5 becomes 5.
                    var updatedTable1 = ds.Tables[1].ToList<ActionRecallBatchesModel.Table1>();
                    int recNo = 1;
                    foreach (var t in updatedTable1)
                    {
                        t.RowNo = recNo++;
                        t.Quantity = Math.Abs(t.Quantity);
                    }
                    // The customer list starts with the "All" entry, which is selected by default,
                    // followed by one entry per row of table 2 keyed by CardCode.
                    var updatedTable2 = new ActionRecallBatchesModel.Table2();
                    updatedTable2.Data = new List<ActionRecallBatchesModel.Table2.DataModel>();
                    updatedTable2.Data.Add(new ActionRecallBatchesModel.Table2.DataModel("All", "* ALL CUSTOMERS *"));
                    updatedTable2.SelectedKey = "All";

                    foreach (DataRow r in ds.Tables[2].Rows)
                    {
                        updatedTable2.Data.Add(new ActionRecallBatchesModel.Table2.DataModel(r["CardCode"].ToString(), r["CardName"].ToString()));
                    }
                    model.UpdatedTable1 = updatedTable1;
                    model.UpdatedTable2 = updatedTable2;
                }

                return model;
            }
        }

        /// <summary>
        /// Follows the recall method's flow, but the HANA text has two trailing placeholders and
        /// only table 1 is read. Each row's lock and selection flags are derived from U_Status.
        /// </summary>
        public ActionPlaceBatchesModel GetActionPlaceBatches(string itemCode, string sysNumber, string guid)
        {
            using (var connection = DataLayer.GetConnection(this.Session.Token))
            {
                BaseCommand command = null;

                if (this.Session.Company.DbServerType == BoDataServerTypes.dst_HANADB)
                {
                    command = CommandFactory.CreateCommand("call \"CT_PF_BT360_Action_Place_Batches\"('" + SqlText(itemCode) + "', " + SqlNumber(sysNumber) + ",'" + SqlText(guid) + "', ?, ?)", connection, this._logger);
                    command.CommandType = CommandType.Text;
                }
                else
                {
                    command = CommandFactory.CreateCommand("CT_PF_BT360_Action_Place_Batches", connection, this._logger);
                    command.CommandType = CommandType.StoredProcedure;
                    command.AddParameter("itemCode", DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                    command.AddParameter("sysNumber", DbType.Integer, sysNumber, ParameterDirection.Input);
                    command.AddParameter("guid", DbType.NVarChar, 36, guid, ParameterDirection.Input);
                }

                DataSet ds = new DataSet();

                command.FillDataSet(ref ds);

                var model = new ActionPlaceBatchesModel();

                var exErrors = ds.Tables[0].ToList<ExError>();

                if (exErrors.Count > 0)
                {
                    StringBuilder errorMsg = new StringBuilder();

                    foreach (var exError in exErrors)
                    {
                        if (exError.ERROR_CODE != 1299)
                        {
                            errorMsg.Append($"ERROR: {exError.TIME_STAMP} - {exError.ERROR_CODE} - {exError.ERROR_MSG} \n");
                        }
                    }

                    if (errorMsg.Length > 0)
                    {
                        model.DatabaseErrors = exErrors;
                        throw new AppEngineException(errorMsg.ToString());
                    }
                }
                else
                {
                    var updatedTable1 = ds.Tables[1].ToList<ActionPlaceBatchesModel.Table1>();
                    int recNo = 1;
                    foreach (var t in updatedTable1)
                    {
                        t.RowNo = recNo++;
                        // Status "L" marks a row as locked and "R" preselects it, so "L" gives
                        // NotLocked false and Selected false. Any other status, or null, leaves
                        // the row unlocked and unselected.
                        t.NotLocked = t.U_Status != "L";
                        t.Selected = t.U_Status == "R";
                    }
                    model.UpdatedTable1 = updatedTable1;
                }

                return model;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays one SQL string literal. Null stays null,
        /// which string concatenation turns into the empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns invariant-culture digits or the bare word NULL. " -42 " gives -42, while "12.5",
        /// "abc", null or a number beyond long's range gives NULL.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "NULL";
        }
    }
}
