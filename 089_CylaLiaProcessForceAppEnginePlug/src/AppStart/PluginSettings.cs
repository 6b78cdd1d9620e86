/*
 * Declares the plugin's configuration schema: GetSettings emits the same set of setting
 * definitions for three numbered jobs, keyed as the job name followed by colon-separated sub-keys,
 * and attaches one of three static validators to some of them. The warehouse and cost-category
 * lists are built once, in static fields, when the class is first used, and are reused as the
 * defaults for every job. The validators report a bad value by throwing AppEngineException.
 */
#pragma warning disable CS0114 // Member hides inherited member; missing override keyword
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using static CylaLia.ProcessForce.AppEngine.Plugin.Utils.RollUpTools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.AppStart
{
    /// <summary>
    /// The allowed values for the yes/no flags; YesNoValidationFunction parses against this enum,
    /// and the member names are the stored text, so renaming a member changes what input is
    /// accepted and the default "No".
    /// </summary>
    public enum YesNoEnum
    {
        Yes,
        No
    }

    public class PluginSettings : SettingsCollection<IPluginConfiguration>
    {
        /// <summary>
        /// Built once when the type is initialized; GetCategoryCodes returns a new empty list, so
        /// each job's cost-category default starts empty, and the same list object is passed to all
        /// three jobs.
        /// </summary>
        internal static List<string> categoryCodes = GetCategoryCodes();
        /// <summary>
        /// Built the same way from GetWarehoses, so each job's warehouse default is the same empty
        /// list object.
        /// </summary>
        internal static List<string> warehouses = GetWarehoses();
        public override List<SettingDefinition> GetSettings()
        {
            var result = new List<SettingDefinition>();

            //Limiting to 3 batches
            for (int batchNumber = 1; batchNumber <= 3; batchNumber++)
            {
                // For batchNumber 2 this gives the JobName text followed by "2", and each sub-key
                // below adds a colon and its own name to that.
                var currentJobName = $"{SettingMessages.JobName}{batchNumber}";
                result.Add(new SettingDefinition<Dictionary<string, object>>(currentJobName ?? "", new Dictionary<string, object>(), false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.ItemCodeFrom}", "", null, null, false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.ItemCodeTo}", "", null, null, false));
                result.Add(new SettingDefinition<List<string>>($"{currentJobName}:{SettingMessages.Warehouses}", warehouses, null, null, false));
                // The ':*' sub-key registers a string setting whose validator rejects null or
                // empty text; the list definition above it has no validator.
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.Warehouses}:*", "", WarehousesValidationFunction, null, false));
                result.Add(new SettingDefinition<List<string>>($"{currentJobName}:{SettingMessages.CostCategories}", categoryCodes, null, null, false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.CostCategories}:*", "", CostCategoriesValidationFunction, null, false));
                // Each yes/no flag defaults to the text "No" and is checked by
                // YesNoValidationFunction.
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.IsOverStructureEnabled}", YesNoEnum.No.ToString(), YesNoValidationFunction, null, false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.UseFinalGoodBatchSize}", YesNoEnum.No.ToString(), YesNoValidationFunction, null, false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.UseOwnCoproductsCosts}", YesNoEnum.No.ToString(), YesNoValidationFunction, null, false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.UseOwnScrapCosts}", YesNoEnum.No.ToString(), YesNoValidationFunction, null, false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.RunRollOver}", YesNoEnum.No.ToString(), YesNoValidationFunction, null, false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.RollOverCostCategoryFrom}", "", null, null, false));
                result.Add(new SettingDefinition<string>($"{currentJobName}:{SettingMessages.RollOverTheCostsOfResources}", YesNoEnum.No.ToString(), YesNoValidationFunction, null, false));
            }
            return result;
        }

        public static void YesNoValidationFunction(string key, string newValue, IConfiguration configuration)
        {
            // The overload without ignoreCase is case-sensitive, so "no" fails while "No" passes;
            // a numeric string such as "0" also parses, here to Yes.
            if (!Enum.TryParse(newValue, out YesNoEnum recognizer))
            {
                // The allowed-values text comes from the enum itself, so the message reads
                // "Allowed values: Yes,No" and picks up any added member.
                var values = new List<string>();
                var enumValues = typeof(YesNoEnum).GetEnumValues();
                foreach (var enumValue in enumValues)
                {
                    values.Add(((Enum)enumValue).ToString());
                }
                throw new AppEngineException($"Incorrect value for property: {newValue}. Allowed values: {string.Join(",", values)}");
            }

        }

        public static void WarehousesValidationFunction(string key, string newValue, IConfiguration configuration)
        {
            // Null and empty strings are rejected, but whitespace-only text passes because
            // IsNullOrEmpty does not trim.
            if (string.IsNullOrEmpty(newValue))
            {
                throw new AppEngineException($"Incorrect value for property: {newValue}. Enter a non-empty value.");
            }

        }

        public static void CostCategoriesValidationFunction(string key, string newValue, IConfiguration configuration)
        {
            // Same rule as the warehouse check: null or empty text throws.
            if (string.IsNullOrEmpty(newValue))
            {
                throw new AppEngineException($"Incorrect value for property: {newValue}. Enter a non-empty value.");
            }

        }

        public static List<string> GetCategoryCodes()
        {
            return new List<string>();
        }
        public static List<string> GetWarehoses()
        {
            return new List<string>();
        }
    }
}
