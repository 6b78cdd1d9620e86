/*
 * Wraps the rows of a resource child table, with each property mapped to one FieldDictionary entry
 * keyed by the column's name. The non-generic enumerator defers to the typed one, so both yield
 * rows through ChildBeansEnum. A row is treated as filled only when it has a resource code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [Log]
    internal class BulkChangeScenarioFilterProdProcResources : ChildBeans, IBulkChangeScenarioFilterProdProcResources
    {
        public BulkChangeScenarioFilterProdProcResources(bool master) : base(master)
        {
        }

        public BulkChangeScenarioFilterProdProcResources(ChildBeans childBeans) : base(childBeans)
        {
        }

        public BulkChangeScenarioFilterProdProcResources(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        public IEnumerator<IBulkChangeScenarioFilterProdProcResources> GetEnumerator()
        {
            return new ChildBeansEnum<IBulkChangeScenarioFilterProdProcResources>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override bool IsRowFilled()
        {
            // Only U_RscCode decides this, so a row holding just Code or LineId values reports
            // false, as does a null or empty resource code.
            return !string.IsNullOrEmpty(U_RscCode);
        }

        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }

        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }

        /// <summary>
        /// Object and LogInst have no setters, so these columns can be read here but not changed.
        /// </summary>
        public string Object { get { return FieldDictionary["Object"].Value; } }

        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }

        public string U_RscCode { get { return FieldDictionary["U_RscCode"].Value; } set { FieldDictionary["U_RscCode"].Value = value; } }
    }
}
