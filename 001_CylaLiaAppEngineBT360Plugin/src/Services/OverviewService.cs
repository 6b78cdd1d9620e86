/*
 * Loads overview data for one item, identified by an item code, a system number and a guid, from a
 * family of database procedures, and reshapes each result into a view model. Every public method
 * follows the same path. It opens a connection with the session token and builds the call. On HANA
 * that call is a text CALL with the inputs inlined as literals; on other servers it is a
 * stored-procedure command with three typed input parameters. It then fills a DataSet and reads
 * table 0 as an error list. Error rows with any code other than 1299 raise an AppEngineException.
 * Otherwise most methods turn the later tables into chart points built as JSON objects, grid rows
 * numbered from 1, or both. The methods share no state beyond the session and the logger taken
 * from the container.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.BT360Plugin.Common.Data;
using CylaLia.AppEngine.BT360Plugin.Utils;
using CylaLia.Core2.DI.Database;
using Newtonsoft.Json.Linq;
using NLog;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using BT360Model = CylaLia.AppEngine.BT360Plugin.Models;
using BT360Common = CylaLia.AppEngine.BT360Plugin.Common;
using BT360Services = CylaLia.AppEngine.BT360Plugin.Services;
using BT360Utils = CylaLia.AppEngine.BT360Plugin.Utils;
using BT360Queries = CylaLia.AppEngine.BT360Plugin.Queries;

namespace CylaLia.AppEngine.BT360Plugin.Services
{
    /// <summary>
    /// Secure service whose methods each run one procedure and map its result tables. Besides the
    /// session it inherits from BaseSecureService, its only instance state is the logger.
    /// </summary>
    public class OverviewService : BaseSecureService, IOverviewService
    {
        /// <summary>
        /// Handed to every command created by CommandFactory in this class, so command logging goes
        /// to one logger resolved per service instance.
        /// </summary>
        private readonly Logger _logger;

        /// <summary>
        /// The session and container go to the base class. The logger is then resolved from the
        /// same container, so a container without a Logger registration makes construction fail.
        /// </summary>
        public OverviewService(Session session, IContainer container) : base(session, container)
        {
            _logger = container.GetInstance<Logger>();
        }

        /// <summary>
        /// Prepares a string for use between single quotes in the HANA CALL text. Each quote is
        /// doubled, so O'Brien becomes O''Brien and the literal cannot end early.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // A null input stays null. In the interpolated CALL text that produces nothing between
            // the quotes.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Turns the system number into an unquoted SQL numeric token for the HANA CALL text. Only
        /// text that parses as a 32-bit integer passes through.
        /// </summary>
        private static string SqlNumber(string value)
        {
            int number;
            // int.TryParse with default styles: "12" and " 12 " give "12", "-3" gives "-3", while
            // "abc", null and "99999999999" (too large for int) all give the keyword NULL.
            return int.TryParse(value, out number) ? number.ToString() : "NULL";
        }

/// <summary>
/// Builds the headline model. It maps nine named quantity tables onto OverviewModel and adds a
/// single inventory text built from table 1. Table 0 is always the error list, as in every method
/// below.
/// </summary>
public BT360Model.OverviewModel GetOverview(string itemCode, string sysNumber, string guid)
{
    using (var connection = DataLayer.GetConnection(this.Session.Token))
    {
        BaseCommand command = null;

        // The server type decides how the call is made. HANA gets a CALL statement as plain text,
        // and every other server type gets a stored-procedure command.
        if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
        {
            // The three inputs are inlined as escaped literals, so the HANA command gets no
            // AddParameter calls. The eleven ? placeholders match the eleven result tables read
            // below: tables 0 and 1 plus the nine names given to ConnectTables.
            command = CommandFactory.CreateCommand(
                $"call \"CT_PF_BT360_Overview\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                connection, _logger
            );
            command.CommandType = System.Data.CommandType.Text;            
        } else {
            // On non-HANA servers the procedure name alone is the command text, and the inputs are
            // bound by name below.
            command = CommandFactory.CreateCommand("CT_PF_BT360_Overview",
                connection, _logger
            );
            command.CommandType = CommandType.StoredProcedure;

            // The declared sizes are 50 characters for the item code and 36 for the guid, which is
            // the length of a hyphenated GUID string. sysNumber is handed over as the raw string
            // for an Integer parameter.
            command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
            command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
            command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);

        }

        var dataSet = new DataSet();
        // All result sets of the procedure land in this DataSet in order. Everything below indexes
        // tables by position, so the procedure's output order is part of the contract.
        command.FillDataSet(ref dataSet);

        var model = new BT360Model.OverviewModel();

        // Table 0 is read as error rows even on success; an empty table is what signals success.
        var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

        if (errors.Count > 0)
        {
            var ex = new StringBuilder();
            // Rows with code 1299 add nothing to the message. If every row is 1299, no exception
            // is thrown, but the else branch is skipped too, so an empty model comes back.
            foreach (var e in errors)
                if (e.ERROR_CODE != 1299)
                    ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
            // The exception is raised only when at least one error row other than 1299 added a
            // line to the message.
            if (ex.Length > 0){
                // DatabaseErrors receives the full list, 1299 rows included, just before the
                // throw.
                model.DatabaseErrors = errors;
                throw new AppEngineException(ex.ToString());
            }                
        }
        else
        {
            // The nine names are handed to ConnectTables together with the DataSet, and the result
            // is mapped onto OverviewModel by ToModel. This replaces the empty model created
            // above.
            model = dataSet.ConnectTables(
                new List<string>{
                        "ComplaintsQuantity",
                        "BatchesQuantity",
                        "CustomersQuantity",
                        "DeliveriesQuantity",
                        "ReturnsQuantity",
                        "ArCreditsQuantity",
                        "ProductsAffectedQuantity",
                        "ProductionOrdersQuantity",
                        "QualityControlTestsQuantity"

                    }).ToModel<BT360Model.OverviewModel>();

            // Inventory comes back as several rows, one quantity and unit each, and is flattened
            // into one display string.
            var inventory = "";

            // Quantity and unit are joined with no separator, and rows are joined with single
            // spaces. For example, rows (10, "kg") and (5, "pc") give "10kg 5pc". An empty table
            // gives "".
            for (int i = 0; i < dataSet.Tables[1].Rows.Count; i++)
            {
                inventory += dataSet.Tables[1].Rows[i]["Quantity"]?.ToString();
                inventory += dataSet.Tables[1].Rows[i]["UoM"]?.ToString();

                // The space is added only between rows, so the result has no trailing space.
                if (i < (dataSet.Tables[1].Rows.Count - 1))
                    inventory += " ";
            }

            model.InventoryQuantity = inventory;
        }

        // On success this holds the mapped model. When only 1299 errors came back, it is the blank
        // model created before the error check.
        return model;
    }
}

/// <summary>
/// Returns complaint data for the item: the list of reason codes, one chart point per row of table
/// 2, and a numbered detail grid from table 3.
/// </summary>
public BT360Model.OverviewComplaintsModel GetOverviewComplaints(string itemCode, string sysNumber, string guid)
{
    using (var connection = DataLayer.GetConnection(this.Session.Token))
    {
        BaseCommand command = null;

        if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
        {
            // Four ? placeholders here, matching result tables 0 to 3 read below.
            command = CommandFactory.CreateCommand(
                $"call \"CT_PF_BT360_Overview_Complaints\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?, ?)",
                connection, _logger
            );
            command.CommandType = System.Data.CommandType.Text;
        } else {
            command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_Complaints",
                connection, _logger
            );
            command.CommandType = CommandType.StoredProcedure;

            command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
            command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
            command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
        }

        var dataSet = new DataSet();
        command.FillDataSet(ref dataSet);

        var model = new BT360Model.OverviewComplaintsModel();

        var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

        if (errors.Count > 0)
        {
            var ex = new StringBuilder();
            foreach (var e in errors)
                if (e.ERROR_CODE != 1299)
                    ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
            if (ex.Length > 0){
                model.DatabaseErrors = errors;
                throw new AppEngineException(ex.ToString());
            }                
            
        }
        else
        {

          // Table 1 supplies the reason codes in procedure order. They are the series names for
          // the chart built next.
          List<string> reasonCodes = new List<string>();
          foreach (DataRow row in dataSet.Tables[1].Rows){
            reasonCodes.Add(row["U_RsnCode"].ToString());
          }
          List<JObject> chartRes = new List<JObject>();
          // Each row of table 2 becomes a JSON object keyed by its reason code, holding that
          // reason's complaint count and its day.
          foreach (DataRow row in dataSet.Tables[2].Rows){
            JObject rs = new JObject();
            // The reason code itself becomes the property name, so one object can carry counts for
            // several reasons. A DBNull count becomes 0. Field<int> requires the column to hold an
            // Int32.
            rs.Add(row["U_RsnCode"].ToString(), row["ComplaintsQuantity"] is DBNull? 0 : row.Field<int>("ComplaintsQuantity"));
            // A missing MinDate becomes an empty string rather than null, so the Day property is
            // always present.
            rs.Add("Day", row["MinDate"] is DBNull? "" : row.Field<string>("MinDate"));
            JObject entry = rs;
            // Unlike the other chart builders, entries go through Extensions.UpdateOrAdd instead
            // of a plain Add, so an entry may be merged into an existing one rather than appended.
            BT360Utils.Extensions.UpdateOrAdd(chartRes, entry);
          }

          // Maps the MinDate column onto the Day property when ToList fills the grid rows.
          Dictionary<string, string> aliases = new Dictionary<string, string>()
          {
              { "MinDate", "Day" }
          };

          // Table 3 holds the detail rows for the complaints grid.
          List<BT360Model.OverviewComplaintsModel.Table2> table2 = dataSet.Tables[3].ToList<BT360Model.OverviewComplaintsModel.Table2>(aliases);
          


          // Grid rows are numbered 1, 2, 3 in the order the procedure returned them. Nothing is
          // re-sorted here.
          int rowNo = 1;
          foreach (var row in table2){
            row.RowNo = rowNo++;            
          }

          // The three properties are filled only on success. On any error path they keep their
          // defaults.
          model.ReasonCodes = reasonCodes;
          model.UpdatedTable1 = chartRes;
          model.UpdatedTable2 = table2;
        }

        return model;
    }
}

/// <summary>
/// Returns credit-note data: one chart point per row of table 1 and a numbered grid from table 2,
/// with a single fixed measure name.
/// </summary>
public BT360Model.OverviewCreditNotesModel GetOverviewCreditNotes(string itemCode, string sysNumber, string guid)
    {
        using (var connection = DataLayer.GetConnection(this.Session.Token))
        {
            BaseCommand command = null;

            if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
            {
                // Three ? placeholders, matching result tables 0 to 2.
                command = CommandFactory.CreateCommand(
                    $"call \"CT_PF_BT360_Overview_Credit_Notes\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?)",
                    connection, _logger
                );
                command.CommandType = System.Data.CommandType.Text;
            } else {
                command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_Credit_Notes",
                    connection, _logger
                );
                command.CommandType = CommandType.StoredProcedure;

                command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
                command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
            }
            var dataSet = new DataSet();
            command.FillDataSet(ref dataSet);
            var model = new BT360Model.OverviewCreditNotesModel();

            var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

            if (errors.Count > 0)
            {
                var ex = new StringBuilder();
                foreach (var e in errors)
                    if (e.ERROR_CODE != 1299)
                        ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
                if (ex.Length > 0){
                    model.DatabaseErrors = errors;
                    throw new AppEngineException(ex.ToString());
                }                
                
            }
            else
            {

                List<JObject> chartRes = new List<JObject>();
                // Each row of table 1 becomes one chart point holding a count and a day, appended
                // in procedure order.
                foreach (DataRow row in dataSet.Tables[1].Rows){
                    JObject rs = new JObject();
                    // The count is shown as an absolute value, so -4 is charted as 4. Math.Abs
                    // throws OverflowException for int.MinValue, and DBNull becomes 0.
                    rs.Add("Credit Notes Quantity", row["CreditNotesQuantity"] is DBNull? 0 : Math.Abs(row.Field<int>("CreditNotesQuantity")));
                    rs.Add("Day", row["DocDate"] is DBNull? "" : row.Field<string>("DocDate"));
                    JObject entry = rs;
                    chartRes.Add(entry);
                }

                // The DocDate column fills the grid's Day property.
                Dictionary<string, string> aliases = new Dictionary<string, string>()
                {
                    { "DocDate", "Day" }
                };

                // Table 2 holds the grid rows.
                List<BT360Model.OverviewCreditNotesModel.Table2> table2 = dataSet.Tables[2].ToList<BT360Model.OverviewCreditNotesModel.Table2>(aliases);

                int rowNo = 1;
                foreach (var row in table2){
                    row.RowNo = rowNo++;            
                }

                // The single measure name must equal the property key used in each chart point
                // above for the two to line up.
                model.MeasureCodes = new List<string>{"Credit Notes Quantity"};
                model.UpdatedTable1 = chartRes;
                model.UpdatedTable2 = table2;
            }

            return model;
        }
    }

/// <summary>
/// Returns customer data: chart points per country from table 2 and a numbered grid from table 3.
/// </summary>
public BT360Model.OverviewCustomersModel GetOverviewCustomers(string itemCode, string sysNumber, string guid)
{
    using (var connection = DataLayer.GetConnection(this.Session.Token))
    {
        BaseCommand command = null;

        if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
        {
            // Four ? placeholders, matching result tables 0 to 3, although table 1 is not read
            // below.
            command = CommandFactory.CreateCommand(
                $"call \"CT_PF_BT360_Overview_Customers\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?, ?)",
                connection, _logger
            );
            command.CommandType = System.Data.CommandType.Text;
        } else {
            command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_Customers",
                connection, _logger
            );
            command.CommandType = CommandType.StoredProcedure;

            command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
            command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
            command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
        }
        var dataSet = new DataSet();
        command.FillDataSet(ref dataSet);

        var model = new BT360Model.OverviewCustomersModel();

        var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

        if (errors.Count > 0)
        {
            var ex = new StringBuilder();
            foreach (var e in errors)
                if (e.ERROR_CODE != 1299)
                    ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
            if (ex.Length > 0){
                model.DatabaseErrors = errors;
                throw new AppEngineException(ex.ToString());
            }                
            
        }
        else
        {

          List<JObject> chartRes = new List<JObject>();
          // The chart comes from table 2. Table 1 is skipped.
          foreach (DataRow row in dataSet.Tables[2].Rows){
            JObject rs = new JObject();
            // Comparing with DBNull.Value has the same effect as the is DBNull checks elsewhere.
            // Missing counts become 0, other counts become absolute values, and a missing country
            // becomes "".
            rs.Add("Customers Quantity", row["CustomersQuantity"] == DBNull.Value? 0 : Math.Abs(row.Field<int>("CustomersQuantity")));
            rs.Add("Country", row["Country"] == DBNull.Value? "" : row.Field<string>("Country"));
            JObject entry = rs;
            chartRes.Add(entry);
          }

          // No alias map is passed, so the grid properties are filled from table 3 without
          // renaming any column.
          List<BT360Model.OverviewCustomersModel.Table2> table2 = dataSet.Tables[3].ToList<BT360Model.OverviewCustomersModel.Table2>();
          
          int rowNo = 1;
          foreach (var row in table2){
            row.RowNo = rowNo++;            
          }

          // The measure name matches the "Customers Quantity" key in each chart point.
          model.MeasureCodes = new List<string> {"Customers Quantity" };
          model.UpdatedTable1 = chartRes;
          model.UpdatedTable2 = table2;
        }

        return model;
    }
}

    /// <summary>
    /// Returns delivery data: daily chart points from table 1 and a numbered grid from table 2,
    /// with quantities shown as absolute values in both.
    /// </summary>
    public BT360Model.OverviewDeliveriesModel GetOverviewDeliveries(string itemCode, string sysNumber, string guid)
    {
        using (var connection = DataLayer.GetConnection(this.Session.Token))
        {
            BaseCommand command = null;

            if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
            {
                // Three ? placeholders, matching result tables 0 to 2.
                command = CommandFactory.CreateCommand(
                    $"call \"CT_PF_BT360_Overview_Deliveries\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?)",
                    connection, _logger
                );
                command.CommandType = System.Data.CommandType.Text;
            } else {
                command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_Deliveries",
                    connection, _logger
                );
                command.CommandType = CommandType.StoredProcedure;

                command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
                command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
            }
            var dataSet = new DataSet();
            command.FillDataSet(ref dataSet);

            var model = new BT360Model.OverviewDeliveriesModel();

            var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

            if (errors.Count > 0)
            {
                var ex = new StringBuilder();
                foreach (var e in errors)
                    if (e.ERROR_CODE != 1299)
                        ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
                if (ex.Length > 0){
                    model.DatabaseErrors = errors;
                    throw new AppEngineException(ex.ToString());
                } 
                
            }
            else
            {
                List<JObject> chartRes = new List<JObject>();
                foreach (DataRow row in dataSet.Tables[1].Rows){
                    JObject rs = new JObject();
                    // A DBNull count becomes 0. Other counts are made positive, so a delivery
                    // stored as -7 is charted as 7.
                    rs.Add("Deliveries Quantity", row["DeliveriesQuantity"] is DBNull? 0 : Math.Abs(row.Field<int>("DeliveriesQuantity")));
                    rs.Add("Day", row["DocDate"] is DBNull? "" : row.Field<string>("DocDate"));
                    JObject entry = rs;
                    chartRes.Add(entry);
                }

                 // The DocDate column fills the grid's Day property.
                 Dictionary<string, string> aliases = new Dictionary<string, string>()
                {
                    { "DocDate", "Day" }
                };

                // Table 2 holds the delivery grid rows.
                List<BT360Model.OverviewDeliveriesModel.Table2> table2 = dataSet.Tables[2].ToList<BT360Model.OverviewDeliveriesModel.Table2>(aliases);

                int rowNo = 1;
                foreach (var row in table2){
                    row.RowNo = rowNo++;            
                    // Unlike the other grids, the row quantities are also made absolute, so a grid
                    // row matches its chart value in sign.
                    row.Quantity = Math.Abs(row.Quantity);
                }

                // The measure name matches the "Deliveries Quantity" chart key.
                model.MeasureCodes = new List<string> {"Deliveries Quantity" };
                model.UpdatedTable1 = chartRes;
                model.UpdatedTable2 = table2;
            }

            return model;
        }
    }

    /// <summary>
    /// Returns only an inventory grid taken from table 1, with rows numbered from 1. This method
    /// builds no chart.
    /// </summary>
    public BT360Model.OverviewInventoryModel GetOverviewInventory(string itemCode, string sysNumber, string guid)
        {
            using (var connection = DataLayer.GetConnection(this.Session.Token))
            {
                BaseCommand command = null;

                if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
                {
                    // Two ? placeholders, matching result tables 0 and 1.
                    command = CommandFactory.CreateCommand(
                        $"call \"CT_PF_BT360_Overview_Inventory\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?)",
                        connection, _logger
                    );
                    command.CommandType = System.Data.CommandType.Text;
                } else {
                    command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_Inventory",
                        connection, _logger
                    );
                    command.CommandType = CommandType.StoredProcedure;

                    command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                    command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
                    command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
                }
                var dataSet = new DataSet();
                command.FillDataSet(ref dataSet);

                var model = new BT360Model.OverviewInventoryModel();

                var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

                if (errors.Count > 0)
                {
                    var ex = new StringBuilder();
                    foreach (var e in errors)
                        if (e.ERROR_CODE != 1299)
                            ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
                    if (ex.Length > 0){
                        model.DatabaseErrors = errors;
                        throw new AppEngineException(ex.ToString());
                    }                    
                    
                }
                else
                {

                    // Table 1 maps straight onto the grid row type, without aliases.
                    List<BT360Model.OverviewInventoryModel.Table1> table1 = dataSet.Tables[1].ToList<BT360Model.OverviewInventoryModel.Table1>();

                    int rowNo = 1;
                    foreach (var row in table1){
                        row.RowNo = rowNo++;            
                    }

                    // Only UpdatedTable1 is filled; the rest of the model keeps its defaults.
                    model.UpdatedTable1 = table1;
                }

                return model;
            }
        }

      /// <summary>
      /// Returns production-order data: chart points per item from table 1, a numbered grid from
      /// table 2, and the issued items from table 3.
      /// </summary>
      public BT360Model.OverviewProductionOrdersModel GetOverviewProductionOrders(string itemCode, string sysNumber, string guid)
    {
        using (var connection = DataLayer.GetConnection(this.Session.Token))
        {
            BaseCommand command = null;

            if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
            {
                // Four ? placeholders, matching result tables 0 to 3.
                command = CommandFactory.CreateCommand(
                    $"call \"CT_PF_BT360_Overview_Production_Orders\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?, ?)",
                    connection, _logger
                );
                command.CommandType = System.Data.CommandType.Text;
            } else {
                command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_Production_Orders",
                    connection, _logger
                );
                command.CommandType = CommandType.StoredProcedure;

                command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
                command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
            }
            var dataSet = new DataSet();
            command.FillDataSet(ref dataSet);

            var model = new BT360Model.OverviewProductionOrdersModel();

            var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

            if (errors.Count > 0)
            {
                var ex = new StringBuilder();
                foreach (var e in errors)
                    if (e.ERROR_CODE != 1299)
                        ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
                if (ex.Length > 0){
                    model.DatabaseErrors = errors;
                    throw new AppEngineException(ex.ToString());
                }                
                
            }
            else
            {

              List<JObject> chartRes = new List<JObject>();
                foreach (DataRow row in dataSet.Tables[1].Rows){
                    JObject rs = new JObject();
                    // Convert.ToDecimal accepts any numeric column type, so the chart works
                    // whether the procedure returns an integer or a decimal. The absolute value
                    // then makes it positive, and DBNull becomes decimal zero.
                    rs.Add("Quantity", row["Quantity"] is DBNull? decimal.Zero : Math.Abs(Convert.ToDecimal(row["Quantity"])));
                    // A missing ItemCode becomes "".
                    rs.Add("ItemCode", row["ItemCode"] is DBNull? "" : row.Field<string>("ItemCode"));
                    chartRes.Add(rs);
                }

                // Table 2 becomes the production-order grid without aliases.
                List<BT360Model.OverviewProductionOrdersModel.Table2> table2 = dataSet.Tables[2].ToList<BT360Model.OverviewProductionOrdersModel.Table2>();


                int rowNo = 1;
                foreach (var row in table2){
                    row.RowNo = rowNo++;            
                }

                // Table 3 rows become issued-item objects. Unlike the chart above, the quantity
                // keeps its sign here.
                List<JObject> issuedRes = new List<JObject>();
                foreach (DataRow row in dataSet.Tables[3].Rows){
                    JObject rs = new JObject();
                    // MORDocEntry is read with Field<int>, so the column must hold an Int32;
                    // DBNull becomes 0.
                    rs.Add("MORDocEntry",  row["MORDocEntry"] is DBNull? 0 : row.Field<int>("MORDocEntry"));
                    rs.Add("ItemCode", row["ItemCode"] is DBNull? "" : row.Field<string>("ItemCode"));
                    rs.Add("Quantity", row["Quantity"] is DBNull? decimal.Zero : Convert.ToDecimal(row["Quantity"]));
                    issuedRes.Add(rs);
                }

                // The measure name matches the "Quantity" key in each chart point.
                model.MeasureCodes = new List<string>{"Quantity"};
                model.UpdatedTable1 = chartRes;
                model.UpdatedTable2 = table2;
                // Issued items are the only extra collection among these models, and like the
                // others it is set only on success.
                model.issuedItems = issuedRes;
                
            }

            return model;
        }
    }

    /// <summary>
    /// Returns only the affected-products grid, read from table 2 and numbered from 1.
    /// </summary>
    public BT360Model.OverviewProductsAffectedModel GetOverviewProductsAffected(string itemCode, string sysNumber, string guid)
    {
        using (var connection = DataLayer.GetConnection(this.Session.Token))
        {
            BaseCommand command = null;

            if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
            {
                // Three ? placeholders, matching result tables 0 to 2, although table 1 is not
                // read below.
                command = CommandFactory.CreateCommand(
                    $"call \"CT_PF_BT360_Overview_Products_Affected\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?)",
                    connection, _logger
                );
                command.CommandType = System.Data.CommandType.Text;
            } else {
                command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_Products_Affected",
                    connection, _logger
                );
                command.CommandType = CommandType.StoredProcedure;

                command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
                command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
            }

            var dataSet = new DataSet();
            command.FillDataSet(ref dataSet);

            var model = new BT360Model.OverviewProductsAffectedModel();

            var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

            if (errors.Count > 0)
            {
                var ex = new StringBuilder();
                foreach (var e in errors)
                    if (e.ERROR_CODE != 1299)
                        ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
                if (ex.Length > 0){
                    model.DatabaseErrors = errors;
                    throw new AppEngineException(ex.ToString());
                }                
                
            }
            else
            {

                // The grid comes from table 2. Table 1 is skipped, and no chart is built.
                List<BT360Model.OverviewProductsAffectedModel.Table2> table2 = dataSet.Tables[2].ToList<BT360Model.OverviewProductsAffectedModel.Table2>();

                int rowNo = 1;
                foreach (var row in table2){
                    row.RowNo = rowNo++;            
                }

                // Only UpdatedTable2 is filled; other model properties keep their defaults.
                model.UpdatedTable2 = table2;
            }

            return model;
        }
    }

    /// <summary>
    /// Returns return data: daily chart points from table 1 and a numbered grid from table 2.
    /// </summary>
    public BT360Model.OverviewReturnsModel GetOverviewReturns(string itemCode, string sysNumber, string guid)
    {
        using (var connection = DataLayer.GetConnection(this.Session.Token))
        {
            BaseCommand command = null;

            if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
            {
                // Three ? placeholders, matching result tables 0 to 2.
                command = CommandFactory.CreateCommand(
                    $"call \"CT_PF_BT360_Overview_Returns\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?)",
                    connection, _logger
                );
                command.CommandType = System.Data.CommandType.Text;
            } else {
                command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_Returns",
                    connection, _logger
                );
                command.CommandType = CommandType.StoredProcedure;

                command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
                command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
            }

            var dataSet = new DataSet();
            command.FillDataSet(ref dataSet);

            var model = new BT360Model.OverviewReturnsModel();

            var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

            if (errors.Count > 0)
            {
                var ex = new StringBuilder();
                foreach (var e in errors)
                    if (e.ERROR_CODE != 1299)
                        ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
                if (ex.Length > 0){
                    model.DatabaseErrors = errors;
                    throw new AppEngineException(ex.ToString());
                }
                
            }
            else
            {

              List<JObject> chartRes = new List<JObject>();
                foreach (DataRow row in dataSet.Tables[1].Rows){
                    JObject rs = new JObject();
                    // The return quantity is converted to decimal and made positive, so -2.5 is
                    // charted as 2.5. DBNull becomes decimal zero.
                    rs.Add("Returns Quantity", row["ReturnsQuantity"] is DBNull? decimal.Zero : Math.Abs(Convert.ToDecimal(row["ReturnsQuantity"])));
                    rs.Add("Day", row["DocDate"] is DBNull? "" : row.Field<string>("DocDate"));
                    JObject entry = rs;
                    chartRes.Add(entry);
                }

                // The DocDate column fills the grid's Day property.
                Dictionary<string, string> aliases = new Dictionary<string, string>()
                {
                    { "DocDate", "Day" }
                };

                // Table 2 holds the returns grid rows.
                List<BT360Model.OverviewReturnsModel.Table2> table2 = dataSet.Tables[2].ToList<BT360Model.OverviewReturnsModel.Table2>(aliases);

                int rowNo = 1;
                foreach (var row in table2){
                    row.RowNo = rowNo++;            
                }

                // The measure name matches the "Returns Quantity" chart key.
                model.MeasureCodes = new List<string>{"Returns Quantity"};
                model.UpdatedTable1 = chartRes;
                model.UpdatedTable2 = table2;
            }

            return model;
        }
    }

    /// <summary>
    /// Fills the Code of each QC test row by looking up its protocol number through a separate
    /// query. It changes the rows in place and returns nothing.
    /// </summary>
    private void _addCodeFieldToQCTests(List<BT360Model.OverviewQCTestModel.Table2> testsList)
        {
            // One protocol number per test row is collected, duplicates included, and passed to
            // the query in a single call.
            List<string> protocolNumbersList = testsList.Select(test => test.ProtocolNumber).ToList();
            // The recordset is read with the base session token and is disposed when the loop
            // ends.
            using(CTRecordset tests = BT360Queries.Query.Queries.GetTestProtocolCode(base.Token, protocolNumbersList)){
                while(!tests.EoF){
                    ICTFields fields = tests.Fields;
                    // First throws InvalidOperationException if a record's U_TestPrclCode matches
                    // no test. When several tests share a protocol number, each record updates
                    // only the first of them.
                    BT360Model.OverviewQCTestModel.Table2 correspondingTest= testsList.First(ts => ts.ProtocolNumber == fields.Item("U_TestPrclCode").Value);
                    correspondingTest.Code = fields.Item("Code").Value;
                    // MoveNext moves the recordset forward; the loop stops once EoF is reached.
                    tests.MoveNext();
                }
            }
        }

    /// <summary>
    /// Returns QC test data: chart points per test status from table 1 and a numbered grid from
    /// table 2, with each grid row's code filled by a second lookup.
    /// </summary>
    public BT360Model.OverviewQCTestModel GetOverviewQCTests(string itemCode, string sysNumber, string guid)
    {
        using (var connection = DataLayer.GetConnection(this.Session.Token))
        {
            BaseCommand command = null;

            if (this.Session.Company.DbServerType == CylaLia.BaseLayer.DI.BoDataServerTypes.dst_HANADB)
            {
                // Three ? placeholders, matching result tables 0 to 2.
                command = CommandFactory.CreateCommand(
                    $"call \"CT_PF_BT360_Overview_QC_Tests\"('{EscapeSqlLiteral(itemCode)}', {SqlNumber(sysNumber)},'{EscapeSqlLiteral(guid)}', ?, ?, ?)",
                    connection, _logger
                );
                command.CommandType = System.Data.CommandType.Text;
            } else {
                command = CommandFactory.CreateCommand("CT_PF_BT360_Overview_QC_Tests",
                    connection, _logger
                );
                command.CommandType = CommandType.StoredProcedure;

                command.AddParameter("itemCode", BT360Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
                command.AddParameter("sysNumber", BT360Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
                command.AddParameter("guid", BT360Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
            }
            
            var dataSet = new DataSet();
            command.FillDataSet(ref dataSet);

            var model = new BT360Model.OverviewQCTestModel();

            var errors = dataSet.Tables[0].ToList<BT360Model.ExError>();

            if (errors.Count > 0)
            {
                var ex = new StringBuilder();
                foreach (var e in errors)
                    if (e.ERROR_CODE != 1299)
                        ex.Append(string.Format("ERROR: {0} - {1} - {2} \n", e.TIME_STAMP, e.ERROR_CODE, e.ERROR_MSG));
                if (ex.Length > 0){
                    model.DatabaseErrors = errors;
                    throw new AppEngineException(ex.ToString());
                }                
                
            }
            else
            {

              List<JObject> chartRes = new List<JObject>();
                foreach (DataRow row in dataSet.Tables[1].Rows){
                    JObject rs = new JObject();
                    // The test count is made a positive decimal, and DBNull becomes decimal zero.
                    // Each point pairs that count with its TestStatus, and a missing status
                    // becomes "".
                    rs.Add("NumberOfTests", row["NumberOfTests"] is DBNull? decimal.Zero : Math.Abs(Convert.ToDecimal(row["NumberOfTests"])));
                    rs.Add("TestStatus", row["TestStatus"] is DBNull? "" : row.Field<string>("TestStatus"));
                    JObject entry = rs;
                    chartRes.Add(entry);
                }

                // Table 2 holds one grid row per QC test. Its protocol numbers drive the code
                // lookup below.
                List<BT360Model.OverviewQCTestModel.Table2> table2 = dataSet.Tables[2].ToList<BT360Model.OverviewQCTestModel.Table2>();

         
                // Row numbers are given before the lookup. The lookup only sets Code, so the
                // numbering is not affected by it.
                int rowNo = 1;
                foreach (var row in table2){
                    row.RowNo = rowNo++;            
                }

                // This runs while the main connection is still open and needs the grid rows to
                // already hold their protocol numbers.
                _addCodeFieldToQCTests(table2);

                // This model gets no measure names; only the two tables are set.
                model.UpdatedTable1 = chartRes;
                model.UpdatedTable2 = table2;
            }

            return model;
        }
    }
    }
}
