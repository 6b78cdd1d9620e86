/*
 * Holds vendor lead-time rule rows for an MRP scenario item, keeping every column value in the
 * inherited FieldDictionary under the column's name. Enumeration walks the rows through
 * ChildBeansEnum. A row counts as filled only when it has an item code. Validate passes the
 * vendor, address and transport code to MrpTools and throws a UDOException carrying the parent's
 * UDO code when that check fails.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    internal class ScenarioItemsVendorLeadTimes : ChildBeans, IScenarioItemsVendorLeadTimes, IUDOChildBean, IEnumerable<IScenarioItemsVendorLeadTimes>, IEnumerable
    {
        public ScenarioItemsVendorLeadTimes(bool master) : base(master)
        {
        }

        public ScenarioItemsVendorLeadTimes(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ScenarioItemsVendorLeadTimes(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        public IEnumerator<IScenarioItemsVendorLeadTimes> GetEnumerator()
        {
            // Typed enumerator over this collection, so callers get IScenarioItemsVendorLeadTimes
            // rows without casting.
            return new ChildBeansEnum<IScenarioItemsVendorLeadTimes>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator delegates to the generic one, so both yield the same
            // rows.
            return GetEnumerator();
        }

        public override bool IsRowFilled()
        {
            // A row that has a vendor, revision or lead time but an empty or null item code is
            // reported as unfilled.
            return !string.IsNullOrEmpty(this.U_ItemCode);
        }

        public void Validate()
        {
            string s;
            List<(string Cell, string Message)> errors;
            // Only the summary message in s goes into the exception; the per-cell errors list is
            // not used here.
            if (!MrpTools.ValidateRuleKeyParameters(Token, this.U_CardCode, this.U_Address,
                this.U_TrnspCode, out s, out errors))
                throw new UDOException(s, (Parent as UDOBean).UDOCode);
        }

        public string Code
        {
            // Every property reads and writes the FieldDictionary entry whose key is its column
            // name, so a renamed column needs the key string changed too.
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        /// <summary>
        /// Object and LogInst have getters only and cannot be set through this type.
        /// </summary>
        public string Object => FieldDictionary["Object"].Value;

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
        }

        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_Revision
        {
            get { return FieldDictionary["U_Revision"].Value; }
            set { FieldDictionary["U_Revision"].Value = value; }
        }

        public YesNoType U_CustomRule
        {
            get { return FieldDictionary["U_CustomRule"].Value; }
            set { FieldDictionary["U_CustomRule"].Value = value; }
        }

        public int U_Priority
        {
            get { return FieldDictionary["U_Priority"].Value; }
            set { FieldDictionary["U_Priority"].Value = value; }
        }

        public string U_CardCode
        {
            get { return FieldDictionary["U_CardCode"].Value; }
            set { FieldDictionary["U_CardCode"].Value = value; }
        }

        /// <summary>
        /// The transport code is an int and is one of the three values Validate checks, along with
        /// vendor and address.
        /// </summary>
        public int U_TrnspCode
        {
            get { return FieldDictionary["U_TrnspCode"].Value; }
            set { FieldDictionary["U_TrnspCode"].Value = value; }
        }

        public string U_Address
        {
            get { return FieldDictionary["U_Address"].Value; }
            set { FieldDictionary["U_Address"].Value = value; }
        }

        public YesNoType U_Active
        {
            get { return FieldDictionary["U_Active"].Value; }
            set { FieldDictionary["U_Active"].Value = value; }
        }

        public YesNoType U_Add
        {
            get { return FieldDictionary["U_Add"].Value; }
            set { FieldDictionary["U_Add"].Value = value; }
        }

        public int U_LeadTime
        {
            get { return FieldDictionary["U_LeadTime"].Value; }
            set { FieldDictionary["U_LeadTime"].Value = value; }
        }
    }
}
