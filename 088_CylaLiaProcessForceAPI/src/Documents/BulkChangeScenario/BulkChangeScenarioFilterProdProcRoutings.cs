/*
 * Wraps the routing-filter child rows of a bulk change scenario, built on ChildBeans, with each
 * property reading or writing the named entry in FieldDictionary. Callers iterate the rows through
 * the typed enumerator. IsRowFilled decides from the routing code alone whether a row holds data.
 */
using System.Collections.Generic;
using System.Collections;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;


namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{

    internal class BulkChangeScenarioFilterProdProcRoutings : ChildBeans, IBulkChangeScenarioFilterProdProcRoutings
    {
        #region[constructors]

        public BulkChangeScenarioFilterProdProcRoutings(bool master) : base(master)
        {
        }

        public BulkChangeScenarioFilterProdProcRoutings(ChildBeans childBeans) : base(childBeans)
        {
        }

        public BulkChangeScenarioFilterProdProcRoutings(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }
        #endregion

        #region[IEnumerable implementation]
        [Log]
        public IEnumerator<IBulkChangeScenarioFilterProdProcRoutings> GetEnumerator()
        {
            // The enumerator is built over this same instance, so iteration goes through
            // ChildBeansEnum's view of the rows held by the base class.
            return new ChildBeansEnum<IBulkChangeScenarioFilterProdProcRoutings>(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration delegates to the typed enumerator, so both forms walk the
            // rows the same way.
            return GetEnumerator();
        }
        #endregion

        #region[IChildBean implementation]
        [Log]
        public override bool IsRowFilled()
        {
            // A row counts as filled only when the routing code has text: null or "" gives false,
            // "RT01" gives true; no other field is checked.
            return !string.IsNullOrEmpty(U_RtgCode);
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
        /// Object and LogInst expose getters only, so code holding this type can read them but
        /// never assign them.
        /// </summary>
        public string Object { get { return FieldDictionary["Object"].Value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }
        public string U_RtgCode
        {
            get { return FieldDictionary["U_RtgCode"].Value; }
            set { FieldDictionary["U_RtgCode"].Value = value; }
        }
        #endregion

    }
}
