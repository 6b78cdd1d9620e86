namespace CylaLia.LabelPrinting.Database.SAPDBSetup.Infrastructure
{
    using System.Collections.Generic;
    using Fields;

    /// <summary>
    /// Handles the definitions needed to build the DB.
    /// </summary>
    public class TableBuilder
    {
        /// <summary>
        /// Return the list of <see cref="DbTable"/> needed to build the DB.
        /// </summary>
        /// <returns>IEnumerable<DbTable></returns>
        public static IEnumerable<DbTable> BuildTables()
        {
            // The order here is the order the tables are returned, so any caller creating them in
            // sequence follows it. Each table must exist before a UDO naming it in TableName can
            // be registered.
            var list = new List<DbTable>();
            // Table names are given without the "@" prefix, which the DI API adds to user tables
            // itself.
            var configurationTable = new DbTable
            {
                Name = "CT_LP_CONF",
                Description = "Configuration", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(configurationTable);

            var templateDef = new DbTable
            {
                Name = "CT_LP_TPLD",
                Description = "Template Definition", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(templateDef);

            var templateRules = new DbTable
            {
                Name = "CT_LP_TPLR",
                Description = "Template Rules", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(templateRules);

            var printParameters = new DbTable
            {
                Name = "CT_LP_PRMP",
                Description = "Maps parameters", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(printParameters);

            var transactionTypes = new DbTable
            {
                Name = "CT_LP_TSTS",
                Description = "Name", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(transactionTypes);

            var eventsTriggers = new DbTable
            {
                Name = "CT_LP_ETRG",
                Description = "Sets Event Triggers", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(eventsTriggers);

            var requestQueries = new DbTable
            {
                Name = "CT_LP_RQRY",
                Description = "Request Queries", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(requestQueries);

            var reportTemplates = new DbTable
            {
                Name = "CT_LP_RDOR",
                Description = "Report Document Rules",
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(reportTemplates);

            var reportDocumentCustomRules = new DbTable
            {
                Name = "CT_LP_RDCR",
                Description = "Report Document Custom Rules",
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(reportDocumentCustomRules);

            var reportParameters = new DbTable
            {
                Name = "CT_LP_RPMP",
                Description = "Report Maps parameters", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(reportParameters);

            // The automatic triggers (019's AutoTriggersTR), which company preferences' automatic
            // triggers screen reads and saves.
            var autoTriggers = new DbTable
            {
                Name = "CT_LP_ATRG",
                Description = "Auto Triggers", // this will be used for the Main UDO
                TableType = SAPbobsCOM.BoUTBTableType.bott_Document,
            };
            list.Add(autoTriggers);

            // The list is new on each call, so callers may change it without affecting later
            // calls.
            return list;
        }
    }
}
