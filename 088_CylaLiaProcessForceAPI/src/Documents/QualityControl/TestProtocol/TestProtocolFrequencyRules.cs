/*
 * Holds one set of test-protocol frequency rule rows on top of ChildBeans, storing every value in
 * FieldDictionary entries keyed by the property's own name. InitChild registers the row-number key
 * and four DS_ fields before handing off to the base setup. IsRowFilled judges a row from
 * U_RuleCode alone. Enumeration walks this instance through ChildBeansEnum, typed as
 * ITestProtocolFrequencyRules.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    internal class TestProtocolFrequencyRules : ChildBeans, ITestProtocolFrequencyRules
    {
        /// <summary>
        /// The three constructors add no logic of their own and pass their arguments straight to
        /// the matching ChildBeans constructor.
        /// </summary>
        public TestProtocolFrequencyRules(ChildBeans childBeans) : base(childBeans) { }
        public TestProtocolFrequencyRules(bool master) : base(master) { }
        public TestProtocolFrequencyRules(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        /// <summary>
        /// Sets the row-number key to TCL9_RowNo and appends four string-typed declarations, each
        /// pairing a DS_ property name with a TCL9_ code. base.InitChild is called last, so when it
        /// runs the list already holds all four entries.
        /// </summary>
        public override void InitChild()
        {
            RowNumUDS = "TCL9_RowNo";
            UDSDeclaration.Add(new UDSDeclaration("DS_CounterSchemeName", "TCL9_CtrSN", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_CounterType", "TCL9_CtrTp", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TransactionType", "TCL9_TrTp", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_UoMType", "TCL9_UoMTp", typeof(string)));
            base.InitChild();
        }
        /// <summary>
        /// A row counts as filled only when U_RuleCode is neither null nor empty, and every other
        /// field is ignored. For example, a row with U_CounterValue 5 and an empty rule code
        /// returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_RuleCode))
                return true;

            return false;
        }

        /// <summary>
        /// Wraps this instance in ChildBeansEnum, so callers iterate it as
        /// ITestProtocolFrequencyRules items.
        /// </summary>
        public IEnumerator<ITestProtocolFrequencyRules> GetEnumerator()
        {
            return new ChildBeansEnum<ITestProtocolFrequencyRules>(this);
        }
        /// <summary>
        /// The non-generic path delegates to the generic method, so both paths produce the same
        /// enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Each property is a direct pass-through to the FieldDictionary entry with the same name,
        /// and nothing is cached locally. Renaming a property without renaming its key breaks the
        /// link between them.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }

        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }

        public string U_RuleCode { get { return FieldDictionary["U_RuleCode"].Value; } set { FieldDictionary["U_RuleCode"].Value = value; } }
        public string U_CounterSchemeCode { get { return FieldDictionary["U_CounterSchemeCode"].Value; } set { FieldDictionary["U_CounterSchemeCode"].Value = value; } }
        public string U_Active { get { return FieldDictionary["U_Active"].Value; } set { FieldDictionary["U_Active"].Value = value; } }
        /// <summary>
        /// The attribute only records None as metadata. The getter itself returns whatever the
        /// field holds.
        /// </summary>
        [DefaultValue(FrequencyRuleUseFor.None)]
        public FrequencyRuleUseFor U_UseFor { get { return FieldDictionary["U_UseFor"].Value; } set { FieldDictionary["U_UseFor"].Value = value; } }
        public string U_BPQualCodeFrom { get { return FieldDictionary["U_BPQualCodeFrom"].Value; } set { FieldDictionary["U_BPQualCodeFrom"].Value = value; } }
        public string U_BPQualCodeTo { get { return FieldDictionary["U_BPQualCodeTo"].Value; } set { FieldDictionary["U_BPQualCodeTo"].Value = value; } }
        public int U_BPQualRatingFrom { get { return FieldDictionary["U_BPQualRatingFrom"].Value; } set { FieldDictionary["U_BPQualRatingFrom"].Value = value; } }
        public int U_BPQualRatingTo { get { return FieldDictionary["U_BPQualRatingTo"].Value; } set { FieldDictionary["U_BPQualRatingTo"].Value = value; } }
        public double U_CounterValue { get { return FieldDictionary["U_CounterValue"].Value; } set { FieldDictionary["U_CounterValue"].Value = value; } }
        public string U_CloseQcTests { get { return FieldDictionary["U_CloseQcTests"].Value; } set { FieldDictionary["U_CloseQcTests"].Value = value; } }
        public string U_PenaltyQcTest { get { return FieldDictionary["U_PenaltyQcTest"].Value; } set { FieldDictionary["U_PenaltyQcTest"].Value = value; } }
        public double U_PenaltyCounterVal { get { return FieldDictionary["U_PenaltyCounterVal"].Value; } set { FieldDictionary["U_PenaltyCounterVal"].Value = value; } }
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
        /// <summary>
        /// These four keys match the UDS declarations that InitChild adds.
        /// </summary>
        public string DS_CounterSchemeName { get { return FieldDictionary["DS_CounterSchemeName"].Value; } set { FieldDictionary["DS_CounterSchemeName"].Value = value; } }
        public string DS_CounterType { get { return FieldDictionary["DS_CounterType"].Value; } set { FieldDictionary["DS_CounterType"].Value = value; } }
        public string DS_TransactionType { get { return FieldDictionary["DS_TransactionType"].Value; } set { FieldDictionary["DS_TransactionType"].Value = value; } }
        public string DS_UoMType { get { return FieldDictionary["DS_UoMType"].Value; } set { FieldDictionary["DS_UoMType"].Value = value; } }
    }
}
