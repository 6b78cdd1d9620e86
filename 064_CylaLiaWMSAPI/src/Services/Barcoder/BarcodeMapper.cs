/*
 * Converts barcode decoder definitions between the domain objects (decoder header, variables,
 * rules) and the UDO row interfaces used for storage, in both directions, and copies decoder
 * assignments into their UDO. Writing sets the header fields first, then rebuilds the variable
 * rows and then the rule rows, storing each bool as 1 or 0 and each rule type as a three-letter
 * code. A rule does not store its variables, only a JSON array of their Ids. Reading reverses
 * this: it builds the variables first so that each rule's Id arrays can be resolved against them.
 * SQL rules receive the caller's token.
 */
using CylaLia.WMS.API.Barcoder;
using CylaLia.WMS.API.Barcoder.Enums;
using CylaLia.WMS.API.BusinessObjects.Barcoder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.Barcoder
{
    public static class BarcodeMapper
    {
        public static void MapResults(Dictionary<string, string> results, CylaLia.WebAPI.Model.BusinessItem.BusinessItem item)
        {
        }

        public static void MapDecoder2UDO(BarcodeDecoderHeader decoder, IBarcodeDecoderUDO barcodeDecoderUDO)
        {
            barcodeDecoderUDO.Name = decoder.Name;
            // Flags are stored as 1 or 0; MapUDO2Decoder reads them back with == 1, so any other
            // stored number comes back as false.
            barcodeDecoderUDO.Enabled = decoder.Enabled ? 1 : 0;
            barcodeDecoderUDO.UseGs1Decoder = decoder.UseGs1Decoder ? 1 : 0;

            // Rules keep only variable Ids, so the Ids written by the variable step are what
            // MapUDO2Decoder later matches rule references against.
            MapDecoderVariables2UDO(decoder, barcodeDecoderUDO);
            MapDecoderRules2UDO(decoder, barcodeDecoderUDO);
        }

        private static void MapDecoderVariables2UDO(BarcodeDecoderHeader decoder, IBarcodeDecoderUDO barcodeDecoderUDO)
        {
            // A null variable list returns before any rows are deleted, so the stored
            // variables stay as they were; an empty non-null list clears them.
            if (decoder.BarcodeVariables == null)
                return;

            var variablesUDO = barcodeDecoderUDO.BarcodeVariables;
            // Deleting from the last position downward keeps positions that have not been visited
            // yet from shifting; with 3 rows the deletes run at 2, 1 and then 0.
            for (int i = variablesUDO.Count - 1; i >= 0; i--)
            {
                variablesUDO.DelRowAtPos(i);
            }

            foreach (var variable in decoder.BarcodeVariables)
            {
                // Each pass fills the collection's fields and then calls Add() to append them as a
                // new row.
                variablesUDO = barcodeDecoderUDO.BarcodeVariables;

                variablesUDO.Id = variable.Id;
                variablesUDO.Name = variable.Name;
                variablesUDO.Description = variable.Description;
                variablesUDO.IsGlobalOutput = variable.IsGlobalOutput ? 1 : 0;
                variablesUDO.PassToOutput = variable.PassToOutput ? 1 : 0;
                // Stored as the enum name, which is the string MapUDO2Decoder switches on
                // ("Input", "InternalVariable", "Output").
                variablesUDO.Type = variable.Type.ToString();
                // Without a GS1 value, GS1Code and GS1Name are not assigned for this row.
                if (variable.GS1 != null)
                {
                    variablesUDO.GS1Code = variable.GS1.Code;
                    variablesUDO.GS1Name = variable.GS1.Name;
                }

                // Appends the row built from the fields set above.
                variablesUDO.Add();
            }

        }

        private static void MapDecoderRules2UDO(BarcodeDecoderHeader decoder, IBarcodeDecoderUDO barcodeDecoderUDO)
        {
            // As with the variables, an empty non-null rule list still clears all stored rules;
            // only null leaves them in place.
            if (decoder.Rules == null)
                return;

            // Uses the same delete-from-the-end pattern as the variables before the rules are
            // re-added.
            var rulesUDO = barcodeDecoderUDO.Rules;
            for (int i = rulesUDO.Count - 1; i >= 0; i--)
            {
                rulesUDO.DelRowAtPos(i);
            }

            foreach (var rule in decoder.Rules)
            {
                rulesUDO = barcodeDecoderUDO.Rules;

                rulesUDO.Name = rule.Name;
                rulesUDO.Enabled = rule.Enabled ? 1 : 0;
                rulesUDO.StopProcessingNextOnFailure = rule.StopProcessingNextOnFailure ? 1 : 0;
                // Sets the type code and the fields that belong only to that rule type.
                MapRuleSpecificFields(rule, rulesUDO);
                if (rule.InputVariables != null)
                {
                    // Only Ids are kept: a rule whose input variables have Ids 1 and 4 stores the
                    // string "[1,4]".
                    var inputVariableIds = rule.InputVariables.Select(x => x.Id).ToArray();
                    var inputVariableJson = JsonConvert.SerializeObject(inputVariableIds);
                    rulesUDO.InputVariables = inputVariableJson;
                }
                // A null list leaves OutputVariables unassigned, and MapUDO2Decoder then gives the
                // rule no output list.
                if (rule.OutputVariables != null)
                {
                    var outputVariableIds = rule.OutputVariables.Select(x => x.Id).ToArray();
                    var outputVariableJson = JsonConvert.SerializeObject(outputVariableIds);
                    rulesUDO.OutputVariables = outputVariableJson;
                }
                rulesUDO.Add();
            }
        }

        /// <summary>
        /// Writes the rule type as "REP", "RGX" or "SQL", the same codes MapUDO2Decoder checks. The
        /// casts use the concrete class that belongs to each RuleType. Any other rule type falls to
        /// default, and no type or type-specific fields are set.
        /// </summary>
        private static void MapRuleSpecificFields(IBarcodeProcessingRule rule, IBarcodeDecoderRulesUDO udoRules)
        {
            switch (rule.RuleType)
            {
                case BarcodeRuleTypeEnum.Replace:
                    udoRules.RuleType = "REP";
                    udoRules.ReplaceOldValue = (rule as BarcodeReplaceRule).OldValue;
                    udoRules.ReplaceNewValue = (rule as BarcodeReplaceRule).NewValue;
                    break;
                case BarcodeRuleTypeEnum.Regexp:
                    udoRules.RuleType = "RGX";
                    udoRules.RegexPattern = (rule as BarcodeRegexRule).Pattern;
                    break;
                case BarcodeRuleTypeEnum.SQL:
                    udoRules.RuleType = "SQL";
                    udoRules.SQlQuery = (rule as BarcodeSQLRule).Query;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// With the default skipMappingRules = true, only Code, Name, Enabled and UseGs1Decoder are
        /// filled, and BarcodeVariables and Rules stay unset. Passing false also builds the
        /// variables and rules, and gives token to every SQL rule.
        /// </summary>
        internal static BarcodeDecoderHeader MapUDO2Decoder(IBarcodeDecoderUDO udo, bool skipMappingRules = true, string token = "")
        {
            BarcodeDecoderHeader barcodeDecoder = new BarcodeDecoderHeader();

            barcodeDecoder.Code = udo.Code;
            barcodeDecoder.Name = udo.Name;
            barcodeDecoder.Enabled = udo.Enabled == 1 ? true : false;
            barcodeDecoder.UseGs1Decoder = udo.UseGs1Decoder == 1 ? true : false;
            if (!skipMappingRules)
            {
                var variables = udo.BarcodeVariables;
                // The list is created even when there are no stored rows, so callers get an empty
                // list rather than null.
                barcodeDecoder.BarcodeVariables = new List<BarcodeVariable>();
                if (variables != null && variables.Count > 0)
                {
                    foreach (var variable in variables)
                    {
                        // Rows with a null Code are skipped.
                        if (variable.Code != null)
                        {
                            BarcodeVariable var = new BarcodeVariable()
                            {
                                Id = variable.Id,
                                Name = variable.Name,
                                Description = variable.Description,
                                PassToOutput = variable.PassToOutput == 1 ? true : false,
                                IsGlobalOutput = variable.IsGlobalOutput == 1 ? true : false
                            };

                            // A GS1 value is rebuilt only when a code is stored, so an empty
                            // GS1Code yields a variable with GS1 left null.
                            if (!string.IsNullOrEmpty(variable.GS1Code))
                            {
                                var.GS1 = new CylaLia.WMS.API.Barcoder.GS1.GS1Value()
                                {
                                    Code = variable.GS1Code,
                                    Name = variable.GS1Name
                                };
                            }

                            // Any stored type string other than these three leaves Type at its
                            // default.
                            switch (variable.Type)
                            {
                                case "Input":
                                    var.Type = BarcodeVariableTypeEnum.Input;
                                    break;

                                case "InternalVariable":
                                    var.Type = BarcodeVariableTypeEnum.InternalVariable;
                                    break;

                                case "Output":
                                    var.Type = BarcodeVariableTypeEnum.Output;
                                    break;

                                default:
                                    break;
                            }

                            barcodeDecoder.BarcodeVariables.Add(var);
                        }
                    }
                }

                var rules = udo.Rules;
                barcodeDecoder.Rules = new List<IBarcodeProcessingRule>();
                // Rows with a null Code are skipped here too.
                if (rules.Count > 0)
                {
                    foreach (var rule in rules)
                    {
                        if (rule.Code != null)
                        {
                            BaseBarcodeProcessingRule barcodeRule = null;
                            string ruleType = rule.RuleType;
                            // The type codes are matched without regard to case, so "rep" is
                            // treated like "REP".
                            if (ruleType.Equals("REP", StringComparison.InvariantCultureIgnoreCase))
                            {
                                var oldVal = rule.ReplaceOldValue;
                                var newVal = rule.ReplaceNewValue;
                                barcodeRule = new BarcodeReplaceRule(oldVal, newVal);
                            }
                            else if (ruleType.Equals("RGX", StringComparison.InvariantCultureIgnoreCase))
                            {
                                barcodeRule = new BarcodeRegexRule(rule.RegexPattern);
                            }
                            else if (ruleType.Equals("SQL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                var query = rule.SQlQuery;
                                // The token given to MapUDO2Decoder is passed on to each SQL rule.
                                barcodeRule = new BarcodeSQLRule(token, query);
                            }

                            barcodeRule.Name = rule.Name;
                            barcodeRule.Enabled = rule.Enabled == 1 ? true : false;
                            barcodeRule.StopProcessingNextOnFailure = rule.StopProcessingNextOnFailure == 1 ? true : false;

                            if (!string.IsNullOrEmpty(rule.InputVariables))
                            {
                                // For "[1,4]", each Id is looked up in the variables built above,
                                // and Clone() of the first variable with that Id is added, keeping
                                // the order of the array.
                                var jsonVariablesIds = JsonConvert.DeserializeObject<List<int>>(rule.InputVariables);
                                var variablesInputList = new List<BarcodeVariable>();
                                foreach (var inputId in jsonVariablesIds)
                                {
                                    var inputVariable = barcodeDecoder.BarcodeVariables.Where(x => x.Id == inputId).FirstOrDefault().Clone();
                                    variablesInputList.Add(inputVariable);
                                }
                                barcodeRule.InputVariables = variablesInputList;
                            }

                            // Output Ids are resolved in the same way as the input Ids.
                            if (!string.IsNullOrEmpty(rule.OutputVariables))
                            {
                                var jsonVariablesIds = JsonConvert.DeserializeObject<List<int>>(rule.OutputVariables);
                                var variablesOutputList = new List<BarcodeVariable>();
                                foreach (var outputId in jsonVariablesIds)
                                {
                                    var outputVariable = barcodeDecoder.BarcodeVariables.Where(x => x.Id == outputId).FirstOrDefault().Clone();
                                    variablesOutputList.Add(outputVariable);
                                }
                                barcodeRule.OutputVariables = variablesOutputList;
                            }
                            // Rules are added in stored row order, which Calculate later uses to
                            // pick the first uncalculated rule.
                            barcodeDecoder.Rules.Add(barcodeRule);
                        }
                    }
                }
            }
            return barcodeDecoder;
        }

        internal static void MapAssignment2UDO(BarcodeDecoderAssignment assignment, IBarcodeDecoderAssignmentUDO barcodeDecoderAssignmentUDO)
        {
            barcodeDecoderAssignmentUDO.BarcodeDecoderCode = assignment.BarcodeDecoderCode;
            barcodeDecoderAssignmentUDO.Condition = assignment.Condition;
            barcodeDecoderAssignmentUDO.WMSFormId = assignment.WMSFormId;
            // A transaction of "-1" is stored as an empty string, and any other value is copied
            // unchanged.
            barcodeDecoderAssignmentUDO.WMSTransaction =
                assignment.WMSTransaction.Equals("-1") ? string.Empty : assignment.WMSTransaction;
            barcodeDecoderAssignmentUDO.OrderId = assignment.OrderId;
        }
    }
}
