/*
 * Holds one row of a route checklist collection, with each property reading and writing its value
 * through the inherited FieldDictionary, keyed by the property's own name. The same object also
 * serves as the enumerable source: enumeration wraps it in a ChildBeansEnum, and UdsRowNo derives
 * a row number from CurrentPos. InitChild registers that row number as a dynamic field named
 * "PMS6_RowNo", and IsRowFilled decides whether the current row holds enough data to count as
 * filled.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    internal class RouteChecklist : ChildBeans, IRouteChecklist
    {
        public string Code
        {
            // The key is nameof(Code), so renaming a property changes the dictionary key it uses,
            // and every accessor here depends on an entry with exactly that name. The getter
            // returns Value without a cast, so the stored value must convert to the property's
            // type.
            get { return FieldDictionary[nameof(Code)].Value; }
            set { FieldDictionary[nameof(Code)].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary[nameof(LineId)].Value; }
            set { FieldDictionary[nameof(LineId)].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary[nameof(Object)].Value; }
            set { FieldDictionary[nameof(Object)].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary[nameof(LogInst)].Value; }
            set { FieldDictionary[nameof(LogInst)].Value = value; }
        }

        public int U_RouteTaskLineNum
        {
            get { return FieldDictionary[nameof(U_RouteTaskLineNum)].Value; }
            set { FieldDictionary[nameof(U_RouteTaskLineNum)].Value = value; }
        }

        public string U_CheckCode
        {
            get { return FieldDictionary[nameof(U_CheckCode)].Value; }
            set { FieldDictionary[nameof(U_CheckCode)].Value = value; }
        }
        public string U_CheckScope
        {
            get { return FieldDictionary[nameof(U_CheckScope)].Value; }
            set { FieldDictionary[nameof(U_CheckScope)].Value = value; }
        }

        /// <summary>
        /// Declares ChecklistItem as this field's default value.
        /// </summary>
        [DefaultValue(CheckpointType.ChecklistItem)]
        public CheckpointType U_Type
        {
            get { return FieldDictionary[nameof(U_Type)].Value; }
            set { FieldDictionary[nameof(U_Type)].Value = value; }
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_RequiredEntry
        {
            get { return FieldDictionary[nameof(U_RequiredEntry)].Value; }
            set { FieldDictionary[nameof(U_RequiredEntry)].Value = value; }
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_Done
        {
            get { return FieldDictionary[nameof(U_Done)].Value; }
            set { FieldDictionary[nameof(U_Done)].Value = value; }
        }

        public string U_MeterType
        {
            get { return FieldDictionary[nameof(U_MeterType)].Value; }
            set { FieldDictionary[nameof(U_MeterType)].Value = value; }
        }

        public string U_Findings
        {
            get { return FieldDictionary[nameof(U_Findings)].Value; }
            set { FieldDictionary[nameof(U_Findings)].Value = value; }
        }

        public string U_MICode
        {
            get { return FieldDictionary[nameof(U_MICode)].Value; }
            set { FieldDictionary[nameof(U_MICode)].Value = value; }
        }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_FollowUp
        {
            get { return FieldDictionary[nameof(U_FollowUp)].Value; }
            set { FieldDictionary[nameof(U_FollowUp)].Value = value; }
        }

        /// <summary>
        /// The two arrays pair by position: code 0 with "H", 1 with "F", 2 with "V" and 3 with "A",
        /// so both arrays must stay the same length and order.
        /// </summary>
        [DefaultValue(FollowUpSource.Header)]
        [EnumType(new int[] { 0, 1, 2, 3 },
                        new string[] { "H", "F", "V", "A" }, 0)]
        public FollowUpSource U_SourceFollowUp
        {
            get { return FieldDictionary[nameof(U_SourceFollowUp)].Value; }
            set { FieldDictionary[nameof(U_SourceFollowUp)].Value = value; }
        }
        public string U_MemoFollowUp
        {
            get { return FieldDictionary[nameof(U_MemoFollowUp)].Value; }
            set { FieldDictionary[nameof(U_MemoFollowUp)].Value = value; }
        }
        public string U_Remarks
        {
            get { return FieldDictionary[nameof(U_Remarks)].Value; }
            set { FieldDictionary[nameof(U_Remarks)].Value = value; }
        }

        /// <summary>
        /// All three constructors pass their arguments straight to ChildBeans without adding any
        /// setup of their own.
        /// </summary>
        public RouteChecklist(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }
        public RouteChecklist(bool master)
            : base(master)
        {
        }

        public RouteChecklist(ChildBeans b)
            : base(b)
        {
        }

        public string UdsRowNo
        {
            // CurrentPos is zero-based, so the position is shifted to a one-based string; for
            // example, CurrentPos 0 yields "1" and CurrentPos 4 yields "5".
            get { return ((CurrentPos + 1)).ToString(); }
        }

        public IEnumerator<IRouteChecklist> GetEnumerator()
        {
            // The enumerator is built over this same instance rather than over a separate list.
            return new ChildBeansEnum<IRouteChecklist>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic interface delegates to the generic enumerator, so both yield the
            // same sequence.
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Links the UdsRowNo property to the "PMS6_RowNo" field, and RowNumUDS names the same
            // field, so the two strings must stay identical.
            List_DynamicFields.Add("UdsRowNo", "PMS6_RowNo");
            this.RowNumUDS = "PMS6_RowNo";
        }

        public override bool IsRowFilled()
        {
            // Both conditions must hold: a line number of 3 with an empty U_CheckCode returns
            // false, and a line number of 0 or below returns false even when a check code is set.
            return U_RouteTaskLineNum > 0 && !string.IsNullOrEmpty(U_CheckCode);
        }
    }
}
