/*
 * Holds per-type column descriptions for an Excel export: a list of named value extractors plus a
 * predicate that decides which columns to show. SetCollectionDescription registers these by
 * generic type, creating its dictionaries on first use. GetPredicate and GetDefinitions look them
 * up by that same type and fall back to an always-true predicate or an empty list. Default builds
 * a new template with definitions for three cost types.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    public class ExcelExportTemplate
    {
        /// <summary>
        /// Keyed by the exact type passed as T, so a lookup with a base or derived type finds
        /// nothing.
        /// </summary>
        Dictionary<Type, List<DynamicExportDefinition>> CustomDefinitions { get; set; }
        /// <summary>
        /// Holds one predicate per type; a later registration for the same type replaces the
        /// earlier one.
        /// </summary>
        Dictionary<Type, Predicate<string>> exportColumnPredicates { get; set; }

        /// <summary>
        /// Each read calls CreateDefaultTemplate, so every access returns a separate instance, and
        /// changes to one never reach the next.
        /// </summary>
        public static ExcelExportTemplate Default => CreateDefaultTemplate();

        /// <summary>
        /// Defines collection of columns for specific objects types.
        /// <para>Default predicate is true</para>
        /// </summary>
        public void SetCollectionDescription<T>(Predicate<string> showColumn, params DynamicExportDefinition[] definitions)
        {
            // Both dictionaries are created lazily, so a template built with new can be used
            // without further setup.
            if (exportColumnPredicates == null)
                exportColumnPredicates = new Dictionary<Type, Predicate<string>>();
            if (CustomDefinitions == null)
                CustomDefinitions = new Dictionary<Type, List<DynamicExportDefinition>>();
            try
            {
                var type = typeof(T);
                if (!CustomDefinitions.ContainsKey(type))
                    CustomDefinitions.Add(type, new List<DynamicExportDefinition>());
                // Definitions accumulate rather than replace: registering 2 and then 3 definitions
                // for one type leaves 5 in the list, duplicates included.
                CustomDefinitions[type].AddRange(definitions);
                if (!exportColumnPredicates.ContainsKey(type))
                    exportColumnPredicates.Add(type, showColumn);
                else
                    exportColumnPredicates[type] = showColumn;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        internal Predicate<string> GetPredicate<T>()
        {
            if (exportColumnPredicates == null)
                exportColumnPredicates = new Dictionary<Type, Predicate<string>>();
            try
            {
                var type = typeof(T);
                Predicate<string> predicate = null;
                // When nothing is registered for the type, every column passes. This fallback is
                // built per call and is not stored.
                if (!exportColumnPredicates.TryGetValue(type, out predicate))
                {
                    predicate = new Predicate<string>((p) => true);
                }
                return predicate;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        internal IEnumerable<DynamicExportDefinition> GetDefinitions<T>()
        {
            // Returns an empty list without creating the dictionary, so a lookup never changes the
            // template.
            if (CustomDefinitions == null)
                return new List<DynamicExportDefinition>();
            try
            {
                var type = typeof(T);
                List<DynamicExportDefinition> definitions = null;
                if (!CustomDefinitions.TryGetValue(type, out definitions))
                {
                    definitions = new List<DynamicExportDefinition>();
                }
                // This is the stored list itself, not a copy, so a caller that modifies it changes
                // the template.
                return definitions;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private static ExcelExportTemplate CreateDefaultTemplate()
        {
            var template = new ExcelExportTemplate();

            // Every default registration passes a predicate that accepts every column name.
            template.SetCollectionDescription<IRolledCostsEntry>(p => true
            , new DynamicExportDefinition("ItemCode",
                (x, c) => c.ItemKey.ItemCode
                )
            , new DynamicExportDefinition("Reviison",
                (x, c) => c.ItemKey.Revision
                )
            , new DynamicExportDefinition("CostCategory",
                (x, c) => c.CostingKey.CostCategory
                ));

            template.SetCollectionDescription<ICostEntity>(p => true
                , new DynamicExportDefinition("ItemCode",
                    (x, c) => c.ItemKey.ItemCode
                )
                , new DynamicExportDefinition("Revision",
                    (x, c) => c.ItemKey.Revision
                ));

            template.SetCollectionDescription<ICostRolledRow>(p => true
                , new DynamicExportDefinition("ItemCode",
                    (x, c) => c.ItemKey.ItemCode)
                , new DynamicExportDefinition("Reviison",
                    (x, c) => c.ItemKey.Revision
                )
                , new DynamicExportDefinition("CostCategory",
                    (x, c) => c.RolledReport.CostCategory
                )
                , new DynamicExportDefinition("CalQuantity",
                    (x, c) => c.RolledReport.CalculationQuantity
                )
                , new DynamicExportDefinition("BatchSize",
                    (x, c) => c.RolledReport.BatchSize
                )
                , new DynamicExportDefinition("U_RscTime",
                    (x, c) => (x as ICostRolledRow).U_RscTime
                )
                , new DynamicExportDefinition("TotalBasePrice",
                    (x, c) =>
                    {
                        // Uses BasePrice.TCTotal when BasePrice is set; otherwise it falls back to
                        // BaseResoucePrice.Total, and the value is null when that is null too.
                        var l = x as ICostRolledRow;
                        if (l.BasePrice != null)
                            return l.BasePrice.TCTotal;
                        return l.BaseResoucePrice?.Total;
                    }
                )
                );
            return template;
        }
    }
}
