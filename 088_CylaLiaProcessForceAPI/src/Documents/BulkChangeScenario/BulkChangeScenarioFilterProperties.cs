/*
 * Wraps the property-filter child rows of a bulk change scenario on the ChildBeans base, with
 * every property reading or writing its named FieldDictionary entry. Rows are walked through the
 * typed ChildBeansEnum enumerator. IsRowFilled treats a row as holding data when its property code
 * is set, whatever its selection flag.
 */
using System.Collections.Generic;
using System.Collections;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{

    internal class BulkChangeScenarioFilterProperties : ChildBeans, IBulkChangeScenarioFilterProperties
    {
        #region[constructors]

        public BulkChangeScenarioFilterProperties(bool master) : base(master)
        {
        }

        public BulkChangeScenarioFilterProperties(ChildBeans childBeans) : base(childBeans)
        {
        }

        public BulkChangeScenarioFilterProperties(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }
        #endregion

        #region[IEnumerable implementation]
        [Log]
        public IEnumerator<IBulkChangeScenarioFilterProperties> GetEnumerator()
        {
            // Iteration runs over this instance through ChildBeansEnum, yielding each row as
            // IBulkChangeScenarioFilterProperties.
            return new ChildBeansEnum<IBulkChangeScenarioFilterProperties>(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form forwards to the typed enumerator so both share one iteration
            // path.
            return GetEnumerator();
        }
        #endregion

        #region[IChildBean implementation]
        [Log]
        public override bool IsRowFilled()
        {
            // Only the property code decides fullness: a row with U_Selected set but an empty code
            // still returns false.
            return !string.IsNullOrEmpty(U_PropertyCode);
        }
        #endregion

        #region[code & name implementation]
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
       
        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        /// <summary>
        /// Object and LogInst have no setters here, so they are readable but not assignable through
        /// this type.
        /// </summary>
        public string Object { get { return FieldDictionary["Object"].Value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }
        public string U_PropertyCode
        {
            get { return FieldDictionary["U_PropertyCode"].Value; }
            set { FieldDictionary["U_PropertyCode"].Value = value; }
        }
        /// <summary>
        /// The selection flag is typed as YesNoType rather than bool, and it plays no part in
        /// IsRowFilled.
        /// </summary>
        public YesNoType U_Selected
        {
            get { return FieldDictionary["U_Selected"].Value; }
            set { FieldDictionary["U_Selected"].Value = value; }
        }
        #endregion

    }
}
