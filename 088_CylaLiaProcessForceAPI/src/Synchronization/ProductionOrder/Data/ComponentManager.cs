/*
 * Loads default production-order component values with a database query and answers lookups for
 * them. It holds either one configuration-wide pair (component and final component) or, when
 * branches are enabled, one pair per warehouse code. Initialize resets all state and then fills it
 * from the query run with the given token. GetComponent and GetFinalComponent only read that
 * state, so before Initialize runs they return the empty constructor defaults.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Synchronization.ProductionOrder.Data
{
    internal class ComponentManager
    {
        internal bool MultipleBranchesEnabled { get; private set; }

        private string ConfigurationDefaultComponent { get; set; }
        private string ConfigurationDefaultFinalComponent { get; set; }
        /// <summary>
        /// Keyed by warehouse code; filled only while rows report branches as enabled.
        /// </summary>
        private Dictionary<string, string> BranchesDefaultComponents { get; set; }
        private Dictionary<string, string> BranchesDefaultFinalComponents { get; set; }

        public ComponentManager()
        {
            MultipleBranchesEnabled = false;
            ConfigurationDefaultComponent = "";
            ConfigurationDefaultFinalComponent = "";
            BranchesDefaultComponents = new Dictionary<string, string>(1);
            BranchesDefaultFinalComponents = new Dictionary<string, string>(1);
        }
        [Log]

        internal void Initialize(string token)
        {
            // Resetting here means a repeated call keeps nothing from an earlier load, and a query
            // with no rows leaves branches off with empty defaults.
            MultipleBranchesEnabled = false;
            ConfigurationDefaultComponent = "";
            ConfigurationDefaultFinalComponent = "";
            BranchesDefaultComponents = new Dictionary<string, string>(1);
            BranchesDefaultFinalComponents = new Dictionary<string, string>(1);
            using (CTRecordset recordset = new QueryManager
            {
                CommandText = ProductionOrderQueries.GetComponents
            }.Execute(token))
            {
                int recordCount = recordset.RecordCount;
                if (recordCount != 0)
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        // Each row rewrites the flag, so the first row without "Y" stops the loop
                        // and supplies the configuration-wide values.
                        MultipleBranchesEnabled = recordset.Fields.Item("BranchesEnabled").Value.ToString() == "Y";
                        if (!MultipleBranchesEnabled)
                        {
                            ConfigurationDefaultComponent = recordset.Fields.Item("ConfigurationComponent").Value;
                            ConfigurationDefaultFinalComponent = recordset.Fields.Item("ConfigurationFinalComponent").Value;
                            break;
                        }
                        var warehouse = recordset.Fields.Item("WarehouseCode").Value.ToString();
                        var branchComponent = recordset.Fields.Item("BranchComponent").Value.ToString();
                        var branchFinalComponent = recordset.Fields.Item("BranchFinalComponent").Value.ToString();
                        // The first row for a warehouse wins: rows (W1, A) then (W1, B) leave W1
                        // mapped to A.
                        if (!BranchesDefaultComponents.ContainsKey(warehouse))
                        {
                            BranchesDefaultComponents.Add(warehouse, branchComponent);
                        }
                        if (!BranchesDefaultFinalComponents.ContainsKey(warehouse))
                        {
                            BranchesDefaultFinalComponents.Add(warehouse, branchFinalComponent);
                        }
                        // Advancing at the end of each pass is what moves the loop to the next
                        // row.
                        recordset.MoveNext();
                    }
                }
            }
        }
        [Log]
        internal string GetComponent(string warehouse = "")
        {
            // With branches off, the warehouse argument is ignored.
            if (!MultipleBranchesEnabled)
                return ConfigurationDefaultComponent;
            // With branches on, a null, empty or unknown warehouse yields an empty string rather
            // than an exception.
            if (!String.IsNullOrEmpty(warehouse) && BranchesDefaultComponents.ContainsKey(warehouse))
                return BranchesDefaultComponents[warehouse];
            return "";
        
        }
        [Log]
        internal string GetFinalComponent(string warehouse = "")
        {
            if (!MultipleBranchesEnabled)
                return ConfigurationDefaultFinalComponent;
            // Same rule as GetComponent, applied to the final-component map.
            if (!String.IsNullOrEmpty(warehouse) && BranchesDefaultFinalComponents.ContainsKey(warehouse))
                return BranchesDefaultFinalComponents[warehouse];
            return "";

        }
    }
}
