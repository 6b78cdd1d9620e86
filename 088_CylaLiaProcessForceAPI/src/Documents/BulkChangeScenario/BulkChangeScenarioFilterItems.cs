/*
 * Wraps the filter-item rows of a bulk change scenario as a child collection. Construction is
 * passed to ChildBeans, iteration is handed to ChildBeansEnum, and each column is read and written
 * through the FieldDictionary entry keyed by the column name. A row counts as filled only when its
 * item code is set.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [Log]
    internal class BulkChangeScenarioFilterItems : ChildBeans, IBulkChangeScenarioFilterItems, IUDOChildBean, IEnumerable<IBulkChangeScenarioFilterItems>
    {
        public BulkChangeScenarioFilterItems(bool master) : base(master)
        {
        }

        public BulkChangeScenarioFilterItems(ChildBeans childBeans) : base(childBeans)
        {
        }

        public BulkChangeScenarioFilterItems(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        public IEnumerator<IBulkChangeScenarioFilterItems> GetEnumerator()
        {
            // Iteration is handed to ChildBeansEnum over this collection, and items are typed as
            // the same interface the collection implements.
            return new ChildBeansEnum<IBulkChangeScenarioFilterItems>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration reuses the generic enumerator, so both walk the rows the
            // same way.
            return GetEnumerator();
        }

        public override bool IsRowFilled()
        {
            // A row whose U_ItemCode is null or empty counts as unfilled, whatever its other
            // columns hold. For example, "" gives false.
            return !string.IsNullOrEmpty(U_ItemCode);

        }
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }
        /// <summary>
        /// Object and LogInst have getters only, so callers can read these columns but cannot set
        /// them through this type.
        /// </summary>
        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
        }
        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
        }
        public ManufacturingComponentType U_ComponentType
        {
            get
            {
                // The stored value is returned as ManufacturingComponentType with no check in this
                // getter.
                return FieldDictionary["U_ComponentType"].Value;
            }
            set
            {
                FieldDictionary["U_ComponentType"].Value = value;
            }
        }

        public string U_ItemCode
        {
            get
            {
                return FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                FieldDictionary["U_ItemCode"].Value = value;
            }
        }

    }
}
