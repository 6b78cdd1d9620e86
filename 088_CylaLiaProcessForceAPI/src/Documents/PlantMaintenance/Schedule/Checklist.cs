/*
 * Checklist is one child-row type of a maintenance schedule document. Each property reads and
 * writes an entry in the inherited FieldDictionary under a matching key, so the values live in
 * that shared dictionary and not in fields of this class. The class can be enumerated as
 * IChecklist through ChildBeansEnum. InitChild registers a computed row-number field, and
 * IsRowFilled decides whether the current row holds enough data to count as filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;



namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    internal class Checklist : ChildBeans, IChecklist
    {
        /// <summary>
        /// Each accessor uses a string key that must match the field name exactly. A misspelt key
        /// only fails when the property is used at runtime.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; }}
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; }}
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; }}

        public int U_TaskLineNum { get { return FieldDictionary["U_TaskLineNum"].Value; } set { FieldDictionary["U_TaskLineNum"].Value = value; } }
        public int U_Sequence { get { return FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }
        public string U_CheckCode { get { return FieldDictionary["U_CheckCode"].Value; } set { FieldDictionary["U_CheckCode"].Value = value; } }
        public string U_CheckScope { get { return FieldDictionary["U_CheckScope"].Value; } set { FieldDictionary["U_CheckScope"].Value = value; } }
        /// <summary>
        /// The attribute declares ChecklistItem as this field's default. Which code reads the
        /// attribute is not part of this class.
        /// </summary>
        [DefaultValue(Common.CheckpointType.ChecklistItem)]
        public Common.CheckpointType U_Type { get { return FieldDictionary["U_Type"].Value; } set { FieldDictionary["U_Type"].Value = value; } }
        [DefaultValue(API.Enumerators.YesNoType.No)]
        public API.Enumerators.YesNoType U_RequiredEntry { get { return FieldDictionary["U_RequiredEntry"].Value; } set { FieldDictionary["U_RequiredEntry"].Value = value; } }
        [DefaultValue(API.Enumerators.YesNoType.No)]
        public API.Enumerators.YesNoType U_Done { get { return FieldDictionary["U_Done"].Value; } set { FieldDictionary["U_Done"].Value = value; } }
        public string U_MeterType { get { return FieldDictionary["U_MeterType"].Value; } set { FieldDictionary["U_MeterType"].Value = value; }}
        public string U_Findings { get { return FieldDictionary["U_Findings"].Value; } set { FieldDictionary["U_Findings"].Value = value; }}
        public string U_MICode { get { return FieldDictionary["U_MICode"].Value; } set { FieldDictionary["U_MICode"].Value = value; }}
        [DefaultValue(API.Enumerators.YesNoType.No)]
        public API.Enumerators.YesNoType U_FollowUp { get { return FieldDictionary["U_FollowUp"].Value; } set { FieldDictionary["U_FollowUp"].Value = value; } }
        /// <summary>
        /// Stored codes map to the enum: Header "H", Findings "F", Values "V", AspectPoint "A"; Header is the
        /// fallback value.
        /// </summary>
        [EnumType(new int[] { (int)Common.FollowUpSource.Header, (int)Common.FollowUpSource.Findings, (int)Common.FollowUpSource.Values, (int)Common.FollowUpSource.AspectPoint }, new string[] { "H", "F", "V", "A" }, (int)Common.FollowUpSource.Header)]
        [DefaultValue(Common.FollowUpSource.Header)]
        public Common.FollowUpSource U_SourceFollowUp { get { return FieldDictionary["U_SourceFollowUp"].Value; } set { FieldDictionary["U_SourceFollowUp"].Value = value; } }
        public string U_MemoFollowUp { get { return FieldDictionary["U_MemoFollowUp"].Value; } set { FieldDictionary["U_MemoFollowUp"].Value = value; }}
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; }}

        /// <summary>
        /// All three constructors only forward to the ChildBeans base constructors. This class adds
        /// no setup of its own.
        /// </summary>
        public Checklist(bool master, API.Core.IUDOBean bean) : base(master,bean)
        {
        }

        public Checklist(bool master) : base(master)
        {
        }

        public Checklist(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// The row number is one-based and built from the current cursor position. For example,
        /// CurrentPos 0 gives "1" and CurrentPos 4 gives "5".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        public IEnumerator<IChecklist> GetEnumerator()
        {
            // The enumerator wraps this same instance, so it walks the rows through the shared
            // cursor rather than a separate copy.
            return new ChildBeansEnum<IChecklist>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic IEnumerable member forwards to the generic enumerator, so both give
            // the same sequence.
            return GetEnumerator();
        }

        public override void InitChild()
        {
            try
            {

               // This maps the UdsRowNo property to the "PMS3_RowNo" field, and RowNumUDS is given
               // the same name. The two strings must stay identical.
               List_DynamicFields.Add("UdsRowNo", "PMS3_RowNo");
               RowNumUDS = "PMS3_RowNo";
            }
            catch (Exception)
            {
                throw;
            }

        }


        public override bool IsRowFilled()
        {
            try
            {
                // A row counts as filled only when it has both a positive task line and a
                // non-empty check code. For example, (0, "C1") and (3, "") both return false,
                // while (3, "C1") returns true. A null check code counts as empty.
                if (U_TaskLineNum > 0 && !string.IsNullOrEmpty(U_CheckCode))
                    return true;
                return false;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
