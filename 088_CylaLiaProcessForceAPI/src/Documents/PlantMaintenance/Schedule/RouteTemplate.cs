/*
 * Represents route template rows as a child collection. The typed properties from Code to
 * U_ParentMO keep no backing fields: each one reads and writes the FieldDictionary entry under its
 * own name. Iterating the collection goes through ChildBeansEnum, which hands out the rows typed
 * as IRouteTemplate. InitChild registers a computed row-number field, and IsRowFilled decides
 * whether a row holds enough data to count as filled.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    internal class RouteTemplate : ChildBeans, IRouteTemplate
    {
        #region Fields

        public string Code
        {
            // The dictionary key must match the property's field name exactly, because every
            // accessor looks up its entry by that string.
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int U_Sequence
        {
            get { return FieldDictionary["U_Sequence"].Value; }
            set { FieldDictionary["U_Sequence"].Value = value; }
        }

        public string U_TemplateCode
        {
            get { return FieldDictionary["U_TemplateCode"].Value; }
            set { FieldDictionary["U_TemplateCode"].Value = value; }
        }

        public string U_JobScope
        {
            get { return FieldDictionary["U_JobScope"].Value; }
            set { FieldDictionary["U_JobScope"].Value = value; }
        }

        public string U_MICode
        {
            get { return FieldDictionary["U_MICode"].Value; }
            set { FieldDictionary["U_MICode"].Value = value; }
        }

        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        /// <summary>
        /// Declares No as the default for this flag, and the same attribute sits on U_Dependent and
        /// U_HasAdvRelation.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_MIExclude
        {
            get { return FieldDictionary["U_MIExclude"].Value; }
            set { FieldDictionary["U_MIExclude"].Value = value; }
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_Dependent
        {
            get { return FieldDictionary["U_Dependent"].Value; }
            set { FieldDictionary["U_Dependent"].Value = value; }
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_HasAdvRelation
        {
            get { return FieldDictionary["U_HasAdvRelation"].Value; }
            set { FieldDictionary["U_HasAdvRelation"].Value = value; }
        }

        public string U_AdvRelationType
        {
            get { return FieldDictionary["U_AdvRelationType"].Value; }
            set { FieldDictionary["U_AdvRelationType"].Value = value; }
        }

        [TimeSpanType]
        public TimeSpan U_Duration
        {
            get { return FieldDictionary["U_Duration"].Value; }
            set { FieldDictionary["U_Duration"].Value = value; }
        }

        [TimeSpanType]
        public TimeSpan U_HoursPerDay
        {
            get { return FieldDictionary["U_HoursPerDay"].Value; }
            set { FieldDictionary["U_HoursPerDay"].Value = value; }
        }

        public string U_MOPriority
        {
            get { return FieldDictionary["U_MOPriority"].Value; }
            set { FieldDictionary["U_MOPriority"].Value = value; }
        }

        public string U_ParentMO
        {
            get { return FieldDictionary["U_ParentMO"].Value; }
            set { FieldDictionary["U_ParentMO"].Value = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Passes the master flag and the existing bean unchanged to the ChildBeans base.
        /// </summary>
        public RouteTemplate(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public RouteTemplate(bool master) : base(master)
        {
        }

        /// <summary>
        /// Builds this collection from another ChildBeans instance through the base constructor.
        /// </summary>
        public RouteTemplate(ChildBeans b) : base(b)
        {
        }

        #endregion


        public string UdsRowNo
        {
            // Turns the zero-based CurrentPos into one-based text, so CurrentPos 0 gives "1" and
            // CurrentPos 4 gives "5".
            get { return (CurrentPos + 1).ToString(); }
        }

        /// <summary>
        /// The new keyword hides the base enumerator, so a foreach over this type yields
        /// IRouteTemplate items.
        /// </summary>
        public new IEnumerator<IRouteTemplate> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteTemplate>(this);
        }

        /// <summary>
        /// The non-generic path forwards to the generic method, so both ways of iterating use
        /// ChildBeansEnum.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public override void InitChild()
        {
            // Maps the computed UdsRowNo property to the PMS4_RowNo name, and RowNumUDS is set to
            // the same name, so the two values must stay identical.
            List_DynamicFields.Add("UdsRowNo", "PMS4_RowNo");
            RowNumUDS = "PMS4_RowNo";
        }

        public override bool IsRowFilled()
        {
            // A row is filled only when all three checks pass: U_Sequence is above zero, and
            // U_TemplateCode and U_MICode are both non-empty. For example, sequence 0 with both
            // codes set returns false, and sequence 1 with an empty U_MICode also returns false.
            if (U_Sequence > 0 && !string.IsNullOrEmpty(U_TemplateCode) && !string.IsNullOrEmpty(U_MICode))    return true;
            return false;
        }
    }
}
