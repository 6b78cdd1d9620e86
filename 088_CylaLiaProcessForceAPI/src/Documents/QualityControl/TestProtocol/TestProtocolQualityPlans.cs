/*
 * Defines the quality plan child rows of a test protocol and lets callers enumerate them. Each
 * property is a typed view of the FieldDictionary entry that has the property's own name, so reads
 * and writes go straight to that shared field store. InitChild names the row-number field and
 * registers one extra declared field for the quality plan name, then runs the base initialization.
 * A row counts as filled only when it has a quality plan code.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    internal class TestProtocolQualityPlans : ChildBeans, ITestProtocolQualityPlans, IUDOChildBean, IEnumerable<ITestProtocolQualityPlans>, System.Collections.IEnumerable
    {
        public TestProtocolQualityPlans(ChildBeans childBeans) : base(childBeans)
        {
        }

        public TestProtocolQualityPlans(bool master) : base(master)
        {
        }

        public TestProtocolQualityPlans(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// Sets up the row layout. The row-number field name and the UDS declaration are both set
        /// before base.InitChild is called, so they are already in place when the base
        /// initialization runs.
        /// </summary>
        public override void InitChild()
        {
            RowNumUDS = "TCL10RowNo";

            // Declares DS_QualityPlanName as a string value bound to TCL10_QPNm. The
            // DS_QualityPlanName accessor below reads and writes the same FieldDictionary key.
            UDSDeclaration voucherQualityPlanNameUDS = new UDSDeclaration("DS_QualityPlanName", "TCL10_QPNm", typeof(string));
            UDSDeclaration.Add(voucherQualityPlanNameUDS);
            base.InitChild();

        }
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }

        #region Fields
        public string U_QualityPlanCode { get { return FieldDictionary["U_QualityPlanCode"].Value; } set { FieldDictionary["U_QualityPlanCode"].Value = value; } }
        /// <summary>
        /// The attribute pairs value 1 with "Y" and value 2 with "N". The declared default is No.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No), EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public YesNoType U_Active { get { return FieldDictionary["U_Active"].Value; } set { FieldDictionary["U_Active"].Value = value; } }
        /// <summary>
        /// The declared default is None.
        /// </summary>
        [System.ComponentModel.DefaultValue(FrequencyRuleUseFor.None)]
        public FrequencyRuleUseFor U_UseFor { get { return FieldDictionary["U_UseFor"].Value; } set { FieldDictionary["U_UseFor"].Value = value; } }
        public string U_BPQualCodeFrom { get { return FieldDictionary["U_BPQualCodeFrom"].Value; } set { FieldDictionary["U_BPQualCodeFrom"].Value = value; } }
        public string U_BPQualCodeTo { get { return FieldDictionary["U_BPQualCodeTo"].Value; } set { FieldDictionary["U_BPQualCodeTo"].Value = value; } }
        public int U_BPQualRatingFrom { get { return FieldDictionary["U_BPQualRatingFrom"].Value; } set { FieldDictionary["U_BPQualRatingFrom"].Value = value; } }
        public int U_BPQualRatingTo { get { return FieldDictionary["U_BPQualRatingTo"].Value; } set { FieldDictionary["U_BPQualRatingTo"].Value = value; } }
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
        #endregion

        #region UDS
        public string DS_QualityPlanName { get { return FieldDictionary["DS_QualityPlanName"].Value; } set { FieldDictionary["DS_QualityPlanName"].Value = value; } }
        #endregion
        /// <summary>
        /// Returns false when U_QualityPlanCode is null or empty. A row that has only remarks or
        /// rating ranges set is therefore still treated as unfilled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_QualityPlanCode);

        }
        /// <summary>
        /// Walks this collection through ChildBeansEnum and yields each row typed as
        /// ITestProtocolQualityPlans. The non-generic GetEnumerator below forwards here.
        /// </summary>
        public System.Collections.Generic.IEnumerator<ITestProtocolQualityPlans> GetEnumerator()
        {
            return new CylaLia.ProcessForce.API.Core.ChildBeansEnum<ITestProtocolQualityPlans>(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
