/*
 * Loads and saves the WMS custom configuration kept in user tables, using the WMSConnection passed
 * to each call: general key/value settings, workflow settings grouped per template, packaging
 * instructions with their rows, packaging rules, and barcode decoders with their rules, variables
 * and assignments. Reads run one SELECT per header table; for models with child tables they run
 * further queries per header record and fill that record's Children collections by index. Saves
 * replace table contents wholesale: they delete every row of the header and child tables, then
 * write back the records passed in. Workflow settings are the exception, going only through a
 * template writer with no prior DELETE. Errors in the general and workflow reads and in the
 * general save are logged and rethrown; the other methods let exceptions propagate without
 * logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Packaging;
using CylaLia.Base.WorkflowTemplate;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CustomCofiguration.Barcoder;
using CustomCofiguration.PackagingSettings.Model;
using CylaLia.WMS.Database.Definitions;
using CylaLia.WMS.Database.Definitions.Barcoder;
using NLog;

namespace CylaLia.WMS.Database.Services
{
    /// <summary>
    /// Holds no data between calls apart from the logger, so one instance can serve any number of
    /// connections.
    /// </summary>
    public class CustomConfigSettingsService
    {
        private Logger _logger;

        public CustomConfigSettingsService()
        {
            _logger = LogManager.GetLogger("WMS");
        }

        /// <summary>
        /// Reads the four sections in the order listed; an exception from any read propagates, so
        /// the caller gets either a complete object or none.
        /// </summary>
        public CustomConfigSettings GetCurrentCustomConfigSettings(WMSConnection connection)
        {
            var customConfigSettings = new CustomConfigSettings()
            {
                Settings = this.GetCurrentSettings(connection),
                WorkflowSettings = this.GetCurrentWorkflowSettings(connection),
                PackagingInstructionsSettings = this.GetPackagingInstructionsSettings(connection),
                PackagingRulesSettings = this.GetPackagingRulesSettings(connection)
            };
            
            return customConfigSettings;
        }

        /// <summary>
        /// Returns every U_Key mapped to its U_Value; an empty table gives an empty dictionary, and
        /// a repeated U_Key makes Dictionary.Add throw, which is logged and rethrown.
        /// </summary>
        private Dictionary<string, string> GetCurrentSettings(WMSConnection connection)
        {
            var result = new Dictionary<string, string>();

            string query = String.Format("SELECT \"U_Key\", \"U_Value\" FROM \"{0}\"", "@CT_WMS_OCCT");

            try
            {
                int count;
                connection.ExecuteList(query, out count).ForEach(record =>
                {
                    result.Add(record.Header.GetValue<string>("U_Key"), record.Header.GetValue<string>("U_Value"));
                });
            }
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Groups rows by U_TemplateName while keeping row order. For example, rows (A,k1,v1),
        /// (B,k2,v2), (A,k3,v3) give A → [k1=v1, k3=v3] and B → [k2=v2]. A repeated key inside one
        /// template is kept as a separate pair.
        /// </summary>
        private Dictionary<string, List<KeyValuePair<string, string>>> GetCurrentWorkflowSettings(
            WMSConnection connection)
        {
            var result = new Dictionary<string, List<KeyValuePair<string, string>>>();

            string query = String.Format("SELECT \"U_TemplateName\", \"U_Key\", \"U_Value\" FROM \"{0}\"",
                "@CT_WMS_OWTT");

            try
            {
                int count;
                connection.ExecuteList(query, out count)
                    .ForEach(record =>
                    {
                        var templateName = record.Header.GetValue<string>("U_TemplateName");
                        // FirstOrDefault on the dictionary yields a default pair with a null Key
                        // when no template matches, so a null hashkey means the template has not
                        // been seen yet. A null U_TemplateName also lands in the else branch,
                        // where Add throws on the null key.
                        var hashkey = result.FirstOrDefault(pair => pair.Key.Equals(templateName))
                            .Key;
                        if (hashkey != null)
                        {
                            // Finds the existing list by a second linear scan and appends to it,
                            // so the lists in result grow in place.
                            result.FirstOrDefault(p => p.Key.Equals(hashkey)).Value
                                .Add(new KeyValuePair<string, string>(record.Header.GetValue<string>("U_Key"),
                                    record.Header.GetValue<string>("U_Value")));
                        }
                        else
                        {
                            var keyPairValue = new List<KeyValuePair<string, string>>();
                            keyPairValue.Add(new KeyValuePair<string, string>(record.Header.GetValue<string>("U_Key"),
                                record.Header.GetValue<string>("U_Value")));
                            result.Add(templateName, keyPairValue);
                        }
                    });
            }
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Reads all instruction headers first, then runs one query per header against the row
        /// table filtered by its Code. N instructions therefore cost N + 1 queries.
        /// </summary>
        private List<PackagingInstructionModel> GetPackagingInstructionsSettings(WMSConnection connection)
        {
            List<PackagingInstructionModel> result = new List<PackagingInstructionModel>();

            var query = String.Format("SELECT \"Code\", \"Name\", \"U_IsSU\", \"U_ContainerId\", \"U_MaxPackSize\", \"U_PackRule\", \"U_Description\" FROM \"" +
                                 "@CT_WMS_OPKI" + "\"");

            int count;
            foreach (var record in connection.ExecuteList(query, out count))
            {
                result.Add(new PackagingInstructionModel()
                {
                    Code = record.Header["Code"],
                    Name = record.Header["Name"],
                    IsSU = record.Header["U_IsSU"],
                    ContainerId = record.Header["U_ContainerId"],
                    MaxPackSize = record.Header["U_MaxPackSize"],
                    PackRule = record.Header["U_PackRule"],
                    Description = record.Header["U_Description"]
                });
            }

            foreach (var pi in result)
            {
                // Single quotes in Code are doubled before the value goes into the literal, e.g.
                // A'1 becomes 'A''1'; a null Code filters on the empty string.
                query = String.Format("SELECT * FROM \"{0}\"", "@CT_WMS_PKI1") + " WHERE \"Code\" = '" +
                        (pi.Code ?? string.Empty).Replace("'", "''") + "'";
                var rows = connection.ExecuteList(query, out count);
                // Children[0] is the instruction's row collection; it is cleared first so that it
                // holds only rows returned by this query.
                var childRows = pi.Children[0];
                childRows.Rows.Clear();

                foreach (var row in rows)
                {
                    childRows.Rows.Add(
                        new PacakgingInstructionRowModel()
                        {
                            Code = row.Header["Code"],
                            Count = row.Header["U_Count"],
                            ContainerId = row.Header["U_ContainerId"],
                            IsSU = row.Header["U_IsSU"],
                            Layer = row.Header["U_Layer"],
                            OnDocument = row.Header["U_OnDocument"],
                            PackRule = row.Header["U_PackRule"],
                            Description = row.Header["U_Description"]
                        }
                    );
                }
            }

            return result;
        }

        /// <summary>
        /// Packaging rules have no child table, so a single SELECT * fills the list; each column
        /// read below must exist in the table or the indexer lookup fails.
        /// </summary>
        private List<PackagingRulesModel> GetPackagingRulesSettings(WMSConnection connection)
        {
            var result = new List<PackagingRulesModel>();

            var query = String.Format("SELECT * FROM \"{0}\"", "@CT_WMS_OPCR");
            int count;
            var records = connection.ExecuteList(query, out count);

            foreach (var record in records)
            {
                result.Add(new PackagingRulesModel()
                {
                    Code = record.Header["Code"],
                    Name = record.Header["Name"],
                    BinCode = record.Header["U_BinCode"],
                    CardCode = record.Header["U_CardCode"],
                    CardLocation = record.Header["U_CardLocation"],
                    ItemCode = record.Header["U_ItemCode"],
                    Revision = record.Header["U_Revision"],
                    PackId = record.Header["U_PackId"],
                    Rank = record.Header["U_Rank"],
                    Type = record.Header["U_Type"],
                    LogBoxes = record.Header["U_LogBoxes"]
                });
            }

            return result;
        }

        /// <summary>
        /// Keeps every general setting key but blanks its value, e.g. {A:"1"} becomes {A:""}.
        /// Workflow pairs are copied with their stored values unchanged. It calls Add on
        /// result.Settings and result.WorkflowSettings, so it relies on the CustomConfigSettings
        /// constructor having created both.
        /// </summary>
        public CustomConfigSettings GetDefaultSettings(WMSConnection connection)
        {
            var result = new CustomConfigSettings();

            var settings = this.GetCurrentSettings(connection);
            var workflowSettings = this.GetCurrentWorkflowSettings(connection);

            foreach (var setting in settings)
            {
                result.Settings.Add(setting.Key, "");
            }

            foreach (var setting in workflowSettings)
            {
                // A new list per template means the returned object shares no list instances with
                // the dictionary just read.
                var pairs = new List<KeyValuePair<string, string>>();
                foreach (var pair in setting.Value)
                {
                    pairs.Add(new KeyValuePair<string, string>(pair.Key, pair.Value));
                }

                result.WorkflowSettings.Add(setting.Key, pairs);
            }

            return result;
        }

        /// <summary>
        /// Saves run in this order, and an exception in one stops the later ones.
        /// </summary>
        public void SaveCustomConfigSettings(WMSConnection connection, CustomConfigSettings settings)
        {
            SaveSettings(connection, settings.Settings);
            SaveWorkflowSettings(connection, settings.WorkflowSettings);
            SavePackagingInstructionsSettings(connection, settings.PackagingInstructionsSettings);
            SavePackagingRulesSettings(connection, settings.PackagingRulesSettings);
        }

        /// <summary>
        /// Decoders are written before assignments; assignments point to decoders through
        /// U_BarcodeDecoderCode.
        /// </summary>
        public void SaveDecoderSettings(WMSConnection connection, BarcodeDecoderCCSettings settings)
        {
            SaveBarcodeDecoderSettings(connection, settings.BarcodeDecoders);
            SaveBarcodeDecoderAssignmentsSettings(connection, settings.BarcodeDecoderAssignments);
        }

        /// <summary>
        /// The DELETE runs before the try block, so a failure there propagates without being logged
        /// here. Each key is then staged with SetValue, and everything is written with a single
        /// Update.
        /// </summary>
        private void SaveSettings(WMSConnection connection, Dictionary<string, string> settings)
        {
            string deleteQuery = string.Format("DELETE FROM \"{0}\"", "@CT_WMS_OCCT");

            connection.ExecuteQuery(deleteQuery);
            var writer = new CustomConfigWriterDB(connection, "@CT_WMS_OCCT");

            try
            {
                foreach (var setting in settings)
                {
                    writer.SetValue(setting.Key, setting.Value);
                }

                writer.Update();
            }
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
                throw;
            }
            
        }

        /// <summary>
        /// Unlike the other saves, this issues no DELETE. Every template/key/value triple is staged
        /// on one WorkflowTemplateWriter and written with a single Update.
        /// </summary>
        private void SaveWorkflowSettings(WMSConnection connection,
            Dictionary<string, List<KeyValuePair<string, string>>> settings)
        {
            var writer = new WorkflowTemplateWriter(connection);

            foreach (var setting in settings)
            {
                foreach (var pair in setting.Value)
                {
                    writer.SetValue(setting.Key, pair.Key, pair.Value);
                }
            }            

            writer.Update();
        }

        /// <summary>
        /// Both the header table and the row table are emptied before any insert, so instructions
        /// missing from the list disappear. Each instruction is then passed whole, including its
        /// Children rows, to SaveMasterDataUdo.
        /// </summary>
        private void SavePackagingInstructionsSettings(WMSConnection connection, List<PackagingInstructionModel> settings)
        {
            string deleteQuery = string.Format("DELETE FROM \"{0}\"", "@CT_WMS_OPKI");
            string deleteRowsQuery = string.Format("DELETE FROM \"{0}\"", "@CT_WMS_PKI1");
            
            connection.ExecuteQuery(deleteQuery);
            // The row table is also cleared separately, so no rows from a deleted header survive.
            connection.ExecuteQuery(deleteRowsQuery);

            foreach (var pi in settings)
            {
                connection.SaveMasterDataUdo(pi);
            }  
        }

        /// <summary>
        /// Public, unlike the other section savers, so rules can be replaced on their own. An empty
        /// list leaves the table empty.
        /// </summary>
        public void SavePackagingRulesSettings(WMSConnection connection, List<PackagingRulesModel> settings)
        {
            string deleteQuery = string.Format("DELETE FROM \"{0}\"", "@CT_WMS_OPCR");
            connection.ExecuteQuery(deleteQuery);

            foreach (var pi in settings)
            {
                connection.SaveMasterDataUdo(pi);
            }
        }

        /// <summary>
        /// Reads decoders first and their assignments second; each list comes from its own table
        /// queries.
        /// </summary>
        public BarcodeDecoderCCSettings GetDecoderSettings(WMSConnection connection)
        {
            var result = new BarcodeDecoderCCSettings
            {
                BarcodeDecoders = GetBarcodeDecodersSettings(connection),
                BarcodeDecoderAssignments = GetBarcodeDecoderAssignmentsSettings(connection)
            };
            return result; 
        }

        /// <summary>
        /// Each decoder has two child tables: rules from BAR1 go into Children[0] and variables
        /// from BAR2 into Children[1]. N decoders cost 2N + 1 queries.
        /// </summary>
        private List<BarcodeDecoderCCModel> GetBarcodeDecodersSettings(WMSConnection connection)
        {
            var result = new List<BarcodeDecoderCCModel>();

            var query = String.Format("SELECT \"Code\", \"Name\", \"U_Enabled\", \"U_UseGs1Decoder\" FROM \"" +
                                 "@CT_WMS_OBAR" + "\"");

            int count;
            foreach (var record in connection.ExecuteList(query, out count))
            {
                result.Add(new BarcodeDecoderCCModel()
                {
                    Code = record.Header["Code"],
                    Name = record.Header["Name"],
                    Enabled = record.Header["U_Enabled"],
                    UseGs1Decoder = record.Header["U_UseGs1Decoder"]
                });
            }

            foreach (var pi in result)
            {
                // ORDER BY U_LineNum keeps rules in their stored line order. This matters because
                // rules are processed in sequence and carry a StopProcessingNextOnFailure flag.
                // The Code is quoted the same way as for packaging instructions.
                query = String.Format("SELECT \"Code\", \"U_Enabled\", \"U_RuleType\", \"U_RegexPattern\", \"U_ReplaceOldValue\", \"U_ReplaceNewValue\", \"U_SQlQuery\", \"U_Name\", \"U_InputVariables\", \"U_OutputVariables\", \"U_StopProcessingNextOnFailure\" FROM \"" +
                      "@CT_WMS_BAR1" + "\"" + " WHERE \"Code\" = '" + (pi.Code ?? string.Empty).Replace("'", "''") + "' ORDER BY \"U_LineNum\"");
                var rows = connection.ExecuteList(query, out count);
                var childRows = pi.Children[0];
                // Clearing drops any rows the model already held, so the collection reflects the
                // table exactly.
                childRows.Rows.Clear();

                foreach (var row in rows)
                {
                    childRows.Rows.Add(
                        new BarcodeDecoderRuleCCModel()
                        {
                            Code = row.Header["Code"],
                            Enabled = row.Header["U_Enabled"],
                            RuleType = row.Header["U_RuleType"],
                            RegexPattern = row.Header["U_RegexPattern"],
                            ReplaceOldValue = row.Header["U_ReplaceOldValue"],
                            ReplaceNewValue = row.Header["U_ReplaceNewValue"],
                            SQlQuery = row.Header["U_SQlQuery"],
                            Name = row.Header["U_Name"],
                            InputVariables = row.Header["U_InputVariables"],
                            OutputVariables = row.Header["U_OutputVariables"],
                            StopProcessingNextOnFailure = row.Header["U_StopProcessingNextOnFailure"],
                        }
                    );
                }

                query = String.Format("SELECT \"Code\", \"U_Id\", \"U_Name\",  \"U_Description\", \"U_GS1Code\", \"U_GS1Name\", \"U_IsGlobalOutput\", \"U_PassToOutput\", \"U_Type\" FROM \"" +
                                          "@CT_WMS_BAR2" + "\"" + " WHERE \"Code\" = '" + (pi.Code ?? string.Empty).Replace("'", "''") + "' ORDER BY \"U_LineNum\"");
                var rows2 = connection.ExecuteList(query, out count);
                // The same variable is reused for the second child collection, which is also
                // cleared before filling.
                childRows = pi.Children[1];
                childRows.Rows.Clear();

                foreach (var row in rows2)
                {
                    childRows.Rows.Add(
                        new BarcodeDecoderVariableCCModel()
                        {
                            Code = row.Header["Code"],
                            Id = row.Header["U_Id"],
                            Name = row.Header["U_Name"],
                            Description = row.Header["U_Description"],
                            GS1Code = row.Header["U_GS1Code"],
                            GS1Name = row.Header["U_GS1Name"],
                            IsGlobalOutput = row.Header["U_IsGlobalOutput"],
                            PassToOutput = row.Header["U_PassToOutput"],
                            Type = row.Header["U_Type"]
                        }
                    );
                }
            }

            return result;
        }

        /// <summary>
        /// Assignments are flat records with no child tables, read with one query. They link a WMS
        /// transaction, form and condition to a decoder by its code.
        /// </summary>
        private List<BarcodeDecoderAssignmentCCModel> GetBarcodeDecoderAssignmentsSettings(WMSConnection connection)
        {
            var result = new List<BarcodeDecoderAssignmentCCModel>();

            var query = String.Format("SELECT \"Code\", \"Name\", \"U_OrderId\", \"U_WMSTransaction\", \"U_WMSFormId\", \"U_Condition\", \"U_BarcodeDecoderCode\" FROM \"" +
                                 "@CT_WMS_OBDA" + "\"");
            int count;
            var records = connection.ExecuteList(query, out count);

            foreach (var record in records)
            {
                result.Add(new BarcodeDecoderAssignmentCCModel()
                {
                    Code = record.Header["Code"],
                    Name = record.Header["Name"],
                    OrderId = record.Header["U_OrderId"],
                    WMSTransaction = record.Header["U_WMSTransaction"],
                    WMSFormId = record.Header["U_WMSFormId"],
                    Condition = record.Header["U_Condition"],
                    BarcodeDecoderCode = record.Header["U_BarcodeDecoderCode"]
                });
            }

            return result;
        }

        /// <summary>
        /// All three decoder tables are emptied before the rewrite, so rules and variables of
        /// decoders left out of the list are removed too. Each decoder is then saved through
        /// SaveMasterDataUdo.
        /// </summary>
        private void SaveBarcodeDecoderSettings(WMSConnection connection, List<BarcodeDecoderCCModel> settings)
        {
            string deleteQuery = string.Format("DELETE FROM \"{0}\"", "@CT_WMS_OBAR");
            string deleteRulesQuery = string.Format("DELETE FROM \"{0}\"", "@CT_WMS_BAR1");
            string deleteVariablesQuery = string.Format("DELETE FROM \"{0}\"", "@CT_WMS_BAR2");

            connection.ExecuteQuery(deleteQuery);
            connection.ExecuteQuery(deleteRulesQuery);
            connection.ExecuteQuery(deleteVariablesQuery);

            foreach (var setting in settings)
            {
                connection.SaveMasterDataUdo(setting);
            }
        }

        /// <summary>
        /// Replaces all assignments: the table is cleared and each record is written back
        /// individually.
        /// </summary>
        private void SaveBarcodeDecoderAssignmentsSettings(WMSConnection connection, List<BarcodeDecoderAssignmentCCModel> settings)
        {
            string deleteQuery = string.Format("DELETE FROM \"{0}\"", "@CT_WMS_OBDA");
            connection.ExecuteQuery(deleteQuery);

            foreach (var pi in settings)
            {
                connection.SaveMasterDataUdo(pi);
            }
        }
    }
}
